using UnityEngine;
using UnityEngine.SceneManagement;

public class ManejoEscenas : MonoBehaviour
{
    public void fin()
    {
        // Application.Quit does nothing in the Editor, where only the log shows.
        Application.Quit();
        Debug.Log("Juego terminado");
    }
    public void menuPrincipal()
    {
        SceneManager.LoadScene("MenuPrincipal");
    }
    public void elegirIsla()
    {
        SceneManager.LoadScene("ElegirIsla");
    }
    public void mapaIsla(int idIsla)
    {
        SceneManager.LoadScene("Isla" + idIsla);
    }
    /// <summary>
    /// The level scene prefix depends on the current island, e.g. from Isla2 with idNivel 3 it loads
    /// "INNivel3". From any other scene nothing loads.
    /// </summary>
    public void abreNivel(int idNivel)
    {
        //Obtiene la escena en la que se encuentra, para nombrar bien cada escena de nivel
        Scene currentScene = SceneManager.GetActiveScene();
        string sceneName = currentScene.name;

        if(sceneName.Equals("Isla1"))
        {
            SceneManager.LoadScene("IENivel" + idNivel);
        }
        else if (sceneName.Equals("Isla2"))
        {
            SceneManager.LoadScene("INNivel" + idNivel);
        }
        else if (sceneName.Equals("Isla3"))
        {
            SceneManager.LoadScene("ITNivel" + idNivel);
        }
        else if (sceneName.Equals("Isla4"))
        {
            SceneManager.LoadScene("IFNivel" + idNivel);
        }
    }
}
