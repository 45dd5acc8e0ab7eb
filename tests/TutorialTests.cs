/*
 * Tests the tutorial scenes. Tutorial loads a tutorial's scene and fills the component's public
 * fields with clips and objects named after each field. Play then steps the engine in 0.02 s
 * frames until the target island scene is active, capturing the output and turning it into the
 * names of the clips heard through Heard. Each test checks the first clip heard, the order of
 * voice clips, the final position, and which objects were shown and then hidden.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Host;

public class TutorialTests
{
    /// <summary>Wires a tutorial as its scene would: its own AudioSource, and a blank 1 s clip or a plain
    /// object in every other public field or array slot, named after the field and index.</summary>
    static T Tutorial<T>() where T : MonoBehaviour, new()
    {
        // The scene named after the type is loaded first, so Play can wait for the active scene
        // name to change to the island.
        SceneManager.LoadScene(typeof(T).Name);
        var tutorial = new GameObject(typeof(T).Name).AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            // The current value is read first so that arrays the component already allocated are
            // filled in place; a null array fails both type patterns below and stays null.
            object value = field.GetValue(tutorial);
            if (field.FieldType == typeof(AudioSource))
                value = tutorial.gameObject.AddComponent<AudioSource>();
            else if (field.FieldType == typeof(AudioClip))
                value = Clip(field.Name);
            else if (field.FieldType == typeof(GameObject))
                value = new GameObject(field.Name);
            // Each slot is named with its field name and index, so audios slot 3 becomes
            // "audios3", the name Voices looks up.
            for (int i = 0; value is AudioClip[] clips && i < clips.Length; i++)
                clips[i] = Clip(field.Name + i);
            for (int i = 0; value is GameObject[] objects && i < objects.Length; i++)
                objects[i] = new GameObject(field.Name + i);
            field.SetValue(tutorial, value);
        }
        return tutorial;
    }

    /// <summary>Runs frame by frame until the island loads, which must be once the last clip heard
    /// has ended; each watched object must have been shown and be hidden again by then.</summary>
    static List<string> Play(string isla, params GameObject[] watch)
    {
        var shown = new HashSet<GameObject>();
        string output = Capture(() =>
        {
            // The cap of 10000 frames at 0.02 s bounds a run at 200 s of game time. If the island
            // never loads, the scene assertion fails instead of looping forever.
            for (int frame = 0; frame < 10000 && SceneManager.GetActiveScene().name != isla; frame++)
            {
                Engine.Run(0.02f);
                // An object counts as shown if it was active at the end of any frame.
                shown.UnionWith(watch.Where(o => o.activeSelf));
            }
        });
        string[] lines = output.Trim().Split('\n');
        Assert.Equal("Scene " + isla, lines[^1].Trim());
        // The first token on the line before the scene line is parsed as a time; adding the 1 s
        // clip length must not pass Time.time. For example, "3.5" needs Time.time of at least
        // 4.499.
        Assert.True(float.Parse(lines[^2].Split(' ')[0], CultureInfo.InvariantCulture) + 1 <= Time.time + 0.001f);
        Assert.All(watch, o => Assert.Contains(o, shown));
        Assert.All(watch, o => Assert.False(o.activeSelf));
        return Heard(output);
    }

    /// <summary>The voice clips audios[i] were heard, first in this order.</summary>
    static void Voices(List<string> heard, params int[] order)
    {
        // IndexOf finds the first time each clip was heard, so later repeats do not matter; -1
        // marks a voice that was never heard.
        List<int> at = order.Select(i => heard.IndexOf("audios" + i)).ToList();
        Assert.DoesNotContain(-1, at);
        // The positions must already be ascending: positions [2, 5, 9] pass and [2, 9, 5] fail.
        Assert.Equal(at.OrderBy(i => i), at);
    }

    [Fact]
    public void IETutorial1ShowsTheBellAndTheWhistleAndEndsOnIsla1()
    {
        var tutorial = Tutorial<IETutorial1>();
        List<string> heard = Play("Isla1", tutorial.campana, tutorial.silbato, tutorial.flechaAbajo, tutorial.flechaArriba);
        Assert.Equal("arana", heard[0]);
        Assert.Equal(new Vector3(0, 2, 0), tutorial.transform.position);
        Voices(heard, 0, 1, 2, 3, 4, 5);
    }

    [Fact]
    public void IETutorial2ShowsTheStaffAndScalesAndEndsOnIsla1()
    {
        var tutorial = Tutorial<IETutorial2>();
        List<string> heard = Play("Isla1", tutorial.objetos);
        Assert.Equal("arana", heard[0]);
        Assert.Equal(new Vector3(0, 0, 0), tutorial.transform.position);
        Voices(heard, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10);
    }

    [Fact]
    public void INTutorial1PlaysTheSevenNotesAndEndsOnIsla2()
    {
        var tutorial = Tutorial<INTutorial1>();
        // Only notes 1, 3 and 5 must be shown and hidden again; the staff and note 6 must still be
        // active at the end.
        List<string> heard = Play("Isla2", tutorial.notas[1], tutorial.notas[3], tutorial.notas[5]);
        Assert.Equal("serpiente", heard[0]);
        Assert.Equal(new Vector3(0, 3.5f, 0), tutorial.transform.position);
        Voices(heard, 0, 1, 2, 3, 4, 5, 6);
        // The first seven note clips must be notasSonidos0 through notasSonidos6, in that order.
        Assert.Equal(Enumerable.Range(0, 7).Select(i => "notasSonidos" + i), heard.Where(c => c.StartsWith("notas")).Take(7));
        Assert.True(tutorial.pentagrama.activeSelf && tutorial.notas[6].activeSelf);
    }

    [Fact]
    public void INTutorial2ShowsReFaAndLaThenTheScaleAndEndsOnIsla2()
    {
        var tutorial = Tutorial<INTutorial2>();
        // No objects are watched here; instead, every note must remain active when the island
        // loads.
        List<string> heard = Play("Isla2");
        Assert.Equal("serpiente", heard[0]);
        Assert.Equal(new Vector3(0, 3.5f, 0), tutorial.transform.position);
        Voices(heard, 0, 1, 2, 3, 4, 5, 6);
        Assert.Equal(new[] { "notasSonidos1", "notasSonidos3", "notasSonidos5", "notasSonidos0" }, heard.Where(c => c.StartsWith("notas")).Take(4));
        Assert.All(tutorial.notas, nota => Assert.True(nota.activeSelf));
    }

    [Fact]
    public void ITTutorial1ShowsEachFigureAgainstTheBeatAndEndsOnIsla3()
    {
        var tutorial = Tutorial<ITTutorial1>();
        List<string> heard = Play("Isla3", tutorial.figuras.Concat(tutorial.tiempos).Concat(tutorial.ejemplos).Append(tutorial.flecha).ToArray());
        Assert.Equal("delfin", heard[0]);
        Assert.Equal(new Vector3(4, 2, 0), tutorial.transform.position);
        // Voices 7 and 8 are left out, so their order is not checked.
        Voices(heard, 0, 1, 2, 3, 4, 5, 6, 9);
    }

    [Fact]
    public void ITTutorial2ShowsTheRestsThenEachFigureAndEndsOnIsla3()
    {
        var tutorial = Tutorial<ITTutorial2>();
        List<string> heard = Play("Isla3", tutorial.figuras.Concat(tutorial.tiempos).Concat(tutorial.ejemplos).Append(tutorial.flecha).ToArray());
        Assert.Equal("delfin", heard[0]);
        Assert.Equal(new Vector3(0, 2, 0), tutorial.transform.position);
        Voices(heard, 0, 1, 2, 3, 4, 5, 6);
    }

    [Fact]
    public void IFTutorialShowsTheInstrumentFamiliesInPairsAndEndsOnIsla4()
    {
        var tutorial = Tutorial<IFTutorial>();
        List<string> heard = Play("Isla4", tutorial.objetos);
        Assert.Equal("mono", heard[0]);
        // The position is read from monos[0], not from the tutorial's own transform.
        Assert.Equal(new Vector3(0, 2, 0), tutorial.monos[0].transform.position);
        Voices(heard, 0, 1, 2, 3, 4, 5, 6, 7, 8);
        Assert.True(tutorial.monos[1].activeSelf && tutorial.monos[2].activeSelf);
    }
}
