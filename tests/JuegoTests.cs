// Cada prueba carga la escena del ejemplo y la juega cuadro a cuadro, como lo haria el motor.
using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test calls Juego.Cargar first because the scene, the input and the quit flag are static
/// and shared between tests. That shared state is also why parallel runs are turned off.
/// </summary>
public class JuegoTests
{
    static string[] Repetir(int veces, string linea) => Enumerable.Repeat(linea, veces).ToArray();

    /// <summary>
    /// Plays each line as one frame and returns the Jugador found by name, so after a reload it is
    /// the new one.
    /// </summary>
    static Jugador Jugar(params string[] cuadros)
    {
        foreach (var linea in cuadros)
            Juego.Cuadro(linea);
        return GameObject.Find("Jugador").GetComponent<Jugador>();
    }

    [Fact]
    public void VuelaSobreLaOndaConLaCamara()
    {
        Juego.Cargar("TP");
        var jugador = Jugar("", "");
        Assert.Equal(Mathf.Sin(0.1f) * 0.9f, jugador.transform.localPosition.y, 4);
        // The test expects x to grow by 1/30/0.1 ≈ 0.33 a frame, so two frames give about 0.67,
        // and it expects the camera to follow exactly.
        Assert.Equal(2 / 30f / 0.1f, jugador.transform.localPosition.x, 4);
        Assert.Equal(jugador.transform.localPosition.x, jugador.mainCamera.transform.localPosition.x);
        // 16 and 9 are the whidth and height given to MainCamera in the TP scene.
        Assert.Equal(16 / 9f, jugador.mainCamera.aspect);
    }

    [Fact]
    public void LasTeclasSubenLaAmplitudYSinTeclasBaja()
    {
        Juego.Cargar("TP");
        var jugador = Jugar("Fire1", "L");
        Assert.Equal(1.1f, jugador.heightMultiplier, 4);
        Assert.Equal(Mathf.Cos(0.1f) * 1.1f, jugador.actualHeight, 4);
        // Sixty frames of 0.1 steps would pass 3.25 by far, so this checks the ceiling
        // amplitudAlta. Likewise, 80 empty frames check the floor amplitudBaja = 0.35.
        Jugar(Repetir(60, "O"));
        Assert.Equal(3.25f, jugador.heightMultiplier);
        Jugar(Repetir(80, ""));
        Assert.Equal(0.35f, jugador.heightMultiplier);
    }

    [Fact]
    public void QWECambianLaSeñal()
    {
        Juego.Cargar("TP");
        var jugador = Jugar("E");
        Assert.Equal(-jugador.heightMultiplier, jugador.actualHeight);
        Assert.Equal(3, jugador.estela3.GetComponent<Estela>().tipoSeñal);
        Jugar("W", "", "", "", "", "");
        Assert.Equal(0.5f, jugador.actualHeight / jugador.heightMultiplier, 3);
        Assert.Equal(2, jugador.estela1.GetComponent<Estela>().tipoSeñal);
        // Ten more frames still give 0.5, so the W signal is expected to stay flat rather than
        // drift.
        Jugar(Repetir(10, ""));
        Assert.Equal(0.5f, jugador.actualHeight / jugador.heightMultiplier, 3);
        Jugar("Q");
        Assert.Equal(Mathf.Sin(0.4f), jugador.actualHeight / jugador.heightMultiplier, 3);
        Assert.Equal(1, jugador.estela2.GetComponent<Estela>().tipoSeñal);
    }

    [Fact]
    public void LasAlasCambianCadaCuartoDeSegundo()
    {
        Juego.Cargar("TP");
        var jugador = Jugar(Repetir(7, ""));
        Assert.True(jugador.AlaAbajo.activeSelf && !jugador.AlaArriba.activeSelf);
        // The expected flip on the eighth frame fits a quarter second at 1/30 per frame: 7/30 ≈
        // 0.23 is short of 0.25, and 8/30 ≈ 0.27 is past it.
        Jugar("");
        Assert.True(jugador.AlaArriba.activeSelf && !jugador.AlaAbajo.activeSelf);
        Jugar(Repetir(8, ""));
        Assert.True(jugador.AlaAbajo.activeSelf);
    }

    [Fact]
    public void LosObjetivosSumanConElComboHastaSuTiempoLimite()
    {
        Juego.Cargar("TP");
        var jugador = Jugar("PickUp", "PickUp");
        // Two touches in a row are expected to score 1 + 2 = 3, with a combo of 2.
        Assert.Equal("Puntos: 3", jugador.txtPuntuacion.text);
        Assert.Equal("Combo X2", jugador.txtCombo.text);
        // Find skips inactive objects, so this holds whether the touched object is removed or only
        // hidden.
        Assert.Null(GameObject.Find("PickUp"));
        // Thirty idle frames are one second at 1/30 per frame, the comboTimeLimit of 1. The next
        // pickup is therefore expected to add only 1: 3 + 1 = 4.
        Jugar(Repetir(30, ""));
        Jugar("PickUp");
        Assert.Equal("Puntos: 4", jugador.txtPuntuacion.text);
    }

