/*
 * Runs a timed, narrated tutorial and then loads the "Isla3" scene. Start hides every ejemplos,
 * figuras and tiempos entry and flecha, and lays the figures out in two rows of three. Update
 * slides this object from escondido to colocado with a repeating movement clip, and on arrival
 * starts Intro once. Each coroutine then yields on the next, so the explanations and Final run
 * strictly in order. Each single-figure step moves one lower-row figure to pos, shows two tiempos
 * and one ejemplo, then steps flecha across it in time with audios[7] and audios[8].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ITTutorial2 : MonoBehaviour
{
    float inicio;

    /// <summary>
    /// The slide covers sqrt(11² + 10²) ≈ 14.87 units, the distance Update divides by.
    /// </summary>
    Vector3 escondido = new Vector3(-11, -8, 0);
    Vector3 colocado = new Vector3(0, 2, 0);
    float vel = 8.0f; //Velocidad con la que se mueve el delfín.

    /// <summary>
    /// Spot where figuras 3, 4 and 5 are moved, one at a time, for their own explanation.
    /// </summary>
    Vector3 pos = new Vector3(-6, -1.5f, 0);

    public AudioClip[] audios = new AudioClip[9];
    public AudioClip delfin;
    public AudioClip efecto1, efecto2;
    public AudioSource audioSource;

    public GameObject[] ejemplos = new GameObject[3];
    public GameObject[] tiempos = new GameObject[4];
    public GameObject[] figuras = new GameObject[6];
    public GameObject flecha;

    /// <summary>
    /// Arrow x position, shared by the flecha loops of the three explanations.
    /// </summary>
    float x;

    /// <summary>
    /// Set on arrival so that Intro is started only once.
    /// </summary>
    bool martin;

    // Start is called before the first frame update
    void Start()
    {
        inicio = Time.time;

        transform.position = escondido;

        figuras[0].transform.position = new Vector3(-4, -1, 0);
        figuras[1].transform.position = new Vector3(0, -1, 0);
        figuras[2].transform.position = new Vector3(4, -1, 0);
        figuras[3].transform.position = new Vector3(-4, -3.5f, 0);
        figuras[4].transform.position = new Vector3(0, -3.5f, 0);
        figuras[5].transform.position = new Vector3(4, -3.5f, 0);

        // ejemplos[0] and ejemplos[2] share one spot; ejemplos[1] sits one unit to the right.
        ejemplos[0].transform.position = new Vector3(4, -1.5f, 0);
        ejemplos[1].transform.position = new Vector3(5, -1.5f, 0);
        ejemplos[2].transform.position = new Vector3(4, -1.5f, 0);

        for (int i = 0; i != 3; i++)
        {
            ejemplos[i].SetActive(false);

        }

        for (int i = 0; i != 6; i++)
        {
            figuras[i].SetActive(false);

        }

        for (int i = 0; i != 4; i++)
        {
            tiempos[i].SetActive(false);

        }

        flecha.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        // Fraction of the slide covered: elapsed seconds times 8 over 14.87, e.g. 1 s gives about
        // 0.54; Lerp clamps at 1, so arrival comes after about 1.86 s.
        float Desplazamiento = (Time.time - inicio) * vel / Vector3.Distance(escondido, colocado);
        Vector3 currentPos = Vector3.Lerp(escondido, colocado, Desplazamiento);
        if (transform.position != currentPos && !audioSource.isPlaying)
        {
            audioSource.clip = delfin;
            audioSource.Play();
        }
        transform.position = currentPos;
        // Lerp clamps t at 1 and Vector3 == compares approximately, so this becomes true once the
        // slide is done; the clip is then stopped before the narration starts.
        if (transform.position == colocado && !martin)
        {
            martin = true;
            audioSource.Stop();
            StartCoroutine(Intro());
        }

    }

    IEnumerator Intro()
    {
        // Waits for the full intro clip before the chain of explanations begins.
        audioSource.PlayOneShot(audios[0]);
        yield return new WaitForSeconds(audios[0].length);
        yield return StartCoroutine(ExplicacionSilencios());
    }

    IEnumerator ExplicacionSilencios()
    {
        audioSource.PlayOneShot(audios[1]);
        yield return new WaitForSeconds(2f);
        audioSource.PlayOneShot(efecto1);

        for (int i = 0; i != 3; i++)
        {
            figuras[i].SetActive(true);

        }

        yield return new WaitForSeconds(4f);

        yield return StartCoroutine(ExplicacionTipos());
    }

    IEnumerator ExplicacionTipos()
    {
        audioSource.PlayOneShot(audios[2]);
        yield return new WaitForSeconds(7f);
        audioSource.PlayOneShot(efecto1);
        figuras[3].SetActive(true);
        yield return new WaitForSeconds(1f);

        audioSource.PlayOneShot(efecto1);
        figuras[4].SetActive(true);
        yield return new WaitForSeconds(1f);

        audioSource.PlayOneShot(efecto1);
        figuras[5].SetActive(true);
        yield return new WaitForSeconds(2f);
        audioSource.PlayOneShot(efecto2);

        for (int i = 0; i != 6; i++)
        {
            figuras[i].SetActive(false);

        }

        yield return StartCoroutine(ExplicacionNegra());
    }

    IEnumerator ExplicacionNegra()
    {

        audioSource.PlayOneShot(audios[3]);
        yield return new WaitForSeconds(1f);

        audioSource.PlayOneShot(efecto1);
        // figuras[3] leaves its lower-row spot for pos and stays there after this step.
        figuras[3].transform.position = pos;
        figuras[3].SetActive(true);
        yield return new WaitForSeconds(1f);

        audioSource.PlayOneShot(efecto1);
        tiempos[1].SetActive(true);
        tiempos[3].SetActive(true);
        yield return new WaitForSeconds(5f);

        audioSource.PlayOneShot(efecto1);
        ejemplos[0].SetActive(true);
        yield return new WaitForSeconds(1.5f);
        // Two beats per pass: the arrow goes 2.3 to 3.5, then 4.5 to 5.6, one second each.
        // audios[7] and audios[8] play together on each first beat, and audios[7] plays alone on
        // the second.
        for(int i=0; i!=2; i++)
        {
            if(i==0)x=2.3f;
            
            if(i==1)x=4.5f;

            flecha.transform.position=new Vector3(x,-3f,0);
            flecha.SetActive(true);

            audioSource.PlayOneShot(audios[7]);
            audioSource.PlayOneShot(audios[8]);
            yield return new WaitForSeconds(1f);

            if(i==0)x=3.5f;
            if(i==1)x=5.6f;
            flecha.transform.position=new Vector3(x,-3f,0);
            audioSource.PlayOneShot(audios[7]);
            yield return new WaitForSeconds(1f);
        }

        audioSource.PlayOneShot(efecto2);
        figuras[3].SetActive(false);
        tiempos[1].SetActive(false);
        tiempos[3].SetActive(false);
        ejemplos[0].SetActive(false);
        flecha.SetActive(false);

        yield return StartCoroutine(ExplicacionCorchea());
    }

    IEnumerator ExplicacionCorchea()
    {

        audioSource.PlayOneShot(audios[4]);
        yield return new WaitForSeconds(1f);

        audioSource.PlayOneShot(efecto1);
        figuras[4].transform.position = pos;
        figuras[4].SetActive(true);
        yield return new WaitForSeconds(1f);

        audioSource.PlayOneShot(efecto1);
        tiempos[0].SetActive(true);
        tiempos[3].SetActive(true);
        yield return new WaitForSeconds(6f);

        audioSource.PlayOneShot(efecto1);
        ejemplos[1].SetActive(true);
        yield return new WaitForSeconds(1.5f);
        // Same pattern at half-second steps; here the arrow's second position in each pass plays
        // no sound, and an extra second follows the loop.
        for(int i=0; i!=2; i++)
        {
            if(i==0)x=3.3f;
            
            if(i==1)x=5.5f;

            flecha.transform.position=new Vector3(x,-3f,0);
            flecha.SetActive(true);

            audioSource.PlayOneShot(audios[7]);
            audioSource.PlayOneShot(audios[8]);
            yield return new WaitForSeconds(0.5f);

            if(i==0)x=4.6f;
            if(i==1)x=6.6f;
            flecha.transform.position=new Vector3(x,-3f,0);
            yield return new WaitForSeconds(0.5f);
        }
        yield return new WaitForSeconds(1f);


        audioSource.PlayOneShot(efecto2);
        figuras[4].SetActive(false);
        tiempos[0].SetActive(false);
        tiempos[3].SetActive(false);
        ejemplos[1].SetActive(false);
        flecha.SetActive(false);


        yield return StartCoroutine(ExplicacionBlanca());
    }

    IEnumerator ExplicacionBlanca()
    {

        audioSource.PlayOneShot(audios[5]);
        yield return new WaitForSeconds(1f);

        audioSource.PlayOneShot(efecto1);
        figuras[5].transform.position = pos;
        figuras[5].SetActive(true);
        yield return new WaitForSeconds(1f);

        audioSource.PlayOneShot(efecto1);
        tiempos[2].SetActive(true);
        tiempos[3].SetActive(true);
        yield return new WaitForSeconds(6f);

        audioSource.PlayOneShot(efecto1);
        ejemplos[2].SetActive(true);
        yield return new WaitForSeconds(1.5f);
        // x starts at 3.2 and grows by 1.3 per pass, so the arrow starts at 3.2 and then 4.5;
        // audios[8] sounds only on the first pass.
        x = 3.2f;
        for (int i = 0; i != 2; i++)
        {
            flecha.transform.position = new Vector3(x, -3f, 0);
            flecha.SetActive(true);

            audioSource.PlayOneShot(audios[7]);
            if(i==0)audioSource.PlayOneShot(audios[8]);
            yield return new WaitForSeconds(1f);

            audioSource.PlayOneShot(audios[7]);
            yield return new WaitForSeconds(1f);
            x+=1.3f;
        }

        audioSource.PlayOneShot(efecto2);
        figuras[5].SetActive(false);
        tiempos[2].SetActive(false);
        tiempos[3].SetActive(false);
        ejemplos[2].SetActive(false);
        flecha.SetActive(false);
        yield return StartCoroutine(Final());
    }

    IEnumerator Final()
    {
        audioSource.PlayOneShot(audios[6]);
        yield return new WaitForSeconds(audios[6].length);
        // Loads the next scene only after the closing clip has played in full.
        SceneManager.LoadScene("Isla3");
    }
}
