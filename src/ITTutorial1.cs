/*
 * Slides this object diagonally into place while looping one clip. It then runs a chain of
 * coroutines that play clips, reveal and hide groups of figure, time and example objects, and step
 * an arrow across each example while playing clips at set intervals, before loading the "Isla3"
 * scene. Update drives the entrance and starts EmpiezaTutorial once. Each coroutine waits on its
 * successor through yield return StartCoroutine, so the steps never overlap. The fields i and x
 * are loop state shared across coroutines and reset at the start of each loop. pos is the common
 * spot to which figuras[0], figuras[1] and figuras[3] are moved in turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ITTutorial1 : MonoBehaviour
{
    /// <summary>
    /// The path from (-11, -8) to (4, 2) is about 18.03 units, so at vel 10 the slide takes about
    /// 1.8 s.
    /// </summary>
    private Vector3 escondido = new Vector3(-11, -8, 0);
    private Vector3 colocado = new Vector3(4, 2f, 0);

    private float inicio;
    private float x;

    float vel = 10f;

    /// <summary>
    /// Shared display spot for the figure shown in each stage.
    /// </summary>
    Vector3 pos = new Vector3(-6, -1.5f, 0);

    /// <summary>
    /// Set once the entrance ends, so the chain starts only once.
    /// </summary>
    bool martin;

    /// <summary>
    /// Ten clips: indexes 0 to 6 and 9 open successive steps, while 7 and 8 are played, together or
    /// alone, at each arrow stop.
    /// </summary>
    public AudioClip[] audios = new AudioClip[10];

    public AudioSource audioSource;
    public AudioClip delfin;
    public AudioClip efecto1;
    public AudioClip efecto2;

    public GameObject flecha;
    /// <summary>
    /// Three examples, positioned in Start and shown one per stage.
    /// </summary>
    public GameObject[] ejemplos = new GameObject[3];
    /// <summary>
    /// Six time objects: index 3 appears in every stage, and each of the others in a single stage.
    /// </summary>
    public GameObject[] tiempos = new GameObject[6];
    public GameObject[] figuras = new GameObject[4];

    int i;

    void Start()
    {
        inicio = Time.time;
        transform.position = escondido;

        // Figures 0, 1 and 3 get a row at x = -4, 0 and 4; figuras[2] is not placed and keeps its
        // scene position.
        figuras[0].transform.position = new Vector3(-4, -1.5f, 0);
        figuras[0].SetActive(false);
        figuras[1].transform.position = new Vector3(0, -1.5f, 0);
        figuras[1].SetActive(false);
        figuras[2].SetActive(false);
        figuras[3].transform.position = new Vector3(4, -1.5f, 0);
        figuras[3].SetActive(false);

        for (i = 0; i != 6; i++)
        {
            tiempos[i].SetActive(false);
        }

        ejemplos[0].transform.position = new Vector3(3.75f, -1.5f, 0);
        ejemplos[1].transform.position = new Vector3(4.5f, -1.5f, 0);
        ejemplos[2].transform.position = new Vector3(3.75f, -1.5f, 0);

        for (i = 0; i != 3; i++)
        {
            ejemplos[i].SetActive(false);
        }

        flecha.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Fraction of the path, clamped by Lerp to 1, so the object lands exactly on colocado
        // after about 1.8 s.
        float Desplazamiento = (Time.time - inicio) * vel / Vector3.Distance(escondido, colocado);
        Vector3 currentPos = Vector3.Lerp(escondido, colocado, Desplazamiento);

        if (transform.position != currentPos)
        {
            // Restarts the entrance clip whenever it ends during the slide.
            if (!audioSource.isPlaying)
            {
                audioSource.clip = delfin;
                audioSource.Play();
            }
        }

        transform.position = currentPos;

        // The flag keeps the chain from restarting while the object is at rest; Stop cuts the
        // entrance clip first.
        if (transform.position == colocado && !martin)
        {
            martin = true;
            audioSource.Stop();
            StartCoroutine(EmpiezaTutorial());
        }
    }

    IEnumerator EmpiezaTutorial()
    {
        audioSource.PlayOneShot(audios[0]);
        yield return new WaitForSeconds(audios[0].length);
        yield return StartCoroutine(ExplicacionPulso());
    }

    IEnumerator ExplicacionPulso()
    {
        audioSource.PlayOneShot(audios[1]);
        yield return new WaitForSeconds(audios[1].length);

        // Two clips back to back, each waited out for its full length.
        audioSource.PlayOneShot(audios[2]);
        yield return new WaitForSeconds(audios[2].length);

        yield return StartCoroutine(ExplicacionFiguras());
    }

    IEnumerator ExplicacionFiguras()
    {
        audioSource.PlayOneShot(audios[3]);

        // A fixed 8 s pause lets audios[3] run before the three figures pop in 0.75 s apart.
        yield return new WaitForSeconds(8);
        audioSource.PlayOneShot(efecto1);
        figuras[0].SetActive(true);
        yield return new WaitForSeconds(0.75f);
        audioSource.PlayOneShot(efecto1);
        figuras[1].SetActive(true);
        yield return new WaitForSeconds(0.75f);
        audioSource.PlayOneShot(efecto1);
        figuras[3].SetActive(true);
        yield return new WaitForSeconds(2);

        audioSource.PlayOneShot(efecto2);
        figuras[0].SetActive(false);
        figuras[1].SetActive(false);
        figuras[3].SetActive(false);

        yield return StartCoroutine(ExplicacionNegra());
    }

    IEnumerator ExplicacionNegra()
    {
        audioSource.PlayOneShot(audios[4]);
        yield return new WaitForSeconds(2);

        audioSource.PlayOneShot(efecto1);
        tiempos[1].SetActive(true);
        yield return new WaitForSeconds(1);
        audioSource.PlayOneShot(efecto1);
        // Moves the figure from its row spot to pos.
        figuras[0].transform.position = pos;
        figuras[0].SetActive(true);
        tiempos[3].SetActive(true);
        yield return new WaitForSeconds(2);
        audioSource.PlayOneShot(efecto1);
        ejemplos[0].SetActive(true);
        yield return new WaitForSeconds(1.5f);

        // Four arrow stops at x = 2, 3.15, 4.3 and 5.45. Each stop lasts one audios[8] length,
        // with clips 7 and 8 started together.
        i = 0;
        x = 2;
        while (i != 4)
        {
            flecha.transform.position = new Vector3(x, -3, 0);
            flecha.SetActive(true);
            audioSource.PlayOneShot(audios[7]);
            audioSource.PlayOneShot(audios[8]);

            yield return new WaitForSeconds(audios[8].length);
            i++;
            x += 1.15f;
        }
        yield return new WaitForSeconds(1);
        audioSource.PlayOneShot(efecto2);

        figuras[0].SetActive(false);
        tiempos[3].SetActive(false);
        tiempos[1].SetActive(false);
        ejemplos[0].SetActive(false);
        flecha.SetActive(false);

        yield return StartCoroutine(ExplicacionCorchea());
    }
    IEnumerator ExplicacionCorchea()
    {
        audioSource.PlayOneShot(audios[5]);
        yield return new WaitForSeconds(2);

        audioSource.PlayOneShot(efecto1);
        tiempos[0].SetActive(true);
        yield return new WaitForSeconds(1);
        audioSource.PlayOneShot(efecto1);
        // figuras[1] takes over pos; figuras[0] was hidden at the end of the previous stage.
        figuras[1].transform.position = pos;
        figuras[1].SetActive(true);
        tiempos[3].SetActive(true);
        yield return new WaitForSeconds(5);
        audioSource.PlayOneShot(efecto1);
        // figuras[2] and tiempos 4 and 5 show for 3 s, then all three are hidden again.
        figuras[2].SetActive(true);
        tiempos[4].SetActive(true);
        tiempos[5].SetActive(true);
        yield return new WaitForSeconds(3);
        figuras[2].SetActive(false);
        tiempos[4].SetActive(false);
        tiempos[5].SetActive(false);
        audioSource.PlayOneShot(efecto1);
        ejemplos[1].SetActive(true);
        yield return new WaitForSeconds(1.5f);
        // Four arrow stops 0.5 s apart: clips 7 and 8 play at the first and third stops, and clip
        // 8 alone at the second and fourth.
        flecha.transform.position = new Vector3(3.3f, -3, 0);
        flecha.SetActive(true);
        audioSource.PlayOneShot(audios[7]);
        audioSource.PlayOneShot(audios[8]);
        yield return new WaitForSeconds(0.5f);
        flecha.transform.position = new Vector3(4, -3, 0);
        audioSource.PlayOneShot(audios[8]);
        yield return new WaitForSeconds(0.5f);
        flecha.transform.position = new Vector3(5, -3, 0);
        audioSource.PlayOneShot(audios[7]);
        audioSource.PlayOneShot(audios[8]);
        yield return new WaitForSeconds(0.5f);
        flecha.transform.position = new Vector3(5.7f, -3, 0);
        audioSource.PlayOneShot(audios[8]);

        // Lets the last clip 8 finish, then pauses 1 s before clearing the stage.
        yield return new WaitForSeconds(audios[8].length);
        yield return new WaitForSeconds(1);
        audioSource.PlayOneShot(efecto2);

        figuras[1].SetActive(false);
        figuras[2].SetActive(false);
        tiempos[0].SetActive(false);
        tiempos[3].SetActive(false);
        ejemplos[1].SetActive(false);
        flecha.SetActive(false);

        yield return StartCoroutine(ExplicacionBlanca());
    }
    IEnumerator ExplicacionBlanca()
    {
        audioSource.PlayOneShot(audios[6]);
        yield return new WaitForSeconds(2);

        audioSource.PlayOneShot(efecto1);
        tiempos[2].SetActive(true);
        yield return new WaitForSeconds(1);
        audioSource.PlayOneShot(efecto1);
        // figuras[3] now takes pos; figuras[1] was hidden at the end of the previous stage.
        figuras[3].transform.position = pos;
        figuras[3].SetActive(true);
        tiempos[3].SetActive(true);
        yield return new WaitForSeconds(5);
        audioSource.PlayOneShot(efecto1);
        ejemplos[2].SetActive(true);
        yield return new WaitForSeconds(1.5f);

        // Two arrow stops at x = 3.2 and 4.2, each 2 s long: clips 7 and 8 play together at the
        // start, and clip 7 again after 1 s.
        i = 0;
        x = 3.2f;
        while (i != 2)
        {
            flecha.transform.position = new Vector3(x, -3, 0);
            flecha.SetActive(true);
            audioSource.PlayOneShot(audios[7]);
            audioSource.PlayOneShot(audios[8]);
            yield return new WaitForSeconds(1);
            audioSource.PlayOneShot(audios[7]);
            yield return new WaitForSeconds(1);
            i ++;
            x++;
        }
        yield return new WaitForSeconds(1);
        audioSource.PlayOneShot(efecto2);
        figuras[3].SetActive(false);
        tiempos[3].SetActive(false);
        tiempos[2].SetActive(false);
        ejemplos[2].SetActive(false);
        flecha.SetActive(false);

        yield return StartCoroutine(Final());
    }
    IEnumerator Final()
    {
        audioSource.PlayOneShot(audios[9]);
        yield return new WaitForSeconds(audios[9].length);
        // Loads the next scene once the last clip ends.
        SceneManager.LoadScene("Isla3");

    }
}
