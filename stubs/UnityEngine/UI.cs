// Stand-in for the Unity engine's UI (Text, Image, Button), its events (UnityEvent, UnityAction)
// and its scene manager. Nothing is drawn; a touch on a button is the host's to give.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();

        /// <summary>
        /// Host side: a touch on the button, which does nothing while it is inactive or not interactable.
        /// </summary>
        public void Touch()
        {
            if (live && interactable)
                Player.Guard(onClick.Invoke);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
                call();
        }

        // Listeners on the copied hierarchy's own components follow them to the copy; others stay behind.
        internal UnityEvent Rebind(IDictionary<Object, Object> map)
        {
            UnityEvent copy = new UnityEvent();
            Object target;
            foreach (UnityAction call in calls)
                if (call.Target is Object && map.TryGetValue((Object)call.Target, out target))
                    copy.calls.Add((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method));
            return copy;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>
        /// Host side: the code that builds a scene, as the engine would load it from its file.
        /// </summary>
        public static void AddScene(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        /// <summary>
        /// Destroys every object, then builds the scene anew and wakes it as one whole.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject root in Player.roots.ToArray())
                Object.Destroy(root);
            Player.loading = true;
            try
            {
                scenes[sceneName]();
            }
            finally
            {
                Player.loading = false;
            }
            foreach (GameObject root in Player.roots.ToArray())
                Player.Refresh(root);
        }
    }
}
