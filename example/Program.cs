// The start: does the host's part, under the Unity stand-in, for the game's first path. It goes from the
// main menu to the first level of island 1, builds that level as its scene would hold it, and plays it.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);
GameObject Box(string name, float x, float y)
{
    var obj = new GameObject(name);
    obj.transform.position = new Vector3(x, y, 0);
    obj.AddComponent<BoxCollider2D>();
    return obj;
}
void Drag(float x, float y, float toX, float toY)
{
    Engine.Mouse(x, y, true);
    Engine.Run(0.1f);
    Engine.Mouse(toX, toY, true);
    Engine.Run(0.1f);
    Engine.Mouse(toX, toY, false);
    Engine.Run(0.5f);
}

// The menu buttons.
SceneManager.LoadScene("MenuPrincipal");
var menu = new GameObject("Menu").AddComponent<ManejoEscenas>();
menu.elegirIsla();
menu.mapaIsla(1);
menu.abreNivel(1);

// IENivel1: two draggables on the left, their destinations and checks on the right.
var nivel = new GameObject("Nivel");
var audioSource = nivel.AddComponent<AudioSource>();
var texto = nivel.AddComponent<ReproduceTexto>();
(texto.audioSource, texto.idIsla, texto.manejoEscenas) = (audioSource, 1, nivel.AddComponent<ManejoEscenas>());
(texto.instrucciones, texto.repetir, texto.despedida) = (Clip("instrucciones", 4), Clip("repetir", 2), Clip("despedida", 3));

GameObject[] objeto = { Box("clave", -5, 2), Box("nota", -5, -1) };
GameObject[] destino = { Box("pentagrama", 5, 2), Box("linea", 5, -1) };
GameObject[] check = { new GameObject("check0"), new GameObject("check1") };
AudioClip ok = Clip("ok", 1), error = Clip("error", 1);
foreach (GameObject obj in objeto)
{
    var drag = obj.AddComponent<DragDrop>();
    (drag.objeto, drag.destino, drag.check) = (objeto, destino, check);
    (drag.audioSource, drag.ok, drag.error, drag.reproduceTexto) = (audioSource, ok, error, texto);
    texto.DragDrop = drag;
}
foreach (GameObject obj in check)
    obj.AddComponent<SpriteRenderer>();

var repite = new GameObject("BotonRepetir");
var repiteInstrucciones = repite.AddComponent<RepiteInstrucciones>();
repiteInstrucciones.botonRepetir = repite.AddComponent<Button>();
(repiteInstrucciones.audioSource, repiteInstrucciones.instrucciones, repiteInstrucciones.reproduceTexto) = (repite.AddComponent<AudioSource>(), texto.instrucciones, texto);

var sonido = Box("campana", 0, -4).AddComponent<ReproduceSonido>();
(sonido.audioSource, sonido.sonido, sonido.reproduceTexto) = (audioSource, Clip("campana", 1), texto);

// The child waits out the intro, replays it, hears the bell, then places the pieces.
Engine.Run(6.5f);
repiteInstrucciones.botonRepetir.onClick.Invoke();
Engine.Run(4.5f);
Engine.Mouse(0, -4, true);
Engine.Run(0.1f);
Engine.Mouse(0, -4, false);
Engine.Run(1.5f);
Drag(-5, 2, 5, -1);
Drag(5, -1, 5, 2);
Drag(-5, -1, 5, -1);
Engine.Run(4);

menu.fin();
