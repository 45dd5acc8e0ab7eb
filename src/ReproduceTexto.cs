using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the level intro and outro. introTerminada opens input for DragDrop, RepiteInstrucciones
/// and ReproduceSonido once both intro clips have played.
/// </summary>
public class ReproduceTexto : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip instrucciones;
    public AudioClip repetir;
    public AudioClip despedida;
    public DragDrop DragDrop;

    public bool introTerminada;
    public bool nivelTerminado;
    public bool suenaDespedida;
    public ManejoEscenas manejoEscenas;
    public int idIsla;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(EmpiezaNivel());
    }

    // Update is called once per frame
    void Update()
    {
        //Si el nivel se ha terminado, comprueba que:
        //1 - No se ha ejecutado la corrutina de fin de nivel.
        //2 - Ejecuta la corrutina de fin de nivel
        if (this.DragDrop.finNivel && !nivelTerminado)
        {
            // Set before starting FinNivel, so it runs once even though finNivel stays true.
            nivelTerminado = true;
            StartCoroutine(FinNivel());
        }

    }

    IEnumerator EmpiezaNivel()
    {
        //Primero leélas las instrucciones, después dale la opción de repetirlas.
        audioSource.PlayOneShot(instrucciones);
        yield return new WaitForSeconds(instrucciones.length);
        audioSource.PlayOneShot(repetir);
        yield return new WaitForSeconds(repetir.length);

        introTerminada = true;
    }

    IEnumerator FinNivel()
    {
        //Felicita por terminar el nivel
        suenaDespedida = true;
        audioSource.PlayOneShot(despedida);
        yield return new WaitForSeconds(despedida.length);

        //Cambia de escena a la isla correspondiente
        manejoEscenas.mapaIsla(idIsla);
    }
}
