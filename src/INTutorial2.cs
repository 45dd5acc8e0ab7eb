/*
 * Slides this object in from the right while looping one clip, over a staff that is visible from
 * the start. It reveals the hidden notes at indexes 1, 3 and 5 one at a time with their clips,
 * then plays all seven notes in order and loads the "Isla2" scene. Update drives the entrance and
 * starts Intro once, and each coroutine waits on the next through yield return StartCoroutine.
 * notas and notasSonidos are paired by index, and resting scales are read in Start so enlarged
 * notes can be restored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class INTutorial2 : MonoBehaviour
{
    /// <summary>
    /// The 12-unit slide at vel 6 takes 2 s.
    /// </summary>
    private Vector3 escondido = new Vector3(12, 3.5f, 0);
    private Vector3 colocado = new Vector3(0, 3.5f, 0);

    private float inicio;

    float vel = 6f;

    int i;
    int numNotas = 7;

    public AudioClip[] notasSonidos = new AudioClip[7];
    public AudioClip[] audios = new AudioClip[7];
    public AudioSource audioSource;
    public AudioClip serpiente;
    public AudioClip efecto1;
    public AudioClip efecto2;
    public GameObject[] notas = new GameObject[7];

    public GameObject pentagrama;

    bool vicente;

    Vector3 escalaDo;
    Vector3 escalaOtros;
    Vector3 grande;

    void Start()
    {
        inicio = Time.time;
        transform.position = escondido;
        // The staff is shown from the start rather than revealed later.
        pentagrama.SetActive(true);

        // Hides odd indexes 1, 3 and 5; the != test stops at 7 only because numNotas is odd. Even
        // indexes keep whatever active state they have in the scene.
        for (int j = 1; j != numNotas; j += 2)
        {
            notas[j].SetActive(false);
        }

        // Read before any enlargement. escalaOtros comes from notas[1] and is reused for every
        // index from 1 to 6.
        escalaDo = notas[0].transform.localScale;
        escalaOtros = notas[1].transform.localScale;
        grande = new Vector3(1.2f, 1.2f, 1.2f);
    }

    // Update is called once per frame
    void Update()
    {
        // Fraction of the path, clamped by Lerp to 1, so the object lands exactly on colocado
        // after 2 s.
        float Desplazamiento = (Time.time - inicio) * vel / Vector3.Distance(escondido, colocado);
        Vector3 currentPos = Vector3.Lerp(escondido, colocado, Desplazamiento);

        if (transform.position != currentPos)
        {
            // During the slide, the entrance clip restarts whenever the source goes quiet.
            if (!audioSource.isPlaying)
            {
                audioSource.clip = serpiente;
                audioSource.Play();
            }
        }

        transform.position = currentPos;

        // The flag starts the chain once; Stop ends the looping entrance clip first.
        if (transform.position == colocado && !vicente)
        {
            vicente = true;
            audioSource.Stop();
            StartCoroutine(Intro());
        }
    }

    IEnumerator Intro()
    {
        audioSource.PlayOneShot(audios[0]);
        yield return new WaitForSeconds(audios[0].length);
        yield return StartCoroutine(ExplicacionNotas());
    }

    IEnumerator ExplicacionNotas()
    {
        audioSource.PlayOneShot(audios[1]);
        yield return new WaitForSeconds(audios[1].length);

        yield return StartCoroutine(ExplicacionRe());
    }

    IEnumerator ExplicacionRe()
    {
        // Reveal, play a clip, then enlarge the note while its own clip plays; the extra 0.5 s
        // separates it from the next step. ExplicacionFa and ExplicacionLa repeat this for indexes
        // 3 and 5.
        audioSource.PlayOneShot(efecto1);
        notas[1].SetActive(true);
        yield return new WaitForSeconds(efecto1.length);

        audioSource.PlayOneShot(audios[2]);
        yield return new WaitForSeconds(audios[2].length);

        notas[1].transform.localScale = grande;
        audioSource.PlayOneShot(notasSonidos[1]);
        yield return new WaitForSeconds(notasSonidos[1].length + 0.5f);
        notas[1].transform.localScale = escalaOtros;

        yield return StartCoroutine(ExplicacionFa());
    }

    IEnumerator ExplicacionFa()
    {
        audioSource.PlayOneShot(efecto1);
        notas[3].SetActive(true);
        yield return new WaitForSeconds(efecto1.length);

        audioSource.PlayOneShot(audios[3]);
        yield return new WaitForSeconds(audios[3].length);

        notas[3].transform.localScale = grande;
        audioSource.PlayOneShot(notasSonidos[3]);
        yield return new WaitForSeconds(notasSonidos[3].length + 0.5f);
        notas[3].transform.localScale = escalaOtros;

        yield return StartCoroutine(ExplicacionLa());
    }

    IEnumerator ExplicacionLa()
    {
        audioSource.PlayOneShot(efecto1);
        notas[5].SetActive(true);
        yield return new WaitForSeconds(efecto1.length);

        audioSource.PlayOneShot(audios[4]);
        yield return new WaitForSeconds(audios[4].length);

        notas[5].transform.localScale = grande;
        audioSource.PlayOneShot(notasSonidos[5]);
        yield return new WaitForSeconds(notasSonidos[5].length + 0.5f);
        notas[5].transform.localScale = escalaOtros;

        yield return StartCoroutine(Escala());
    }

    IEnumerator Escala()
    {
        audioSource.PlayOneShot(audios[5]);
        yield return new WaitForSeconds(audios[5].length);

        // Plays the whole row from index 0 to 6, enlarging each note only for its clip's length.
        // notas[0] is restored to its own scale, and the others to escalaOtros.
        notas[0].transform.localScale = grande;
        audioSource.PlayOneShot(notasSonidos[0]);
        yield return new WaitForSeconds(notasSonidos[0].length);
        notas[0].transform.localScale = escalaDo;

        for (i = 1; i != numNotas; i++)
        {
            notas[i].transform.localScale = grande;
            audioSource.PlayOneShot(notasSonidos[i]);
            yield return new WaitForSeconds(notasSonidos[i].length);
            notas[i].transform.localScale = escalaOtros;
        }
        yield return StartCoroutine(Final());
    }

    IEnumerator Final()
    {
        audioSource.PlayOneShot(audios[6]);
        yield return new WaitForSeconds(audios[6].length);
        // Loads the next scene after the closing clip finishes.
        SceneManager.LoadScene("Isla2");
    }
}
