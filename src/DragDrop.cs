using UnityEngine;

/// <summary>
/// One instance sits on each draggable, and all share the same arrays. Index j pairs objeto[j] with
/// destino[j] and check[j]. Progress is kept in PlayerPrefs keys "objeto"+j, so every instance sees
/// the same state.
/// </summary>
public class DragDrop : MonoBehaviour
{
    private GameObject clickObj;
    private int colocados;

    public GameObject[] objeto;
    public GameObject[] destino;
    public GameObject[] check;
    public AudioSource audioSource;
    public AudioClip ok, error;
    public bool finNivel;
    public bool esNota;
    public ReproduceTexto reproduceTexto;


    // Start is called before the first frame update
    void Start()
    {
        // Wipes every PlayerPrefs key, not only the objetoN flags, so the level starts with
        // nothing placed.
        PlayerPrefs.DeleteAll();//Necesario porque si no se quedan guardados los tick

        //Quitar el tick hecho de todos los objetos
        Vector3 pos;
        for (int j = 0; j < check.Length; j++)
        {
            pos = check[j].transform.position;
            pos.z = -1;
            check[j].transform.position = pos;
            check[j].SetActive(false);
        }
    }

    void OnMouseDown()
    {
        foreach (GameObject obj in objeto)
        {
            //Obtener cuál de los objetos se ha clickado
            if (this.gameObject == obj)
            {
                // Only objects listed in objeto can be picked up.
                clickObj = this.gameObject;
                break;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

        colocados = 0;

        if (reproduceTexto.introTerminada)
        {
            if (Input.GetMouseButton(0) && clickObj != null)
            {
                Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Keeps the object's own z, so dragging does not move it to the camera depth.
                clickObj.transform.position = new Vector3(pos.x, pos.y, clickObj.transform.position.z);
                LimitesPantalla(clickObj);

            }

            if (Input.GetMouseButtonUp(0))
            {
                clickObj = null;
            }

        }

        // Returns at the first unplaced index, so finNivel is true only when every flag is 1. An
        // empty objeto leaves finNivel unchanged.
        for (int i = 0; i < objeto.Length; i++) 
        { 
            //Consigue el valor del objeto actual que has colocado (0 o 1)
            if (PlayerPrefs.GetInt("objeto" + i, 0) != 1)
            {
                finNivel = false;
                return;
            }
            colocados++;
            if (colocados == objeto.Length)
            {
                // Has colocado todos los objetos bien, fin de nivel
                finNivel = true;
            }
        }
    }

    void LimitesPantalla(GameObject obj)
    {
        Vector3 coor = Camera.main.WorldToViewportPoint(obj.transform.position);
        // Keeps the object inside 13% side and 10% top and bottom margins. With esNota the top
        // limit drops to 80%.
        coor.x = Mathf.Clamp(coor.x, 0.13f, 0.87f);
        coor.y = Mathf.Clamp(coor.y, 0.1f, 0.9f);
        if (esNota)
        {
            coor.y = Mathf.Clamp(coor.y, 0.1f, 0.8f);
        }
        obj.transform.position = Camera.main.ViewportToWorldPoint(coor);
    }

    void OnTriggerEnter2D(Collider2D other)
    {

        // Only this object's slot j counts. Touching destino[j] places it, touching another
        // draggable is ignored, and anything else plays the error sound.
        for (int j = 0; j < objeto.Length; j++)
        {
            if (this.gameObject == objeto[j])
            {
                if (other.gameObject == destino[j])
                {
                    audioSource.PlayOneShot(ok);

                    //Colocar primero el check del objeto encima
                    check[j].GetComponent<SpriteRenderer>().sortingOrder = 1;
                    check[j].SetActive(true);

                    //Guardar que ya has ido colocando la clave bien
                    PlayerPrefs.SetInt("objeto" + j, 1);
                    PlayerPrefs.Save();

                    //Desaparecer la collider para que no me de problemas.
                    this.gameObject.GetComponent<Collider2D>().enabled = false;


                }
                else if(!System.Array.Exists(objeto, otro => otro == other.gameObject))
                {
                    audioSource.PlayOneShot(error);
                }

            }
        }

    }
}
