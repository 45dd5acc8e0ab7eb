/*
 * Drives the scene-changing menu and the dropdown sample straight through their public methods,
 * reading the result from the active scene's name or from the text field.
 */
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Host;

public class MenuTests
{
    [Fact]
    public void ScenesFollowTheMenuIslandAndLevelNames()
    {
        // Loading a scene first drops every object left by earlier tests, so only the objects made
        // here get frames.
        SceneManager.LoadScene("Inicio");
        var escenas = new GameObject("Menu").AddComponent<ManejoEscenas>();
        string Activa() => SceneManager.GetActiveScene().name;

        escenas.menuPrincipal();
        Assert.Equal("MenuPrincipal", Activa());
        // From the main menu, opening a level leaves the scene unchanged.
        escenas.abreNivel(1);
        Assert.Equal("MenuPrincipal", Activa());
        escenas.elegirIsla();
        Assert.Equal("ElegirIsla", Activa());
        // Each island number maps to its own prefix: island 2 then level 3 gives "INNivel3".
        foreach (var (isla, nivel) in new[] { (1, "IENivel3"), (2, "INNivel3"), (3, "ITNivel3"), (4, "IFNivel3") })
        {
            escenas.mapaIsla(isla);
            Assert.Equal("Isla" + isla, Activa());
            escenas.abreNivel(3);
            Assert.Equal(nivel, Activa());
        }

        // Quit's line comes before the message; removing '\r' makes the check hold where WriteLine
        // ends lines with "\r\n".
        Assert.Equal("Application.Quit\nJuego terminado\n", Capture(escenas.fin).Replace("\r", ""));
    }

    [Fact]
    public void DropdownSampleWritesBothValuesOrAnErrorWithoutSelection()
    {
        SceneManager.LoadScene("Dropdown");
        var sample = new GameObject("Dropdowns").AddComponent<DropdownSample>();
        var text = sample.gameObject.AddComponent<TextMeshProUGUI>();
        var sin = sample.gameObject.AddComponent<TMP_Dropdown>();
        var con = sample.gameObject.AddComponent<TMP_Dropdown>();
        // The dropdown fields are not public and are set through reflection. A field name that
        // does not exist makes GetField give null, and SetValue then throws.
        void Set(string field, object value) =>
            typeof(DropdownSample).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sample, value);
        Set("text", text);
        Set("dropdownWithoutPlaceholder", sin);
        Set("dropdownWithPlaceholder", con);

        (sin.value, con.value) = (2, 0);
        sample.OnButtonClick();
        Assert.Equal("Selected values:\n2 - 0", text.text);

        // -1 on the dropdown with a placeholder means nothing is selected, which gives the error
        // text.
        con.value = -1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", text.text);
    }
}
