/// <summary>
/// Plain singleton, made on first use.
/// </summary>
public class XcSingleton<T> where T : class, new()
{
    private static T m_instance = null;

    public static T Instance
    {
        get
        {
            if (null == m_instance)
                m_instance = new T();

            return m_instance;
        }
    }
}
