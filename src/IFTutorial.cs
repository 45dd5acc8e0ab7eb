/*
 * Runs a timed, narrated tutorial scene and then loads the "Isla4" scene. Start hides monos[1],
 * monos[2] and all six objetos and starts Intro. Meanwhile Update slides monos[0] down, with a
 * movement clip repeating as it goes. Intro and each Explicacion step end by yielding on the next
 * coroutine, so the steps run strictly in order through to Final. Each step shows entries of
 * objetos at the left, centre or right slot with efecto1 and hides them with efecto2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IFTutorial : MonoBehaviour
{
    float inicio;

    /// <summary>
    /// Start and end of the monos[0] slide; they are 7 units apart, and Update divides by that
    /// distance.
    /// </summary>
    Vector3 mono0Esc = new Vector3(0, 9, 0);
    Vector3 mono0Col = new Vector3(0, 2, 0);
    float vel = 6.0f; //Velocidad con la que se mueve el mono.

    public AudioClip[] audios = new AudioClip[9];
    public AudioClip mono;
    public AudioClip efecto1, efecto2;
    public AudioSource audioSource;
    public GameObject[] monos = new GameObject[3];
    public GameObject[] objetos = new GameObject[6];
    Vector3 izq = new Vector3(-4.5f, -2, 0);
    Vector3 centro = new Vector3(0, -2, 0);
    Vector3 der = new Vector3(4.5f, -2, 0);

    bool pin = false;

    // Start is called before the first frame update
    void Start()
    {
        inicio = Time.time;

        monos[0].transform.position = mono0Esc;

        monos[1].transform.position = new Vector3(-4.5f, 2, 0);
        monos[2].transform.position = new Vector3(4.5f, 2, 0);

        // Only monos[1] and monos[2] are hidden; monos[0] stays visible for its slide.
        for (int i = 1; i != 3; i++)
        {
            monos[i].SetActive(false);
        }

        for (int i = 0; i != 6; i++)
        {
            objetos[i].SetActive(false);
        }

        StartCoroutine(Intro());
    }

    // Update is called once per frame
    void Update()
    {
        // Fraction of the slide covered: elapsed seconds times 6 over the 7-unit distance, e.g.
        // 0.7 s gives 0.6; Lerp clamps at 1, so monos[0] reaches mono0Col after about 1.17 s and
        // stays there.
        float Desplazamiento = (Time.time - inicio) * vel / Vector3.Distance(mono0Esc, mono0Col);
        Vector3 currentPos = Vector3.Lerp(mono0Esc, mono0Col, Desplazamiento);
        // Restarts the movement clip whenever it has stopped while the position is still changing,
        // so it repeats until the slide ends.
        if (monos[0].transform.position != currentPos && !audioSource.isPlaying)
        {
            audioSource.clip = mono;
            audioSource.Play();
        }
        monos[0].transform.position = currentPos;
        if (monos[0].transform.position == mono0Col && !monos[0])
        {
            pin = true;
            audioSource.Stop();
            StartCoroutine(Intro());
        }
    }

    /// <summary>
    /// Waits one length of the movement clip, plays audios[0], and 3 s later shows monos[1] and
    /// monos[2] for 7 s.
    /// </summary>
    IEnumerator Intro()
    {
        yield return new WaitForSeconds(mono.length);
        audioSource.PlayOneShot(audios[0]);
        yield return new WaitForSeconds(3f);
        audioSource.PlayOneShot(efecto1);
        for(int i=1; i!=3; i++)
        {
            monos[i].SetActive(true);
        }
        yield return new WaitForSeconds(7f);
        audioSource.PlayOneShot(efecto2);
        for(int i=1; i!=3; i++)
        {
            monos[i].SetActive(false);
        }
        // Yielding on the nested coroutine keeps this one alive until the rest of the chain has
        // finished.
        yield return StartCoroutine(ExplicacionFamilias());

    }

    IEnumerator ExplicacionFamilias()
    {
        audioSource.PlayOneShot(audios[1]);
        yield return new WaitForSeconds(3f);
        audioSource.PlayOneShot(efecto1);
        // objetos 0 to 2 appear half a second apart at left, centre and right, then all three hide
        // 2 s later.
        objetos[0].transform.position = izq;
        objetos[0].SetActive(true);
        yield return new WaitForSeconds(0.5f);

        audioSource.PlayOneShot(efecto1);
        objetos[1].transform.position = centro;
        objetos[1].SetActive(true);
        yield return new WaitForSeconds(0.5f);

        audioSource.PlayOneShot(efecto1);
        objetos[2].transform.position = der;
        objetos[2].SetActive(true);
        yield return new WaitForSeconds(2f);

        audioSource.PlayOneShot(efecto2);
        objetos[0].SetActive(false);
        objetos[1].SetActive(false);
        objetos[2].SetActive(false);

        yield return StartCoroutine(ExplicacionViento());
    }

    IEnumerator ExplicacionViento()
    {
        audioSource.PlayOneShot(audios[2]);
        yield return new WaitForSeconds(1f);
        audioSource.PlayOneShot(efecto1);
        // objetos[0] reappears where ExplicacionFamilias left it, at the left slot; objetos[3]
        // then joins it on the right until audios[3] ends.
        objetos[0].SetActive(true);
        yield return new WaitForSeconds(4);
        objetos[3].transform.position = der;
        audioSource.PlayOneShot(efecto1);
        objetos[3].SetActive(true);
        yield return new WaitForSeconds(1f);

        audioSource.PlayOneShot(audios[3]);
        yield return new WaitForSeconds(audios[3].length);

        audioSource.PlayOneShot(efecto2);
        objetos[0].SetActive(false);
        objetos[3].SetActive(false);

        yield return StartCoroutine(ExplicacionCuerda());
    }

    IEnumerator ExplicacionCuerda()
    {
        audioSource.PlayOneShot(audios[4]);
        yield return new WaitForSeconds(1f);
        // objetos[1] moves from the centre to the left slot so that objetos[4] can appear beside
        // it on the right.
        objetos[1].transform.position = izq;
        audioSource.PlayOneShot(efecto1);
        objetos[1].SetActive(true);
        yield return new WaitForSeconds(4.5f);
        objetos[4].transform.position = der;
        audioSource.PlayOneShot(efecto1);
        objetos[4].SetActive(true);
        yield return new WaitForSeconds(1.5f);

        audioSource.PlayOneShot(audios[5]);
        yield return new WaitForSeconds(audios[5].length);

        audioSource.PlayOneShot(efecto2);
        objetos[1].SetActive(false);
        objetos[4].SetActive(false);

        yield return StartCoroutine(ExplicacionPercusion());


    }

    IEnumerator ExplicacionPercusion()
    {
        audioSource.PlayOneShot(audios[6]);
        yield return new WaitForSeconds(2f);
        objetos[2].transform.position = izq;
        audioSource.PlayOneShot(efecto1);
        objetos[2].SetActive(true);
        yield return new WaitForSeconds(3f);
        objetos[5].transform.position = der;
        audioSource.PlayOneShot(efecto1);
        objetos[5].SetActive(true);
        yield return new WaitForSeconds(1f);

        audioSource.PlayOneShot(audios[7]);
        // The extra second keeps both objects on screen briefly after audios[7] ends.
        yield return new WaitForSeconds(audios[7].length + 1f);

        audioSource.PlayOneShot(efecto2);
        objetos[2].SetActive(false);
        objetos[5].SetActive(false);

        yield return StartCoroutine(Final());
    }

    IEnumerator Final()
    {
        audioSource.PlayOneShot(efecto1);
        for (int i = 1; i != 3; i++)
        {
            monos[i].SetActive(true);
        }

        audioSource.PlayOneShot(audios[8]);
        yield return new WaitForSeconds(audios[8].length);
        // Loads the next scene by name only after audios[8] has played in full.
        SceneManager.LoadScene("Isla4");
    }

}
