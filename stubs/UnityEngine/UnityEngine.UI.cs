// Stand-in for Unity's UI, events, scene loading and ads namespaces (UnityEngine.UI,
// UnityEngine.Events, UnityEngine.SceneManagement, UnityEngine.Advertisements): only what the
// game's scripts call. Nothing is drawn; scenes are not loaded, only remembered.
using System;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T>(T _arg);

    public class UnityEvent
    {
        private UnityAction m_calls;
        public void AddListener(UnityAction _call) { m_calls += _call; }
        public void Invoke() { m_calls?.Invoke(); }
    }

    public class UnityEvent<T>
    {
        private UnityAction<T> m_calls;
        public void AddListener(UnityAction<T> _call) { m_calls += _call; }
        public void Invoke(T _arg) { m_calls?.Invoke(_arg); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Behaviour
    {
        private bool m_isOn = true;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        // A new value invokes onValueChanged.
        public bool isOn
        {
            get { return m_isOn; }
            set
            {
                if (m_isOn == value)
                    return;
                m_isOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;

        public static void LoadScene(string _name)
        {
            loadedScene = _name;
            Console.WriteLine("[scene] " + _name);
        }
    }
}

namespace UnityEngine.Advertisements
{
    // Only the namespace is used.
    public static class Advertisement { }
}
