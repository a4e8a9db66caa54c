// A stand-in for the Unity engine: only what the scripts and example/ call. Sounds and triggers print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() =>
            SceneManager.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        private readonly GameObject _parent;
        private bool _active = true;

        // a new object joins the current scene, as a UI object
        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            _parent = parent;
            SceneManager.objects.Add(this);
            // Every object gets a RectTransform here, whereas Unity gives a new GameObject a plain
            // Transform.
            AddComponent<RectTransform>();
        }

        public bool activeInHierarchy => _active && (_parent == null || _parent.activeInHierarchy);

        public void SetActive(bool value) => _active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => GetComponent<Transform>();

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        private readonly List<(IEnumerator routine, float due)> _routines = new();
        internal bool started;

        // runs the routine on to its next yield
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                _routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        internal void RunCoroutines()
        {
            var due = _routines.Where(r => r.due <= Time.time).ToList();
            _routines.RemoveAll(due.Contains);
            due.ForEach(r => StartCoroutine(r.routine));
        }

        // Start and Update, called by name as Unity does
        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(this, null);
    }

    public record WaitForSeconds(float seconds);

    public class Transform : Component
    {
        public Vector3 position;
    }

    // the position on the one plain canvas
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Rect rect => new Rect(sizeDelta.x);

        /// <summary>
        /// Here the anchored position is the transform's own position; in Unity it is measured from
        /// the anchors and differs from the world position.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get => new Vector2(position.x, position.y);
            set => position = value;
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool blocksRaycasts = true;
    }

    public class Animator : Component
    {
        public void SetTrigger(string name) => Console.WriteLine(gameObject.name + " trigger: " + name);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound: " + clip.name);
    }

    public record struct Vector2(float x, float y)
    {
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => default;
    }

    public record struct Rect(float width);

    public record struct Color(float r, float g, float b)
    {
        public static Color red => new Color(1, 0, 0);
    }

    public static class Time
    {
        internal static float time;

        public static float deltaTime { get; private set; }

        // Start for the new behaviours, then Update, then the coroutines that are due
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            var behaviours = SceneManager.objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            behaviours.ForEach(b => b.Send("Update"));
            behaviours.ForEach(b => b.RunCoroutines());
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public GameObject pointerDrag;
        public bool dragging;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler
    {
        void OnDrop(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // the build settings: what builds each scene's objects
        public static readonly Dictionary<int, Action> scenes = new();
        public static readonly List<GameObject> objects = new();

        public static void LoadScene(int sceneBuildIndex)
        {
            if (!scenes.TryGetValue(sceneBuildIndex, out var build))
            {
                Debug.Log("Scene " + sceneBuildIndex + " is not in the build");
                return;
            }
            // The old objects are dropped and the new scene is built at once, while Unity's
            // LoadScene only completes at the next frame.
            objects.Clear();
            build();
        }
    }
}
