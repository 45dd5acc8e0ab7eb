/*
 * Plays one clip each time this object is clicked, but only once the linked ReproduceTexto reports
 * that its intro has finished.
 */
using UnityEngine;

public class ReproduceSonido : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip sonido;
    private bool sonando;
    public ReproduceTexto reproduceTexto;

    private void OnMouseDown()
    {
        ReproducirSonido();
    }

    void ReproducirSonido()
    {
        if(!sonando && reproduceTexto.introTerminada)
        {
            sonando = true;
            audioSource.PlayOneShot(sonido);
            sonando = false;
        }
    }
}
