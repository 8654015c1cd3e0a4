// Stand-in for the Unity engine (not the engine itself): the part the host drives. The host's part
// (the example, the tests) loads a scene by making its objects, runs frames and gives this frame's
// input, as the engine and the player would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        private static List<Component> pendientes = new List<Component>();
        private static bool cargando;
        private static double reloj;

        /// <summary>Every line the engine printed (Debug.Log*, loaded levels, quit).</summary>
        public static List<string> log = new List<string>();
        /// <summary>What the GUI controls drew, pass after pass.</summary>
        public static List<string> guiDrawn { get { return GUI.drawn; } }
        /// <summary>The level the program asked to load; the host's part loads it.</summary>
        public static string levelRequested;

        /// <summary>A fresh start: no objects, no PlayerPrefs, no input, the clock at 0.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) Marcar(go);
            objects.Clear();
            pendientes.Clear();
            PlayerPrefs.DeleteAll();
            log.Clear();
            GUI.drawn.Clear();
            GUI.input.Clear();
            Input.Clear();
            reloj = 0;
            Time.time = Time.deltaTime = 0;
            AudioListener.volume = 1;
            Application.loadedLevelName = "";
            levelRequested = null;
        }

        /// <summary>Loads a scene as the engine would: the old scene's objects go (those kept by
        /// DontDestroyOnLoad stay), build makes the new ones, then each new component wakes.</summary>
        public static void LoadScene(string name, Action build)
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.persistent).ToArray())
                Destroy(go, true);
            Application.loadedLevelName = name;
            levelRequested = null;
            cargando = true;
            try { build(); }
            finally { cargando = false; }
            foreach (Component c in pendientes.ToArray())
                if (c.gameObject.activeInHierarchy) Despertar(c);
        }

        public static void KeyDown(KeyCode key) { Input.down.Add(key); }
        public static void KeyUp(KeyCode key) { Input.up.Add(key); }
        public static void MouseButtonUp(int button) { Input.mouseUp.Add(button); }
        /// <summary>Input for the GUI control with this text (or, without text, this kind:
        /// "TextField", "HorizontalSlider" ...) on this frame's GUI pass: true for a click, or the value.</summary>
        public static void GUIInput(string control, object value) { GUI.input[control] = value; }

        /// <summary>One frame: Start, Update, due Invokes, LateUpdate, FixedUpdate, OnGUI.</summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            reloj += deltaTime;
            Time.time = (float)reloj;
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour b in Vivos())
                if (!b.started && Corre(b)) { b.started = true; Call(b, "Start", null); }
            Fase("Update");
            foreach (MonoBehaviour b in Vivos())
                foreach (KeyValuePair<string, float> i in b.invokes.ToArray())
                    if (i.Value <= Time.time + 1e-4f && !b.destroyed && b.invokes.Remove(i)) Call(b, i.Key, null);
            Fase("LateUpdate");
            Fase("FixedUpdate");
            GUI.tooltip = "";
            Fase("OnGUI");
            Input.Clear();
            GUI.input.Clear();
        }

        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += deltaTime) Frame(deltaTime);
        }

        internal static void Print(string line)
        {
            Console.WriteLine(line);
            log.Add(line);
        }

        private static MonoBehaviour[] Vivos()
        {
            return objects.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().ToArray();
        }

        private static bool Corre(MonoBehaviour b)
        {
            return !b.destroyed && b.awakened && b.enabled && b.gameObject.activeInHierarchy;
        }

        private static void Fase(string message)
        {
            foreach (MonoBehaviour b in Vivos())
                if (b.started && Corre(b)) Call(b, message, null);
        }

        internal static void Added(Component c)
        {
            if (cargando || !c.gameObject.activeInHierarchy) pendientes.Add(c);
            else Despertar(c);
        }

        private static void Despertar(Component c)
        {
            pendientes.Remove(c);
            Behaviour b = c as Behaviour;
            if (b == null || b.awakened) return;
            b.awakened = true;
            Call(b, "Awake", null);
            if (b.enabled && !b.destroyed) Call(b, "OnEnable", null);
        }

        internal static void Activation(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (active && pendientes.Contains(c)) Despertar(c);
                else if (b != null && b.awakened && b.enabled) Call(b, active ? "OnEnable" : "OnDisable", null);
            }
            foreach (Transform hijo in go.transform.children.ToArray())
                if (hijo.gameObject.activeSelf) Activation(hijo.gameObject, active);
        }

        internal static void Destroy(Object obj, bool callbacks)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                Behaviour b = c as Behaviour;
                if (callbacks && b != null && b.awakened && b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable", null);
                if (callbacks && b != null && b.awakened) Call(b, "OnDestroy", null);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            foreach (Transform hijo in go.transform.children.ToArray()) Destroy(hijo.gameObject, callbacks);
            foreach (Component c in go.components.ToArray()) if (!(c is Transform)) Destroy(c, callbacks);
            go.transform.parent = null;
            Marcar(go);
            objects.Remove(go);
        }

        private static void Marcar(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }

        internal static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        }

        /// <summary>Calls the named method, declared by the component's class or a base class of the
        /// program, with the value when it takes one; false when there is none.</summary>
        internal static bool Call(Component c, string name, object value)
        {
            for (Type t = c.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                    .OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
                if (m == null) continue;
                try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value }); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                return true;
            }
            return false;
        }
    }
}
