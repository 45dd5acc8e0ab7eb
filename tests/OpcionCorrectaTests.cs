/*
 * Plays an island-2 level where the child picks the right object after hearing a sound. Buttons
 * are pressed through onClick and objects are clicked through Host. The test checks the clips
 * heard and the return to Isla2 after the goodbye.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Host;

public class OpcionCorrectaTests
{
    [Fact]
    public void RightOptionCountsOnlyAfterTheSoundWasHeardThenGoesBackToTheIsland()
    {
        SceneManager.LoadScene("INNivel2");
        var nivel = new GameObject("Nivel");
        var opcion = nivel.AddComponent<OpcionCorrecta>();
        opcion.audioSource = nivel.AddComponent<AudioSource>();
        (opcion.instrucciones, opcion.repetir, opcion.boton) = (Clip("instrucciones", 2), Clip("repetir"), Clip("boton"));
        (opcion.ok, opcion.error, opcion.despedida) = (Clip("ok"), Clip("error"), Clip("despedida"));
        opcion.botonSonido = new GameObject("Sonido").AddComponent<Button>();
        opcion.botonRepetir = new GameObject("Repetir").AddComponent<Button>();
        // The right option is the first object, at x -4.
        opcion.objetos = new[] { Box("correcto", -4, 0), Box("otro", 4, 0) };
        (opcion.idIsla, opcion.manejoEscenas) = (2, nivel.AddComponent<ManejoEscenas>());
        List<string> Press(Button boton) => Heard(Capture(boton.onClick.Invoke));

        List<string> heard = Run(1);
        heard.AddRange(Press(opcion.botonSonido));
        heard.AddRange(Press(opcion.botonRepetir));
        heard.AddRange(Run(2.1f));
        // The sound and repeat presses made during the instructions start nothing. Only "repetir"
        // follows later.
        Assert.Equal(new[] { "instrucciones", "repetir" }, heard);

        Assert.Equal(new[] { "boton" }, Press(opcion.botonSonido));
        Assert.Empty(Press(opcion.botonRepetir));
        // A click on the right option while the "boton" clip still sounds gives nothing.
        Assert.Empty(Click(-4, 0));
        Run(1);
        Assert.Equal(new[] { "instrucciones" }, Press(opcion.botonRepetir));
        Assert.Equal(new[] { "error" }, Click(4, 0));
        Assert.Equal(new[] { "ok" }, Click(-4, 0));
        // Once the right option has been taken, further clicks make no sound.
        Assert.Empty(Click(-4, 0));

        Assert.Equal(new[] { "despedida" }, Run(1.5f));
        Assert.Equal("INNivel2", SceneManager.GetActiveScene().name);
        Run(1);
        Assert.Equal("Isla2", SceneManager.GetActiveScene().name);
    }
}
