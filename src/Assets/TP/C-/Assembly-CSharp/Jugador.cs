using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Jugador : MonoBehaviour
{
    public float actualHeight;
    public float acceleration;
    public float heightMultiplier;
    public float timePowerUp;
    private float timeRestantePowerUp;
    
    private float deltaTimeAnimacion;
    public Text txtPuntuacion;/* referencia a la puntuacion*/
    public Text txtCombo;/* ------- al combo------*/
    public Canvas canvasPuntuacion;/* ------- al panel del final------*/
    public Text txtPowerUp; /* ----------al tiempo de power up-------*/
    /*-------------variaciones en la amplitud para cada estado----*/
    public float amplitudNormal;
    public float amplitudAlta;
    public float amplitudBaja;
    private float actualWidth;
    /*--------- valor que resive registra la puntuacion y el combo------*/
    public Camera mainCamera;
    public float puntuacion = 0;
    public int combo = 0;
    public float comboTimeLimit;
    private float delta = 0;
    /*------------tipos de señal que determinan el movimiento------*/
    private bool senoidal = true;
    private bool triangular = false;
    private bool brincos = false;
    public GameObject gameObjectAudio;/*------------referencia al objeto que contiene la musica del entorno---*/
    private Audio audioSource; /*-----------integracion del script de  musica----*/

    private bool PowerUp = false;
    public int trigger = 0;
    private bool activo = true;
    /*--------deacuerdo al tipo de señal, se asignan a la sucesion determinada------*/
    public GameObject estela1;
    public GameObject estela2;
    public GameObject estela3;
    public GameObject AlaArriba;
    public GameObject AlaAbajo;
    private bool alas;
    /* determinar el estado --------*/
    
    public bool sin = true;


    void Start()
    {
        /*--- integracion del script de  musica----*/
        audioSource = gameObjectAudio.GetComponent<Audio>();
        /*---- Posiciones iniciales asignadas en la actualwidth(en radianes)------*/
        actualWidth = 0;
      
        txtPuntuacion.text = "Puntos: " + puntuacion.ToString();/*-----inicia la puntuacion al iniciar la escena  */
        txtPowerUp.text = string.Empty;/*---------inicia el tiempo de power up-----*/
    }
    void Awake()
    {
        // Awake runs before Start. The frame rate is held at 30 because Mover adds acceleration
        // and the 0.05 amplitude steps once per frame, without scaling them by deltaTime.
        Application.targetFrameRate = 30;
    }
    void Update()
    {
       
        delta += Time.deltaTime;
        // The combo drops to 0 once comboTimeLimit seconds pass without a pickup; only a pickup
        // sets delta back to 0.
        if (delta >= comboTimeLimit)
        {       /*  ------- si pasa el tiempo limite sin recibir otro objetivo, reinicia el combo----*/
            combo = 0;
        }

        if (PowerUp == true)
        {
            // The text is set before the subtraction, so it shows the time left at the start of
            // this frame.
            txtPowerUp.text = timeRestantePowerUp.ToString();
            timeRestantePowerUp -= Time.deltaTime;
            if (timeRestantePowerUp <= 0)
            {
                PowerUp = false;
                txtPowerUp.text = string.Empty;
            }
        }

       // This is checked every frame the button is held, not just on the press. If both buttons
       // are held, Fire2 wins because it is checked later.
       if (Input.GetAxisRaw("Fire1") > 0 || Input.GetKey(KeyCode.O))
        {
            /* le asigna el flag de aumento ---------*/
            trigger = 1;
            sin = true;

        }
       if (Input.GetAxisRaw("Fire2") > 0 || Input.GetKey(KeyCode.L))
        {
            /*le asigna el flag de restar-------*/
            trigger = 2;
            sin = false;
        }

       

        /* recibe el trigger y dependiendo de el aumenta gradualmente la amplitud,
        en el caso de que ninguna aaccion se realice, la reduce gradualmente----*/
        switch (trigger)
        {
            // With no button held, the amplitude shrinks by 0.05 per frame. Below 0.35 it jumps to
            // amplitudBaja. At 30 fps, going from 3.25 to 0.35 takes 58 frames, about 1.9 s.
            case 0:

                heightMultiplier -= 0.05f;
                if (heightMultiplier < 0.35f)
                {
                    heightMultiplier = amplitudBaja;
                }
                break;
            case 1:
                if (trigger == 2)
                {
                        actualWidth = 0;
                    

                }
                // Both buttons raise the amplitude by the same amount. They differ only through
                // sin, which picks Sin or Cos in Mover. Above 3.25 the value snaps to
                // amplitudAlta.
                heightMultiplier += 0.05f;
                if (heightMultiplier > 3.25f)
                {
                    heightMultiplier = amplitudAlta;
                }
                break;
            case 2:
                if (trigger == 1)
                {
                
                        actualWidth = 0;
                    
                }
                heightMultiplier += 0.05f;
                if (heightMultiplier > 3.25f)
                {
                    heightMultiplier = amplitudAlta;
                }
                break;
        }

        // trigger is cleared every frame, so the amplitude only grows while a button stays held.
        trigger = 0;


        /* segun la tecla que presione el jugador, cambia el tipo de señal*/
        if (Input.GetKeyDown(KeyCode.Q) || Input.GetKeyDown("joystick button 2"))
        {
            // The trails, the music and the player's own wave switch together, so the trails
            // always follow the player's wave.
            estela1.GetComponent<Estela>().tipoSeñal = 1;
            estela2.GetComponent<Estela>().tipoSeñal = 1;
            estela3.GetComponent<Estela>().tipoSeñal = 1;
            audioSource.cambiarCancion(1);
            senoidal = true;
            triangular = false;
            brincos = false;

        }
        if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown("joystick button 0"))
        {
            estela1.GetComponent<Estela>().tipoSeñal = 2;
            estela2.GetComponent<Estela>().tipoSeñal = 2;
            estela3.GetComponent<Estela>().tipoSeñal = 2;
            audioSource.cambiarCancion(2);
            senoidal = false;
            triangular = true;
            brincos = false;
            // The triangular wave restarts at 0, matching the reset in Estela.
            actualWidth = 0;
        }
        if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown("joystick button 1"))
        {
            estela1.GetComponent<Estela>().tipoSeñal = 3;
            estela2.GetComponent<Estela>().tipoSeñal = 3;
            estela3.GetComponent<Estela>().tipoSeñal = 3;
            audioSource.cambiarCancion(3);
            senoidal = false;
            triangular = false;
            brincos = true;

        }   

        AnimarAlas();
        // After an enemy hit without power-up, or after the Final, the player stops moving, but
        // input and the wing animation keep running.
        if (activo == true)
            Mover();
    }
    private void AnimarAlas()
    {
        deltaTimeAnimacion += Time.deltaTime;
        // The two wing sprites swap every 0.25 s, four times a second.
        if (deltaTimeAnimacion >= 0.25)
        {/*----------anima las alas cambiando la pocisiones de estas-------------*/
            if (alas)
            {
                AlaAbajo.gameObject.SetActive(true);
                AlaArriba.gameObject.SetActive(false);
                alas = false;
            }
            else
            {
                AlaAbajo.gameObject.SetActive(false);
                AlaArriba.gameObject.SetActive(true);
                alas = true;
            }
            deltaTimeAnimacion = 0;
        }
    }
    private void Mover()
{

        if (senoidal)
        {
            if (sin)
            {
                actualHeight = Mathf.Sin(actualWidth) * heightMultiplier;
                actualWidth += acceleration;
            }
            else
            {
                actualHeight = Mathf.Cos(actualWidth) * heightMultiplier;
                actualWidth += acceleration;
            }
        }

        if (triangular)
        {
            actualHeight = actualWidth * heightMultiplier;
            // The step flips at ±1. Since the flip happens after crossing, the width can pass 1 by
            // up to one step before it turns back.
            if (actualWidth >= 1)
            {
                acceleration *= -1;
            }
            else if (actualWidth <= -1)
            {
                acceleration *= -1;
            }
            actualWidth += acceleration;
        }

        if (brincos)
        {
            // |2·A·sin| − A runs from -A, when sin is 0, up to +A, when sin is ±1. This gives
            // bounces with a sharp low point.
            actualHeight = Mathf.Abs(Mathf.Sin(actualWidth) * heightMultiplier * 2f) - heightMultiplier;
            actualWidth += acceleration;
        }

        // Only y comes from the wave; forward motion comes from the Translate calls below.
        transform.localPosition = new Vector3(transform.localPosition.x, actualHeight, transform.localPosition.z);
        // The camera and the player move the same 10 units per second, so the player stays in the
        // same place on screen.
        mainCamera.transform.Translate(Time.deltaTime /0.1f, 0, 0);
        gameObject.transform.Translate(Time.deltaTime / 0.1f, 0, 0);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {      
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("PickUp"))
        {/*------si toca un objetivo, elimina el objetivo y le agrega un combo, ademas que lo suma en 
            la puntuacion y reinicia el limite de tiempo para obtener el combo--------*/
            Destroy(collision.gameObject);
            combo = combo + 1;
            // Each pickup adds the current combo, so three quick pickups give 1+2+3 = 6 points.
            puntuacion = puntuacion + combo;
            delta = 0;
           
        }
        if (collision.gameObject.CompareTag("Enemigo"))
        {
            /*---elimina al enemigo y determina el final del juego, ya se quedo fijo, despues le carga
             el resultado de la puntuacion---*/
            Destroy(collision.gameObject);
            // The enemy is removed even during a power-up; only without one does the run end.
            if (PowerUp == false)
            {
                activo = false;
                canvasPuntuacion.gameObject.SetActive(true);
                // The canvas is switched on first because GameObject.Find only finds active
                // objects.
                GameObject.Find("puntuacionScore").GetComponent<Text>().text = "Puntaje: " + (puntuacion);
            }
            
        }
        if (collision.gameObject.CompareTag("PowerUp"))
        {

            /*---toca el boost, activa el power up por un tiempo para que siga corriendo aunque toque enemigos--*/
            Destroy(collision.gameObject);
            PowerUp = true;
            // A new power-up restarts the timer at full length; it does not add to the time left.
            timeRestantePowerUp = timePowerUp;
           
        }
        if (collision.gameObject.CompareTag("Final"))
        {
            activo = false;
            canvasPuntuacion.gameObject.SetActive(true);
            GameObject.Find("puntuacionScore").GetComponent<Text>().text = "Puntaje: " + (puntuacion);
        }
        /*------------ mensaje que muestra la puntuacion cuadno realiza una accion ------------*/
        UpdateTxtPuntuacion();
        UpdateTxtCombo();
    }

    private void UpdateTxtPuntuacion()
    {
        txtPuntuacion.text = "Puntos: " + puntuacion.ToString();
    }
    private void UpdateTxtCombo()
    {
        txtCombo.text = "Combo X" + combo.ToString();
    }
}
