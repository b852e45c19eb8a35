/// <summary>
/// One plain object of a kind, made on first use.
/// </summary>
public class MySingleton<T> where T : class, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
