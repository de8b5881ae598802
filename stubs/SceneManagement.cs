// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): scenes aren't files here,
// each is built in code by the builder that the host registers under its name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string active;

        public static void Register(string name, Action builder) => builders[name] = builder;

        public static Scene GetActiveScene() => new Scene { name = active };

        // Empties the scene and builds it again; keyword recognizers run on until they are disposed.
        public static void LoadScene(string name)
        {
            // The scene is built at once here; Unity loads it in the next frame.
            Engine.Clear();
            active = name;
            builders[name]();
        }
    }
}
