/// <summary>
/// Lazily creates one shared T on the first access through either Instance() or instance; both use
/// the same field, and later calls return that object.
/// </summary>
public class Singleton<T> where T : new()
{
    private static T m_instance;

    public static T Instance()
    {
        if (m_instance == null)
        {
            m_instance = new T();
        }
        return m_instance;
    }

    public static T instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new T();
            }
            return m_instance;
        }
    }
}
