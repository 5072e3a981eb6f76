// The engine stand-in's host surface (not engine API): what the engine's host program does, done by
// the example or a test. Step frames, lay out a scene when the game loads it, set input and screen,
// register prefabs built in code, send collision messages, and read back what the game showed.
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    public static class EngineHost
    {
        // Called with the scene's name when the game loads a scene; it lays out the scene's objects.
        // Awake and OnEnable run once the layout is done, after its fields are set.
        public static Action<string> SceneLoader { set => Runtime.sceneLoader = value; }

        public static void LoadScene(string name) => Runtime.LoadScene(name);

        public static void Build(Action layout)
        {
            Runtime.BeginLayout();
            try { layout(); }
            finally { Runtime.EndLayout(); }
        }

        public static void Step(float seconds = 0.02f) => Runtime.Step(seconds);

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += 0.02f) Step();
        }

        // Steps frames at the pace of real time until the condition holds, so that background
        // requests take as long in game time as they do for a player.
        public static bool RunUntil(Func<bool> condition, float realSeconds = 10f)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(realSeconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end) return false;
                Thread.Sleep(20);
                Step();
            }
            return true;
        }

        // ---- input and screen ----
        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void MoveMouse(Vector2 position) => Input.mouse = position;
        public static void Press(Vector2 position) { Input.mouse = position; Input.pendingButtons[0] = true; }
        public static void Release() => Input.pendingButtons[0] = false;

        // A press this frame and a release the next.
        public static void Click(Vector2 position)
        {
            Press(position);
            Step();
            Release();
            Step();
        }

        public static void HoldKey(KeyCode key, bool held) { if (held) Input.pendingKeys.Add(key); else Input.pendingKeys.Remove(key); }
        public static void SetTouches(params Touch[] touches) => Input.touches = touches;
        public static void SetAcceleration(Vector3 acceleration) => Input.acceleration = acceleration;
        public static void SetAxis(string name, float value) => Input.axes[name] = value;

        // ---- assets ----
        public static void Register(string path, Object asset) => Resources.registered[path] = asset;

        // A prefab: an object outside the scene that only Resources.Load and Instantiate reach.
        public static GameObject Prefab(string path, Action<GameObject> build)
        {
            var root = new GameObject(path.Substring(path.LastIndexOf('/') + 1)) { isAssetRoot = true };
            Build(() => build(root));
            Register(path, root);
            return root;
        }

        public static Material NewMaterial(string name) => new Material(name);

        // ---- physics messages ----
        public static void Collide(GameObject target, Collider other, string message) =>
            target.SendMessage(message, new Collision(other));

        // ---- what the game did ----
        public static IReadOnlyList<Exception> Errors => Runtime.errors;
        public static IReadOnlyList<string> Log => Debug.lines;
        public static IReadOnlyList<string> GuiTexts => GUI.shown;
        public static IReadOnlyList<string> OpenedURLs => Application.openedURLs;

        // ---- saved preferences ----
        public static string PlayerPrefsPath { set { PlayerPrefs.path = value; PlayerPrefs.Forget(); } }

        public static void Reset()
        {
            Runtime.Reset();
            Input.Reset();
            Time.time = Time.deltaTime = Time.fixedAccumulator = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            SetScreen(1280, 720);
            Application.loadedLevelName = string.Empty;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.openedURLs.Clear();
            Debug.lines.Clear();
            GUI.shown.Clear();
            GUI.skin = null;
            PlayerPrefsPath = null;
            Resources.registered.Clear();
            RenderSettings.skybox = null;
            AudioListener.volume = 1;
        }
    }
}