    [Fact]
    public void ElPowerUpCuentaSuTiempoYProtegeDelEnemigo()
    {
        Juego.Cargar("TP");
        var jugador = Jugar("PowerUp");
        Assert.Equal("3", jugador.txtPowerUp.text);
        Assert.DoesNotContain("Puntaje", Juego.Cuadro("Enemigo"));
        // After the Enemigo frame the counter is expected to read 3 − 1/30 ≈ 2.967.
        Assert.StartsWith("2.96", jugador.txtPowerUp.text);
        // Three frames since loading give 3/30/0.1 = 1, so the player kept moving after the enemy.
        Assert.Equal(3 / 30f / 0.1f, Jugar("").transform.localPosition.x, 4);
        // The power-up's frame, the two above and these 88 make 91 frames. That is past the 90
        // frames that 3 seconds take at 1/30 each.
        Jugar(Repetir(88, ""));
        Assert.Equal(string.Empty, jugador.txtPowerUp.text);
    }

    [Theory]
    [InlineData("Enemigo")]
    [InlineData("Final")]
    public void ElEnemigoYLaMetaTerminanElJuegoConElPuntaje(string etiqueta)
    {
        Juego.Cargar("TP");
        Juego.Cuadro("PickUp");
        // One pickup scores 1, and the end of the game adds the score panel's text at the end of
        // the line.
        Assert.EndsWith("| Puntaje: 1", Juego.Cuadro(etiqueta));
        // The next frame is expected to start again at one frame's advance, 0.33.
        Assert.StartsWith("x=0.33 ", Juego.Cuadro(""));
    }

    [Fact]
    public void LasEstelasGiranSegunLaSeñal()
    {
        Juego.Cargar("TP");
        var estela = Jugar("", "").estela1.transform;
        Assert.Equal(-Mathf.Sin(0.1f), estela.eulerAngles.z, 4);
        var z = estela.eulerAngles.z;
        Jugar("W", "", "", "", "", "");
        Assert.Equal(z - 1.5f, estela.eulerAngles.z, 3);
        Juego.Cargar("TP");
        Assert.Equal(1, Jugar("E").estela2.transform.eulerAngles.z, 4);
    }

    [Fact]
    public void ElMenuCargaElNivelDeNuevoYSale()
    {
        Juego.Cargar("TP");
        Jugar("PickUp", "Enemigo");
        var salida = Juego.Cuadro("Menu.CargarNivel");
        // The click reloads before the frame runs, so the output shows one frame's advance, no
        // points and no final score.
        Assert.StartsWith("x=0.33 y=0.00 | camara x=0.33 aspecto=1.78 | Puntos: 0 |", salida);
        Assert.DoesNotContain("Puntaje", salida);
        // Salir quits before any frame runs, so Cuadro answers "quit".
        Assert.Equal("quit", Juego.Cuadro("Menu.Salir"));
    }

    [Fact]
    public void LaMusicaCambiaSinReiniciarLaQueSuena()
    {
        Juego.Cargar("TP");
        Juego.Cuadro("");
        Assert.EndsWith("| musica musica0", Juego.Cuadro("Musicas.CambiarMusica 0"));
        Assert.EndsWith("| musica musica2 sonando", Juego.Cuadro("Musicas.CambiarMusica 2"));
    }

    [Fact]
    public void LaCancionSigueLaSeñal()
    {
        Juego.Cargar("TP");
        // Only the unmuted source's number is printed. W is expected to leave source 2 on, Q
        // source 1, and the click with argument 3 source 3.
        Assert.Contains("| audio 2 |", Juego.Cuadro("W"));
        Assert.Contains("| audio 1 |", Juego.Cuadro("Q"));
        Assert.Contains("| audio 3 |", Juego.Cuadro("Audio.cambiarCancion 3"));
    }

    [Fact]
    public void SenoSubeYBajaEntreMenosHYH()
    {
        Juego.Cargar("Seno");
        // Each output is "y=" followed by a height with two decimals, and the slice drops the
        // prefix. Reaching ±1 therefore means coming within 0.005 of it.
        var alturas = Enumerable.Range(0, 40).Select(i => float.Parse(Juego.Cuadro("")[2..], CultureInfo.InvariantCulture)).ToList();
        Assert.Equal(-1, alturas.Min());
        Assert.Equal(1, alturas.Max());
    }
}
