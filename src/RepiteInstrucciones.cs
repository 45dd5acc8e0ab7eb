using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RepiteInstrucciones : MonoBehaviour
{
    public Button botonRepetir;
    public AudioSource audioSource;
    public AudioClip instrucciones;
    public ReproduceTexto reproduceTexto;
    private bool noSpamSonido;
    private float tiempoInstrucciones;

    // Start is called before the first frame update
    void Start()
    {
        //Listeners para cada boton
        botonRepetir.onClick.AddListener(BotonRepetir);
        tiempoInstrucciones = instrucciones.length;

    }

    // Update is called once per frame
    void Update()
    {
        //Si el nivel se ha terminado, deja de sonar el audio que estuviera sonando
        if (reproduceTexto.suenaDespedida)
        {
            audioSource.Stop();
        }
    }

    /// <summary>
    /// Ignored until the intro ends, and again until the previous replay's clip length has passed.
    /// </summary>
    void BotonRepetir()
    {
        if (!noSpamSonido && reproduceTexto.introTerminada)
        {
            audioSource.PlayOneShot(instrucciones);
            StartCoroutine(EvitaSpamBoton(tiempoInstrucciones));
        }
    }

    IEnumerator EvitaSpamBoton(float tiempoSonido)
    {
        noSpamSonido = true;
        yield return new WaitForSeconds(tiempoSonido);
        noSpamSonido = false;
    }
}
