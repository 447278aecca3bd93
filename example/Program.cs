// Plays the engine's part: lays out the scene of TP or of Seno in code, with the values a scene file would hold
// (art stands as blank, named placeholders), then runs one frame a line of standard input and prints what the
// screen and the speakers show. The README gives the input's form.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Juego
{
    /// <summary>
    /// Input names equal to one of these tags are delivered as touches on the player, not as held
    /// keys.
    /// </summary>
    static readonly string[] etiquetas = { "PickUp", "Enemigo", "PowerUp", "Final" };

    /// <summary>
    /// Needs the game's name as first argument: "Seno" picks the wave scene, and any other name
    /// picks the TP scene. Each input line runs one frame and its result is printed. The loop stops
    /// at end of input or right after printing "quit".
    /// </summary>
    public static void Main(string[] args)
    {
        Cargar(args[0]);
        for (string linea, salida = ""; salida != "quit" && (linea = Console.ReadLine()) != null;)
            Console.WriteLine(salida = Cuadro(linea));
    }

    /// <summary>
    /// Makes the chosen builder the only scene, index 0, so a later reload by index rebuilds the
    /// same game. Clearing the previous frame's keys lets a key held in the first frame count as
    /// newly pressed. Resetting the quit flag lets a new game run after Quit.
    /// </summary>
    public static void Cargar(string juego)
    {
        Escena.escenas = [juego == "Seno" ? Seno : TP];
        Input.anteriores = new();
        Application.terminado = false;
        Escena.Cargar(0);
    }

    /* una linea: teclas, botones o ejes tenidos; etiquetas de lo que toca el jugador; clics "Tipo.Metodo N" */
    public static string Cuadro(string linea)
    {
        // For "W, PickUp, Musicas.CambiarMusica 2" this gives the keys {W}, the touch PickUp and
        // one click. Names with a dot are clicks, so they are neither keys nor touches.
        var nombres = linea.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
        Input.teclas = nombres.Where(n => !etiquetas.Contains(n) && !n.Contains('.')).ToHashSet();
        foreach (var clic in nombres.Where(n => n.Contains('.')))
        {
            // Splitting on dots and spaces turns "Musicas.CambiarMusica 2" into a type, a method
            // and integer arguments. The script is the first component of that type in the scene,
            // inactive objects included. First throws when there is none, as int.Parse does on a
            // non-number.
            var partes = clic.Split('.', ' ');
            var script = Escena.objetos.SelectMany(o => o.componentes).First(c => c.GetType().Name == partes[0]);
            Escena.Invocar(script, partes[1], partes.Skip(2).Select(n => (object)int.Parse(n)).ToArray());
        }
        // Clicks run before the frame, so a reload shows up in this frame's output, and a quit
        // returns at once without running the frame.
        if (Application.terminado)
            return "quit";
        Escena.Cuadro(() =>
        {
            // Touches are delivered in the physics step, between FixedUpdate and Update. Each one
            // gets a fresh object named and tagged as the tag, with a Collider2D.
            foreach (var etiqueta in nombres.Where(etiquetas.Contains))
                Escena.Tocar(GameObject.Find("Jugador"), new GameObject(etiqueta) { tag = etiqueta }.AddComponent<Collider2D>());
        });
        return Mostrar();
    }

    /// <summary>
    /// Two decimals with a dot in any culture: for example, 1/3 gives "0.33".
    /// </summary>
    static string F(float valor) => valor.ToString("0.00", CultureInfo.InvariantCulture);

    static string Mostrar()
    {
        var jugador = GameObject.Find("Jugador")?.GetComponent<Jugador>();
        // With no active Jugador, as in the Seno scene, only the wave's height is printed.
        if (jugador == null)
            return "y=" + F(GameObject.Find("Waves").transform.localPosition.y);
        var audio = jugador.gameObjectAudio.GetComponent<Audio>();
        var musica = GameObject.Find("Music").GetComponent<AudioSource>();
        var salida = $"x={F(jugador.transform.localPosition.x)} y={F(jugador.transform.localPosition.y)}"
            + $" | camara x={F(jugador.mainCamera.transform.localPosition.x)} aspecto={F(jugador.mainCamera.aspect)}"
            + $" | {jugador.txtPuntuacion.text} | {jugador.txtCombo.text} | power up {jugador.txtPowerUp.text}"
            + $" | ala {(jugador.AlaArriba.activeSelf ? "arriba" : "abajo")} | estelas "
            + string.Join(" ", new[] { jugador.estela1, jugador.estela2, jugador.estela3 }.Select(e => e.GetComponent<Estela>().tipoSeñal + ":" + F(e.transform.eulerAngles.z)))
            + " | audio " + string.Concat(new[] { audio.audioSource1, audio.audioSource2, audio.audioSource3 }.Select((s, i) => s.mute ? "" : (i + 1).ToString()))
            + $" | musica {musica.clip.name}{(musica.isPlaying ? " sonando" : "")}";
        // The final score is appended only while the score panel is active, and that panel starts
        // hidden in TP.
        return jugador.canvasPuntuacion.gameObject.activeSelf ? salida + " | " + GameObject.Find("puntuacionScore").GetComponent<Text>().text : salida;
    }

    /// <summary>
    /// Creation order is the order in which Escena calls each phase, so the camera's script runs
    /// before the player's scripts in every frame.
    /// </summary>
    static void TP()
    {
        var camara = new GameObject("Main Camera");
        var mainCamera = camara.AddComponent<MainCamera>();
        mainCamera.whidth = 16;
        mainCamera.height = 9;

        var jugador = new GameObject("Jugador").AddComponent<Jugador>();
        jugador.acceleration = 0.1f;
        jugador.heightMultiplier = jugador.amplitudNormal = 1;
        jugador.amplitudAlta = 3.25f;
        jugador.amplitudBaja = 0.35f;
        jugador.timePowerUp = 3;
        jugador.comboTimeLimit = 1;
        jugador.mainCamera = camara.AddComponent<Camera>();
        jugador.txtPuntuacion = new GameObject("Puntuacion").AddComponent<Text>();
        jugador.txtCombo = new GameObject("Combo").AddComponent<Text>();
        jugador.txtPowerUp = new GameObject("PowerUp").AddComponent<Text>();
        jugador.canvasPuntuacion = new GameObject("PanelPuntuacion").AddComponent<Canvas>();
        jugador.canvasPuntuacion.gameObject.SetActive(false);
        // Not linked to the player; Mostrar finds it by name.
        new GameObject("puntuacionScore").AddComponent<Text>();
        jugador.AlaArriba = new GameObject("AlaArriba");
        // Only the lower wing starts visible.
        jugador.AlaArriba.SetActive(false);
        jugador.AlaAbajo = new GameObject("AlaAbajo");
        jugador.estela1 = NuevaEstela("Estela1");
        jugador.estela2 = NuevaEstela("Estela2");
        jugador.estela3 = NuevaEstela("Estela3");

        jugador.gameObjectAudio = new GameObject("Audio");
        var audio = jugador.gameObjectAudio.AddComponent<Audio>();
        audio.audioSource1 = jugador.gameObjectAudio.AddComponent<AudioSource>();
        audio.audioSource2 = jugador.gameObjectAudio.AddComponent<AudioSource>();
        audio.audioSource3 = jugador.gameObjectAudio.AddComponent<AudioSource>();
        // Only the first source starts unmuted.
        audio.audioSource2.mute = audio.audioSource3.mute = true;

        var musica = new GameObject("Music");
        musica.AddComponent<AudioSource>();
        // Five clips named musica0 to musica4, which are the names the output shows.
        musica.AddComponent<Musicas>().musicas = Enumerable.Range(0, 5).Select(i => new AudioClip { name = "musica" + i }).ToArray();
        new GameObject("Menu").AddComponent<Menu>();
    }

    static GameObject NuevaEstela(string nombre)
    {
        var estela = new GameObject(nombre).AddComponent<Estela>();
        estela.acceleration = 0.1f;
        estela.heightMultiplier = estela.rotationMultiplier = 1;
        // Returns the object rather than the component, because the player's trail fields hold
        // GameObjects.
        return estela.gameObject;
    }

    static void Seno()
    {
        var waves = new GameObject("Waves").AddComponent<Waves>();
        waves.acceleration = 0.1f;
        waves.heightMultiplier = 1;
    }
}
