using UnityEngine;

/// <summary>
/// Singleton behaviour: the last one awoken is the instance; where none exists one is made on its
/// own object.
/// </summary>
public class MonoSingletonBase<T> : MonoBehaviour where T : MonoSingletonBase<T>
{
    private static T m_instance = null;

    public static T Instance
    {
        get
        {
            if (null == m_instance)
                m_instance = new GameObject(typeof(T).Name).AddComponent<T>();

            return m_instance;
        }
    }

    //----------------------------------------------------------------
    public virtual void Awake()
    {
        m_instance = (T)this;
    }
}
