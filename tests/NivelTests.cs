/*
 * Plays drag-and-drop levels built the way an island-1 scene holds them, using Host's clicks and
 * drags. It checks which clips are heard, where pieces end up and when the game goes back to the
 * island. Nivel gives every DragDrop the same arrays of draggables, destinations and checks, and
 * one shared level AudioSource. The repeat button has a source of its own.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Host;

public class NivelTests
{
    /// <summary>A drag-and-drop level of island 1 as its scene holds it: draggables at x -5, their destinations at x 5.</summary>
    class Nivel
    {
        public ReproduceTexto texto;
        public DragDrop[] drags;
        public GameObject[] checks;
        public Button boton;
        public AudioSource repiteSource;

        public Nivel(int count, bool esNota = false)
        {
            SceneManager.LoadScene("IENivel1");
            var nivel = new GameObject("Nivel");
            var source = nivel.AddComponent<AudioSource>();
            texto = nivel.AddComponent<ReproduceTexto>();
            texto.audioSource = source;
            texto.instrucciones = Clip("instrucciones", 2);
            texto.repetir = Clip("repetir");
            texto.despedida = Clip("despedida");
            texto.manejoEscenas = nivel.AddComponent<ManejoEscenas>();
            texto.idIsla = 1;

            var objeto = new GameObject[count];
            var destino = new GameObject[count];
            checks = new GameObject[count];
            for (int j = 0; j < count; j++)
                objeto[j] = Box("objeto" + j, -5, 2 - 2 * j);
            for (int j = 0; j < count; j++)
            {
                destino[j] = Box("destino" + j, 5, 2 - 2 * j);
                checks[j] = new GameObject("check" + j);
                checks[j].AddComponent<SpriteRenderer>();
            }
            drags = objeto.Select(o => o.AddComponent<DragDrop>()).ToArray();
            foreach (DragDrop drag in drags)
            {
                (drag.objeto, drag.destino, drag.check) = (objeto, destino, checks);
                (drag.audioSource, drag.ok, drag.error) = (source, Clip("ok"), Clip("error"));
                (drag.reproduceTexto, drag.esNota) = (texto, esNota);
            }
            texto.DragDrop = drags[0];

            var repite = new GameObject("Repetir");
            boton = repite.AddComponent<Button>();
            repiteSource = repite.AddComponent<AudioSource>();
            var repiteInstrucciones = repite.AddComponent<RepiteInstrucciones>();
            (repiteInstrucciones.botonRepetir, repiteInstrucciones.audioSource) = (boton, repiteSource);
            (repiteInstrucciones.instrucciones, repiteInstrucciones.reproduceTexto) = (texto.instrucciones, texto);

            var sonido = Box("Sonido", 0, -4).AddComponent<ReproduceSonido>();
            (sonido.audioSource, sonido.sonido, sonido.reproduceTexto) = (source, Clip("sonido"), texto);
        }

        /// <summary>
        /// The click runs at once and game time does not move, so only clips that the press itself
        /// starts are listed.
        /// </summary>
        public List<string> Repetir() => Heard(Capture(boton.onClick.Invoke));
    }

    [Fact]
    public void LevelPlacesEachObjectOnItsOwnDestinationThenGoesBackToTheIsland()
    {
        var nivel = new Nivel(3);

        // The 2-second instructions are still playing throughout this first part. The repeat
        // press, the bell click and the drag make no sound, and the piece stays at x -5.
        List<string> heard = Run(1);
        heard.AddRange(nivel.Repetir());
        heard.AddRange(Click(0, -4));
        heard.AddRange(Drag(-5, 2, 5, 2));
        Assert.Equal(new[] { "instrucciones" }, heard);
        Assert.Equal(-5, nivel.drags[0].transform.position.x);

        Assert.Equal(new[] { "repetir" }, Run(2.5f));
        // The second press comes at the same game time, while the first replay still sounds, and
        // adds nothing.
        Assert.Equal(new[] { "instrucciones" }, nivel.Repetir().Concat(nivel.Repetir()));
        Assert.Equal(new[] { "error" }, Drag(-5, 2, 5, 0));
        // The piece is picked up again where it was let go, on the wrong destination, and moved on
        // to its own.
        Assert.Equal(new[] { "ok" }, Drag(5, 0, 5, 2));
        Assert.Equal(new[] { "sonido" }, Click(0, -4));
        Assert.True(nivel.checks[0].activeSelf);
        Assert.False(nivel.checks[1].activeSelf);
        Assert.Equal(new[] { "ok" }, Drag(-5, 0, 5, 0));
        Run(2);
        Assert.Equal(new[] { "instrucciones" }, nivel.Repetir());

        // Placing the last piece plays ok and the goodbye in the same drag. The level scene stays
        // until one more second has passed.
        Assert.Equal(new[] { "ok", "despedida" }, Drag(-5, -2, 5, -2));
        Assert.False(nivel.repiteSource.isPlaying);
        Assert.Equal("IENivel1", SceneManager.GetActiveScene().name);
        Run(1);
        Assert.Equal("Isla1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DraggedObjectStaysInsideTheMarginsAndIgnoresOtherDraggables()
    {
        var nivel = new Nivel(2, esNota: true);
        Run(3.1f);

        // Dropping a piece onto another draggable's spot gives neither ok nor error.
        Assert.Empty(Drag(-5, 2, -5, 0));
        Drag(-5, 0, 9, 9);
        // Dragging far past the edges stops the piece at x ±6.578. In y it stops at 3 at the top
        // and at -4 at the bottom.
        Assert.Equal(6.578f, nivel.drags[0].transform.position.x, 0.001f);
        Assert.Equal(3f, nivel.drags[0].transform.position.y, 0.001f);
        Drag(6.578f, 3, -9, -9);
        Assert.Equal(-6.578f, nivel.drags[0].transform.position.x, 0.001f);
        Assert.Equal(-4f, nivel.drags[0].transform.position.y, 0.001f);
    }
}
