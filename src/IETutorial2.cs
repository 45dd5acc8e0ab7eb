/*
 * Slides this object down from a hidden spot to the origin while looping one clip. It then plays a
 * fixed chain of clip-driven coroutines that reveal and hide five scene objects in stages, and
 * finally loads the "Isla1" scene. Update drives the entrance and launches Intro once. Each
 * coroutine hands on to the next with yield return StartCoroutine, so the steps never overlap.
 * Timing mixes clip lengths with fixed pauses, so some reveals happen while a clip is still
 * playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IETutorial2 : MonoBehaviour
{
    /// <summary>
    /// The 7-unit drop at vel 6 takes 7/6 ≈ 1.17 s.
    /// </summary>
    private Vector3 escondida = new Vector3(0, 7, 0);
    private Vector3 colocada = new Vector3(0, 0, 0);

    private float inicio;

    bool tiana;

    /// <summary>
    /// Eleven clips, used in index order 0 to 10; each must be assigned.
    /// </summary>
    public AudioClip[] audios = new AudioClip[11];
    public AudioSource audioSource;
    public AudioClip arana;
    public AudioClip efecto1;
    public AudioClip efecto2;

    /// <summary>
    /// Five props: indexes 0 to 2 belong to the first stage, and 3 and 4 belong to the two scale
    /// stages. All five must be assigned because Start touches each one.
    /// </summary>
    public GameObject[] objetos = new GameObject[5];

    /// <summary>
    /// Loop counter shared by Start and the coroutines; each loop resets it before use.
    /// </summary>
    int i;

    float vel = 6f;

    void Start()
    {
        transform.position = escondida;
        inicio = Time.time;

        // Props are placed and hidden up front, so later stages only need to switch them on.
        objetos[0].transform.position = new Vector3(0, -3.2f, 0);
        objetos[1].transform.position = new Vector3(-5.5f, 1.8f, 0);
        objetos[2].transform.position = new Vector3(5.5f, 1.8f, 0);
        objetos[3].transform.position = new Vector3(-5.5f, 0, 0);
        objetos[4].transform.position = new Vector3(5.5f, 0, 0);
        for (i = 0; i != 5; i++)
        {
            objetos[i].SetActive(false);
        }
    }

    void Update()
    {
        // Fraction of the path covered, clamped by Lerp to 1. After about 1.17 s the object sits
        // exactly on colocada and the check below fires.
        float Desplazamiento = (Time.time - inicio) * vel / Vector3.Distance(escondida, colocada);
        Vector3 currentPos = Vector3.Lerp(escondida, colocada, Desplazamiento);

        // While moving, the entrance clip restarts whenever the source is silent.
        if (transform.position != currentPos)
        {
            if (!audioSource.isPlaying)
            {
                audioSource.clip = arana;
                audioSource.Play();
            }
        }
        transform.position = currentPos;

        // The flag stops Intro from being started again on later frames at rest; Stop cuts the
        // entrance clip first.
        if (transform.position == colocada && !tiana)
        {
            tiana = true;
            audioSource.Stop();
            StartCoroutine(Intro());
        }
    }

    IEnumerator Intro()
    {
        audioSource.PlayOneShot(audios[0]);
        yield return new WaitForSeconds(audios[0].length);
        yield return StartCoroutine(ExplicacionPentagrama());
    }

    IEnumerator ExplicacionPentagrama()
    {
        audioSource.PlayOneShot(audios[1]);
        // Fixed pauses here, not clip lengths, pace each reveal against the clips.
        yield return new WaitForSeconds(3f);
        audioSource.PlayOneShot(efecto1);
        objetos[0].SetActive(true);
        yield return new WaitForSeconds(8);
        audioSource.PlayOneShot(audios[2]);
        yield return new WaitForSeconds(2);
        audioSource.PlayOneShot(efecto1);
        objetos[1].SetActive(true);
        yield return new WaitForSeconds(2);
        audioSource.PlayOneShot(audios[3]);
        yield return new WaitForSeconds(audios[3].length);
        audioSource.PlayOneShot(audios[4]);
        yield return new WaitForSeconds(2);
        audioSource.PlayOneShot(efecto1);
        objetos[2].SetActive(true);
        yield return new WaitForSeconds(2);
        audioSource.PlayOneShot(audios[5]);
        yield return new WaitForSeconds(audios[5].length);
        audioSource.PlayOneShot(efecto2);
        // Hides indexes 0, 1 and 2 together before the scale stages.
        for (i = 0; i != 3; i++)
        {
            objetos[i].SetActive(false);
        }
        yield return StartCoroutine(EscalaAscendente());
    }

    IEnumerator EscalaAscendente()
    {
        audioSource.PlayOneShot(audios[6]);
        yield return new WaitForSeconds(2);
        audioSource.PlayOneShot(efecto1);
        objetos[3].SetActive(true);
        // objetos[3] stays visible through the next stage, alongside objetos[4].
        yield return new WaitForSeconds(5);

        audioSource.PlayOneShot(audios[7]);
        yield return new WaitForSeconds(3);
        yield return StartCoroutine(EscalaDescendente());
    }

    IEnumerator EscalaDescendente()
    {
        audioSource.PlayOneShot(audios[8]);
        yield return new WaitForSeconds(2);
        audioSource.PlayOneShot(efecto1);
        objetos[4].SetActive(true);
        yield return new WaitForSeconds(5);

        audioSource.PlayOneShot(audios[9]);
        yield return new WaitForSeconds(3);
        audioSource.PlayOneShot(efecto2);
        objetos[4].SetActive(false);
        // Hides indexes 3 and 4, clearing every prop before the closing clip.
        for (i = 3; i != 5; i++)
        {
            objetos[i].SetActive(false);
        }
        yield return StartCoroutine(Final());
    }

    IEnumerator Final()
    {
        audioSource.PlayOneShot(audios[10]);
        yield return new WaitForSeconds(audios[10].length);
        // Loads the next scene after the closing clip has fully played.
        SceneManager.LoadScene("Isla1");
    }
}
