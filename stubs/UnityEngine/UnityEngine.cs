// Stand-in for the Unity engine (namespace UnityEngine): a plain replacement, not a rebuilt engine.
// It holds only the members that the game's scripts call, keeps Unity's rules for objects, messages
// and frames, and leaves out rendering, sound output and physics beyond box colliders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        private bool m_isDestroyed = false;

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object _a, Object _b)
        {
            if (IsNull(_a) || IsNull(_b))
                return IsNull(_a) && IsNull(_b);
            return ReferenceEquals(_a, _b);
        }

        public static bool operator !=(Object _a, Object _b) { return !(_a == _b); }
        public override bool Equals(object _other) { return this == _other as Object; }
        public override int GetHashCode() { return base.GetHashCode(); }

        private static bool IsNull(Object _obj) { return ReferenceEquals(_obj, null) || _obj.m_isDestroyed; }

        /// <summary>
        /// The object is marked destroyed at once, whereas Unity waits until the end of the current
        /// frame.
        /// </summary>
        public static void Destroy(Object _obj)
        {
            if (null != _obj)
                _obj.OnDestroyed();
        }

        internal virtual void OnDestroyed() { m_isDestroyed = true; }

        // A blank copy of the original under parent.
        public static GameObject Instantiate(GameObject _original, Transform _parent)
        {
            GameObject _copy = new GameObject(_original.name + "(Clone)");
            _copy.transform.parent = _parent;
            return _copy;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> s_all = new List<GameObject>();
        private readonly List<Component> m_components = new List<Component>();
        private bool m_isActive = true;
        public Transform transform;
        public int layer;

        private GameObject() { }    // an asset from Resources, outside the scene

        public GameObject(string _name)
        {
            name = _name;
            transform = new Transform { name = _name, gameObject = this };
            m_components.Add(transform);
            s_all.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_isActive; } }
        public bool activeInHierarchy
        {
            get { return m_isActive && (null == transform.parent || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// No OnEnable or OnDisable is sent as in Unity; activation only sends Awake, on the first
        /// activation.
        /// </summary>
        public void SetActive(bool _value)
        {
            m_isActive = _value;
            Wake();
        }

        // Awake runs once, when the object is first active in the hierarchy.
        private void Wake()
        {
            if (false == activeInHierarchy)
                return;
            foreach (Component _com in m_components.ToArray())
                (_com as MonoBehaviour)?.WakeUp();
            for (int i = 0; i < transform.childCount; ++i)
                transform.GetChild(i).gameObject.Wake();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type _type)
        {
            Component _com = (Component)Activator.CreateInstance(_type);
            _com.name = name;
            _com.gameObject = this;
            m_components.Add(_com);
            if (activeInHierarchy)
                (_com as MonoBehaviour)?.WakeUp();
            return _com;
        }

        public T GetComponent<T>() where T : Component { return m_components.Find(c => c is T) as T; }

        internal void RemoveComponent(Component _com) { m_components.Remove(_com); }

        /// <summary>
        /// A message with no receiver is silently dropped, whereas Unity's default SendMessage logs
        /// an error.
        /// </summary>
        public void SendMessage(string _method)
        {
            foreach (Component _com in m_components.ToArray())
                (_com as MonoBehaviour)?.Send(_method);
        }

        internal override void OnDestroyed()
        {
            base.OnDestroyed();
            s_all.Remove(this);
            foreach (Component _com in m_components.ToArray())
                _com.OnDestroyed();
            while (0 < transform.childCount)
                transform.GetChild(0).gameObject.OnDestroyed();
            transform.parent = null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        internal override void OnDestroyed()
        {
            base.OnDestroyed();
            gameObject.RemoveComponent(this);
        }
    }

    public class Transform : Component
    {
        private Transform m_parent;
        private readonly List<Transform> m_children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return m_parent; }
            // The local position is kept, so the world position moves with the new parent; Unity
            // keeps the world position when parent is assigned.
            set
            {
                m_parent?.m_children.Remove(this);
                m_parent = value;
                m_parent?.m_children.Add(this);
            }
        }

        /// <summary>
        /// The world position is the sum of the local positions; unlike Unity, parent rotation and
        /// scale are not applied.
        /// </summary>
        public Vector3 position { get { return (null == parent ? Vector3.zero : parent.position) + localPosition; } }
        public int childCount { get { return m_children.Count; } }
        public Transform GetChild(int _index) { return m_children[_index]; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<MonoBehaviour> s_all = new List<MonoBehaviour>();
        private bool m_isAwake = false;
        internal bool m_isStarted = false;

        public MonoBehaviour() { s_all.Add(this); }

        public static void print(object _message) { Console.WriteLine(_message); }

        internal bool isRunning { get { return null != this && enabled && gameObject.activeInHierarchy; } }

        internal void WakeUp()
        {
            if (m_isAwake)
                return;
            m_isAwake = true;
            Send("Awake");
        }

        // Messages are found by name, private ones and ones declared on base classes included.
        internal void Send(string _method)
        {
            for (Type _type = GetType(); typeof(MonoBehaviour) != _type; _type = _type.BaseType)
            {
                MethodInfo _info = _type.GetMethod(_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (null != _info)
                {
                    _info.Invoke(this, null);
                    return;
                }
            }
        }

        internal override void OnDestroyed()
        {
            base.OnDestroyed();
            s_all.Remove(this);
        }
    }

    /// <summary>
    /// The host's part, not Unity API: runs frames and loads a new, empty scene.
    /// </summary>
    public static class Host
    {
        public static void Frame(float _deltaTime)
        {
            Time.deltaTime = _deltaTime;
            List<MonoBehaviour> _list = MonoBehaviour.s_all.FindAll(b => b.isRunning);
            foreach (MonoBehaviour _behaviour in _list)
            {
                if (_behaviour.isRunning && false == _behaviour.m_isStarted)
                {
                    _behaviour.m_isStarted = true;
                    _behaviour.Send("Start");
                }
            }
            foreach (MonoBehaviour _behaviour in _list)
            {
                if (_behaviour.isRunning)
                    _behaviour.Send("Update");
            }
            Input.keysDown.Clear();
            Input.mouseButtonDown = Input.mouseButtonUp = false;
            Input.touches = new Touch[0];
        }

        public static void Clear()
        {
            foreach (GameObject _obj in GameObject.s_all.ToArray())
                Object.Destroy(_obj);
            Input.mouseButton = false;
            Input.mousePosition = Vector3.zero;
        }
    }

    public class Camera : Behaviour
    {
        private static Camera s_main;
        public static Camera main { get { return s_main; } }

        /// <summary>
        /// The first camera constructed becomes main, with no check of enabled state or tag; Unity
        /// returns the first enabled camera tagged MainCamera.
        /// </summary>
        public Camera()
        {
            if (null == s_main)
                s_main = this;
        }

        // A ray from the screen point at the camera's depth, straight along +z, one unit a pixel.
        public Ray ScreenPointToRay(Vector3 _pos)
        {
            return new Ray(new Vector3(_pos.x, _pos.y, transform.position.z), new Vector3(0, 0, 1));
        }
    }

    public class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        /// <summary>
        /// Boxes are axis-aligned, ignoring rotation and scale. A ray that starts inside a box
        /// counts as a hit because _near starts at 0, whereas Unity does not report colliders that
        /// contain the ray's origin.
        /// </summary>
        public static bool Raycast(Ray _ray, float _maxDistance, int _layerMask)
        {
            foreach (GameObject _obj in GameObject.s_all)
            {
                BoxCollider _box = _obj.GetComponent<BoxCollider>();
                if (null == _box || false == _obj.activeInHierarchy || 0 == ((1 << _obj.layer) & _layerMask))
                    continue;
                Vector3 _center = _obj.transform.position + _box.center;
                float _near = 0, _far = _maxDistance;
                for (int i = 0; i < 3; ++i)
                {
                    float _origin = _ray.origin[i], _dir = _ray.direction[i];
                    float _min = _center[i] - _box.size[i] / 2, _max = _center[i] + _box.size[i] / 2;
                    if (0 == _dir)
                    {
                        if (_origin < _min || _origin > _max)
                            _far = -1;
                        continue;
                    }
                    float _t1 = (_min - _origin) / _dir, _t2 = (_max - _origin) / _dir;
                    _near = Math.Max(_near, Math.Min(_t1, _t2));
                    _far = Math.Min(_far, Math.Max(_t1, _t2));
                }
                if (_near <= _far)
                    return true;
            }
            return false;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 _origin, Vector3 _direction) { origin = _origin; direction = _direction; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float _x, float _y) { x = _x; y = _y; }
        public static implicit operator Vector3(Vector2 _v) { return new Vector3(_v.x, _v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public float this[int _index] { get { return 0 == _index ? x : 1 == _index ? y : z; } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float _m = magnitude; return _m > 1e-5f ? this * (1 / _m) : zero; } }
        public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
        public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
        public static Vector3 operator *(Vector3 _a, float _f) { return new Vector3(_a.x * _f, _a.y * _f, _a.z * _f); }
        public static float Distance(Vector3 _a, Vector3 _b) { return (_a - _b).magnitude; }
        public static Vector3 Cross(Vector3 _a, Vector3 _b) { return new Vector3(_a.y * _b.z - _a.z * _b.y, _a.z * _b.x - _a.x * _b.z, _a.x * _b.y - _a.y * _b.x); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float _x, float _y, float _z, float _w) { x = _x; y = _y; z = _z; w = _w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
        public static Quaternion Inverse(Quaternion _q) { return new Quaternion(-_q.x, -_q.y, -_q.z, _q.w); }

        public static Vector3 operator *(Quaternion _q, Vector3 _v)
        {
            Vector3 _axis = new Vector3(_q.x, _q.y, _q.z);
            Vector3 _t = Vector3.Cross(_axis, _v) * 2;
            return _v + _t * _q.w + Vector3.Cross(_axis, _t);
        }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Abs(float _f) { return Math.Abs(_f); }
        public static int Clamp(int _value, int _min, int _max) { return Math.Max(_min, Math.Min(_max, _value)); }
    }

    public static class Random
    {
        private static readonly System.Random s_random = new System.Random();
        public static int Range(int _min, int _max) { return s_random.Next(_min, _max); }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // The host sets the input; Host.Frame clears what lasts one frame.
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool mouseButtonDown, mouseButton, mouseButtonUp;
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];

        public static bool GetKeyDown(KeyCode _key) { return keysDown.Contains(_key); }
        /// <summary>
        /// The button index is ignored, so every button reads the same state, whereas Unity tracks
        /// each button separately.
        /// </summary>
        public static bool GetMouseButtonDown(int _button) { return mouseButtonDown; }
        public static bool GetMouseButton(int _button) { return mouseButton; }
        public static bool GetMouseButtonUp(int _button) { return mouseButtonUp; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int _index) { return touches[_index]; }
    }

    public static class Application
    {
        private static string s_persistentDataPath = Path.Combine(AppContext.BaseDirectory, "save");
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        // The build copies the game's Resources folder beside the assembly.
        public static string dataPath { get { return AppContext.BaseDirectory; } }

        /// <summary>
        /// Unlike Unity's read-only property, this one can be set, and each read creates the
        /// folder.
        /// </summary>
        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(s_persistentDataPath).FullName; }
            set { s_persistentDataPath = value; }
        }
    }

    public static class Resources
    {
        // The file Resources/path.* under dataPath; any type but TextAsset is a blank asset.
        public static T Load<T>(string _path) where T : Object
        {
            string _dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(_path));
            string[] _files = Directory.Exists(_dir) ? Directory.GetFiles(_dir, Path.GetFileName(_path) + ".*") : new string[0];
            if (0 == _files.Length)
                return null;
            T _asset = (T)Activator.CreateInstance(typeof(T), true);
            _asset.name = Path.GetFileName(_path);
            if (_asset is TextAsset _text)
                _text.bytes = File.ReadAllBytes(_files[0]);
            return _asset;
        }
    }

    public class TextAsset : Object
    {
        public byte[] bytes;
        public string text { get { return new StreamReader(new MemoryStream(bytes)).ReadToEnd(); } }
    }

    public class Sprite : Object { }
    public class Material : Object { }
    public class AudioClip : Object { }

    public class Animation : Behaviour
    {
        public readonly List<string> played = new List<string>();
        public void Play(string _name) { played.Add(_name); }
    }

    // The sound device is not rebuilt: a source remembers and prints what it played.
    public class AudioSource : Behaviour
    {
        public readonly List<string> played = new List<string>();

        public void PlayOneShot(AudioClip _clip, float _volume)
        {
            string _play = string.Format(CultureInfo.InvariantCulture, "{0} {1}", null == _clip ? "none" : _clip.name, _volume);
            played.Add(_play);
            Console.WriteLine("[sound] " + _play);
        }
    }

    // The Android activity of the player: each call is printed and recorded; the ads SDK behind
    // it is not rebuilt.
    public class AndroidJavaObject
    {
        public static readonly List<string> calls = new List<string>();

        public void Call(string _method, params object[] _args)
        {
            string _call = (_method + " " + string.Join(" ", _args)).Trim();
            calls.Add(_call);
            Console.WriteLine("[activity] " + _call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// The class name is ignored, and GetStatic returns a new recording object whatever field
        /// is named; Unity looks both up through JNI.
        /// </summary>
        public AndroidJavaClass(string _className) { }
        public T GetStatic<T>(string _field) where T : AndroidJavaObject, new() { return new T(); }
    }
}
