using UnityEngine;

public class Estela : MonoBehaviour
{
   
    public int tipoSeñal = 1;/* 1 si es senoidal, 2 si es triangular y tres para brincar*/
 
    public float actualHeight;
    public float acceleration;
    public float heightMultiplier;
    public float rotationMultiplier;
    private float actualWidth;
    private bool senoidal = true;
    private bool triangular = false;
    private bool brincos = false;

    void Start()
    {
    }

    void Update()
    {
        /* sigue el tipo de señal del jugador; la triangular empieza de nuevo en 0, como en el jugador */
        if (tipoSeñal == 2 && !triangular)
        {
            // Entering the triangular wave restarts it at 0, as the player does, so the ramp
            // starts from the centre and not from wherever the previous wave stopped.
            actualWidth = 0;
        }
        senoidal = tipoSeñal == 1;
        triangular = tipoSeñal == 2;
        brincos = tipoSeñal == 3;

        if (senoidal)
        {
            actualHeight = Mathf.Sin(actualWidth) * heightMultiplier;
        }
        if (triangular)
        {
            actualHeight = actualWidth * heightMultiplier;
            // The step flips sign at ±1, so the trail swings between about -heightMultiplier and
            // +heightMultiplier.
            if (actualWidth >= 1 || actualWidth <= -1)
            {
                acceleration *= -1;
            }
        }
        if (brincos)
        {
            actualHeight = Mathf.Abs(Mathf.Sin(actualWidth) * heightMultiplier * 2f) - heightMultiplier;
        }
        actualWidth += acceleration;

        // Rotate adds to the current angle, so the tilt builds up every frame.
        transform.Rotate(0, 0, -actualHeight * rotationMultiplier);
        
    }
}
