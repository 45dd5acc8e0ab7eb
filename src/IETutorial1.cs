/*
 * Slides this object down from a hidden spot to a fixed spot while looping one clip, then runs a
 * chain of coroutines. The chain plays audio clips, slides two arrow objects into view, shows and
 * hides two prop objects, and finally loads the "Isla1" scene. Update drives the entrance and
 * starts the chain once. Each coroutine waits on its successor through yield return
 * StartCoroutine, so the steps run strictly in sequence. The two arrow slides share the t and
 * startTime fields, which works because the slides never run at the same time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IETutorial1 : MonoBehaviour
{
    /// <summary>
    /// Start and end of the entrance slide; the 5-unit gap at vel 6 takes 5/6 ≈ 0.83 s.
    /// </summary>
    private Vector3 escondida = new Vector3(0, 7, 0); 
    private Vector3 colocada = new Vector3(0, 2f, 0);

    private float inicio;

    /// <summary>
    /// Hidden and shown positions of the lower arrow; the 7-unit drop takes 7/6 ≈ 1.17 s at vel 6.
    /// </summary>
    Vector3 AbajoEsc = new Vector3(-7, 6.5f, 0);
    Vector3 AbajoCol = new Vector3(-7, -0.5f, 0);

    /// <summary>
    /// Hidden and shown positions of the upper arrow; the 6-unit rise takes exactly 1 s at vel 6.
    /// </summary>
    Vector3 ArribaEsc = new Vector3(4.5f, -6.5f, 0);
    Vector3 ArribaCol = new Vector3(4.5f, -0.5f, 0);

    float vel = 6f;
    float t;
    float startTime;

    /// <summary>
    /// Set once the entrance ends, so Update starts Intro a single time.
    /// </summary>
    bool tiana;

    /// <summary>
    /// Clips played in index order 0 to 5; all six must be assigned, since each is read directly.
    /// </summary>
    public AudioClip[] audios = new AudioClip[6];
    public AudioSource audioSource;
    public AudioClip arana;
    public AudioClip efecto1;
    public AudioClip efecto2;

    public GameObject campana;
    public GameObject silbato;
    public GameObject flechaArriba;
    public GameObject flechaAbajo;

    void Start()
    {
        inicio = Time.time;
        transform.position = escondida;

        campana.transform.position = new Vector3(-4.5f, -0.5f, 0);
        silbato.transform.position = new Vector3(7, -0.5f, 0);
        campana.SetActive(false);
        silbato.SetActive(false);

        flechaAbajo.transform.position = AbajoEsc;
        flechaArriba.transform.position = ArribaEsc;
    }

    void Update()
    {
        // Elapsed time times speed over distance gives the fraction of the path covered.
        // Vector3.Lerp clamps it to 1, so after the slide time the position lands exactly on
        // colocada.
        float Desplazamiento = (Time.time - inicio) * vel / Vector3.Distance(escondida, colocada);
        Vector3 currentPos = Vector3.Lerp(escondida, colocada, Desplazamiento);

        if (transform.position != currentPos)
        {
            // While the object is still moving, the entrance clip is restarted whenever the source
            // falls silent, so it repeats for the whole slide.
            if (!audioSource.isPlaying)
            {
                audioSource.clip = arana;
                audioSource.Play();
            }
        }
        transform.position = currentPos;

        // Once the object is at rest this equality holds every frame; the flag keeps Intro from
        // being started again.
        if (transform.position == colocada && !tiana)
        {
            tiana = true;
            // Stop cuts the looping entrance clip before the first step clip plays.
            audioSource.Stop();
            StartCoroutine(Intro());
        }
    }

    IEnumerator Intro()
    {
        audioSource.PlayOneShot(audios[0]);
        // Waiting the clip's own length makes the next step begin when it ends.
        yield return new WaitForSeconds(audios[0].length);
        yield return StartCoroutine(ExplicacionGrave());
    }

    IEnumerator ExplicacionGrave()
    {
        audioSource.PlayOneShot(audios[1]);
        // This is a fixed 3 s pause, not the clip length, so the arrow may start sliding while
        // audios[1] is still playing.
        yield return new WaitForSeconds(3f);

        startTime = Time.time;
        // The loop ends only when Lerp has clamped t to 1 and the arrow sits exactly on AbajoCol;
        // yield return null advances one frame per pass.
        while (flechaAbajo.transform.position != AbajoCol)
        {
            t = (Time.time - startTime) * vel / Vector3.Distance(AbajoEsc, AbajoCol);
            flechaAbajo.transform.position = Vector3.Lerp(AbajoEsc, AbajoCol, t);
            yield return null;
        }
        audioSource.PlayOneShot(efecto1);
        yield return new WaitForSeconds(1f);
        campana.SetActive(true);
        yield return new WaitForSeconds(1f);

        audioSource.PlayOneShot(audios[2]);
        yield return new WaitForSeconds(audios[2].length);

        yield return StartCoroutine(ExplicacionAgudo());
    }

    IEnumerator ExplicacionAgudo()
    {
        audioSource.PlayOneShot(audios[3]);
        yield return new WaitForSeconds(1f);

        startTime = Time.time;
        // Reuses startTime and t from the lower-arrow slide, which has already finished by this
        // point.
        while (flechaArriba.transform.position != ArribaCol)
        {
            t = (Time.time - startTime) * vel / Vector3.Distance(ArribaEsc, ArribaCol);
            flechaArriba.transform.position = Vector3.Lerp(ArribaEsc, ArribaCol, t);
            yield return null;
        }
        audioSource.PlayOneShot(efecto1);
        yield return new WaitForSeconds(1f);
        silbato.SetActive(true);
        yield return new WaitForSeconds(1f);

        audioSource.PlayOneShot(audios[4]);
        yield return new WaitForSeconds(audios[4].length);

        audioSource.PlayOneShot(efecto2);
        // Clears both props and both arrows at once before the closing clip.
        campana.SetActive(false);
        silbato.SetActive(false);
        flechaArriba.SetActive(false);
        flechaAbajo.SetActive(false);
        yield return new WaitForSeconds(1f);

        yield return StartCoroutine(Final());
    }

    IEnumerator Final()
    {
        audioSource.PlayOneShot(audios[5]);
        yield return new WaitForSeconds(audios[5].length);
        // The wait above lets audios[5] finish before the scene changes.
        SceneManager.LoadScene("Isla1");
    }
}
