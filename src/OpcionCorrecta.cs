/*
 * Runs a choose-the-right-object level. Instructions play first, then the player must hear the
 * sound button's clip before a click on the scene counts. A hit on objetos[0] plays ok, then the
 * farewell clip, then loads the island map for idIsla. A hit on any other collider plays error.
 * Both buttons share one cool-down and refuse to play while a clip is sounding.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class OpcionCorrecta : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip instrucciones, repetir, boton, ok, error, despedida;
    /// <summary>
    /// Clicks count only when both flag fields are true; haySonido blocks the buttons during a
    /// clip; noSpamSonido locks both buttons for the length of the clip just started.
    /// </summary>
    private bool flagInstrucciones, flagSonido, haySonido = true, noSpamSonido;
    private float tiempoInstrucciones, tiempoSonido;
    public Button botonSonido, botonRepetir;
    public GameObject[] objetos;
    public int idIsla;
    public ManejoEscenas manejoEscenas;

    // Start is called before the first frame update
    void Start()
    {
        flagInstrucciones = false;
        flagSonido = false;
        tiempoInstrucciones = instrucciones.length;
        tiempoSonido = boton.length;
        //Listeners para cada boton
        botonSonido.onClick.AddListener(BotonSonido);
        botonRepetir.onClick.AddListener(BotonRepetir);
        //Activa el audio que suena al principio solo y deja al usuario interactuar
        StartCoroutine(EmpiezaAudio(instrucciones, repetir));
        // Unlocks the buttons after instrucciones alone; haySonido stays true until repetir also
        // ends.
        Invoke("DejarClickInstrucciones",instrucciones.length);
    }

    // Update is called once per frame
    void Update()
    {
        //Si ya han dejado de sonar las instrucciones y la opción correcta es pulsada, termina el nivel
        if (flagInstrucciones && flagSonido && Input.GetMouseButtonDown(0))
        {
            // A zero-length ray returns the collider, if any, that contains the clicked world
            // point.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                if (hit.collider.gameObject == objetos[0])
                {
                    // Clearing both flags makes further clicks be ignored while the success clips
                    // play.
                    flagInstrucciones = false;
                    flagSonido = false;
                    ReproduceAudio(ok);
                    Invoke("ElegidoCorrecto", ok.length + 0.5f);
                }
                else
                {
                    ReproduceAudio(error);
                }
            }
            
        }
    }

    IEnumerator EmpiezaAudio(AudioClip instrucciones, AudioClip repetir)
    {
        haySonido = true;
        audioSource.PlayOneShot(instrucciones);
        yield return new WaitForSeconds(instrucciones.length);
        audioSource.PlayOneShot(repetir);
        yield return new WaitForSeconds(repetir.length);
        haySonido = false;
    }
    void ReproduceAudio(AudioClip clip)
    {
        // haySonido stays true until the clip has played to its end.
        haySonido = true;
        audioSource.PlayOneShot(clip);
        Invoke("QuitaSonido", clip.length);
    }
    void QuitaSonido()
    {
        haySonido = false;
    }
    void DejarClickInstrucciones()
    {
        flagInstrucciones = true;
    }

    void DejarClickBoton()
    {
        flagSonido = true;
    }

    

    void BotonSonido()
    {
        if (!noSpamSonido && flagInstrucciones && !haySonido)
        {
            ReproduceAudio(boton);
            StartCoroutine(EvitaSpamBoton(tiempoSonido));
            // flagSonido turns true once this clip ends and is cleared only by a correct pick, so
            // one listen unlocks choosing.
            Invoke("DejarClickBoton", boton.length);
        }
    }

    void BotonRepetir()
    {
        if (!noSpamSonido && flagInstrucciones && !haySonido)
        {
            ReproduceAudio(instrucciones);
            StartCoroutine(EvitaSpamBoton(tiempoInstrucciones));
        }
    }

    void ElegidoCorrecto()
    {
        StartCoroutine(TerminaNivel());
    }

    IEnumerator EvitaSpamBoton(float tiempoSonido)
    {
        noSpamSonido = true;
        yield return new WaitForSeconds(tiempoSonido);
        noSpamSonido = false;
    }

    IEnumerator TerminaNivel()
    {
        audioSource.Stop();
        audioSource.PlayOneShot(despedida);
        yield return new WaitForSeconds(despedida.length);
        manejoEscenas.mapaIsla(idIsla);
    }
}
