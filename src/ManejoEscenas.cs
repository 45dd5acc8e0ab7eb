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
    /// The level scene prefix depends on the current island, e.g. from Isla2 with idIsla 3 it loads
    /// "INNivel3". From any other scene nothing loads.
    /// </summary>
    public void abreNivel(int idIsla)
    {
        //Obtiene la escena en la que se encuentra, para nombrar bien cada escena de nivel
        Scene currentScene = SceneManager.GetActiveScene();
        string sceneName = currentScene.name;

        if(sceneName.Equals("Isla1"))
        {
            SceneManager.LoadScene("IENivel" + idIsla);
        }
        else if (sceneName.Equals("Isla2"))
        {
            SceneManager.LoadScene("INNivel" + idIsla);
        }
        else if (sceneName.Equals("Isla3"))
        {
            SceneManager.LoadScene("ITNivel" + idIsla);
        }
        else if (sceneName.Equals("Isla4"))
        {
            SceneManager.LoadScene("IFNivel" + idIsla);
        }
    }
}
