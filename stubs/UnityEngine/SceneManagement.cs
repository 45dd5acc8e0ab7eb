// Stand-in for Unity: scene loading. Scenes are not written: the host builds what a new scene holds.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        /// <summary>Prints the name, makes it the active scene and drops every object that exists now.</summary>
        public static void LoadScene(string sceneName)
        {
            System.Console.WriteLine("Scene " + sceneName);
            active = new Scene { name = sceneName };
            Engine.DropAll();
        }

        public static Scene GetActiveScene() => active;
    }
}
