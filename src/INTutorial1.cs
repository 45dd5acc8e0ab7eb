/*
 * Slides this object in from the right while looping one clip. It then runs a chain of coroutines
 * that reveal a staff and seven note objects and play each note's clip while briefly enlarging
 * that note. Afterwards it revisits four notes one by one and loads the "Isla2" scene. Update
 * drives the entrance and starts Intro once, and each step waits on the next through yield return
 * StartCoroutine. notas and notasSonidos are paired by index, and the resting note scales are
 * captured in Start so each enlarged note can be put back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class INTutorial1 : MonoBehaviour
{
    /// <summary>
    /// The 12-unit slide at vel 6 takes 2 s.
    /// </summary>
    private Vector3 escondido = new Vector3(12, 3.5f, 0);
    private Vector3 colocado = new Vector3(0, 3.5f, 0);

    private float inicio;

    float vel = 6f;

    int i;
    /// <summary>
    /// Bound for the note loops; notas and notasSonidos must each hold at least this many entries.
    /// </summary>
    int numNotas = 7;

    /// <summary>
    /// Note clips, paired by index with notas.
    /// </summary>
    public AudioClip[] notasSonidos = new AudioClip[7];
    public AudioClip[] audios = new AudioClip[7];
    public AudioSource audioSource;
    public AudioClip serpiente;
    public AudioClip efecto1;
    public AudioClip efecto2;
    public GameObject[] notas = new GameObject[7];

    public GameObject pentagrama;

    /// <summary>
    /// Set once the entrance ends, so Intro starts only once.
    /// </summary>
    bool vicente;

    /// <summary>
    /// Resting scales are read in Start before any note is enlarged. escalaDo comes from notas[0],
    /// and escalaOtros comes from notas[1] and is reused for indexes 1 to 6, so those notes are put
    /// back to notas[1]'s scale.
    /// </summary>
    Vector3 escalaDo;
    Vector3 escalaOtros;
    Vector3 grande;

    void Start()
    {
        inicio = Time.time;
        transform.position = escondido;
        pentagrama.SetActive(false);

        // Everything starts hidden; the coroutines switch pieces on in stages.
        for (int j = 0; j != numNotas; j++)
        {
            notas[j].SetActive(false);
        }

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
            // Restarts the entrance clip whenever it stops during the slide.
            if (!audioSource.isPlaying)
            {
                audioSource.clip = serpiente;
                audioSource.Play();
            }
        }

        transform.position = currentPos;

        // The flag keeps the chain from restarting while the object stays at rest; Stop cuts the
        // entrance clip first.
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
        yield return new WaitForSeconds(1);

        audioSource.PlayOneShot(efecto1);
        pentagrama.SetActive(true);
        yield return new WaitForSeconds(4.5f);

        // Notes appear one every 0.5 s, so all seven take 3.5 s.
        for (i = 0; i != numNotas; i++)
        {
            notas[i].SetActive(true);
            yield return new WaitForSeconds(0.5f);
        }
        yield return new WaitForSeconds(5);

        // Each note is set to grande while its clip plays and reset right after. notas[0] gets its
        // own captured scale back, separate from the others.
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

        audioSource.PlayOneShot(efecto2);
        // Hides indexes 1 to 6 only, leaving notas[0] and the staff on screen for the next step.
        for (i = 1; i != numNotas; i++)
        {
            notas[i].SetActive(false);
        }
        yield return StartCoroutine(ExplicacionDo());
    }

    IEnumerator ExplicacionDo()
    {
        audioSource.PlayOneShot(audios[2]);
        yield return new WaitForSeconds(audios[2].length);

        notas[0].transform.localScale = grande;
        audioSource.PlayOneShot(notasSonidos[0]);
        // The extra 0.5 s leaves a gap after the note before the next step.
        yield return new WaitForSeconds(notasSonidos[0].length + 0.5f);
        notas[0].transform.localScale = escalaDo;

        yield return StartCoroutine(ExplicacionMi());
    }

    IEnumerator ExplicacionMi()
    {
        // ExplicacionMi, ExplicacionSol and ExplicacionSi follow one pattern: reveal a note with
        // efecto1 and wait that clip's length, play a clip, then enlarge and play the note.
        // Indexes 2, 4 and 6 are revealed, so at the end notes 0, 2, 4 and 6 are visible.
        audioSource.PlayOneShot(efecto1);
        notas[2].SetActive(true);
        yield return new WaitForSeconds(efecto1.length);

        audioSource.PlayOneShot(audios[3]);
        yield return new WaitForSeconds(audios[3].length);

        notas[2].transform.localScale = grande;
        audioSource.PlayOneShot(notasSonidos[2]);
        yield return new WaitForSeconds(notasSonidos[2].length + 0.5f);
        notas[2].transform.localScale = escalaOtros;

        yield return StartCoroutine(ExplicacionSol());
    }

    IEnumerator ExplicacionSol()
    {
        audioSource.PlayOneShot(efecto1);
        notas[4].SetActive(true);
        yield return new WaitForSeconds(efecto1.length);

        audioSource.PlayOneShot(audios[4]);
        yield return new WaitForSeconds(audios[4].length);

        notas[4].transform.localScale = grande;
        audioSource.PlayOneShot(notasSonidos[4]);
        yield return new WaitForSeconds(notasSonidos[4].length + 0.5f);
        notas[4].transform.localScale = escalaOtros;

        yield return StartCoroutine(ExplicacionSi());
    }

    IEnumerator ExplicacionSi()
    {
        audioSource.PlayOneShot(efecto1);
        notas[6].SetActive(true);
        yield return new WaitForSeconds(efecto1.length);

        audioSource.PlayOneShot(audios[5]);
        yield return new WaitForSeconds(audios[5].length);

        notas[6].transform.localScale = grande;
        audioSource.PlayOneShot(notasSonidos[6]);
        yield return new WaitForSeconds(notasSonidos[6].length + 0.5f);
        notas[6].transform.localScale = escalaOtros;

        yield return StartCoroutine(Final());
    }

    IEnumerator Final()
    {
        audioSource.PlayOneShot(audios[6]);
        yield return new WaitForSeconds(audios[6].length);
        // Loads the next scene once the closing clip ends.
        SceneManager.LoadScene("Isla2");
    }
}
