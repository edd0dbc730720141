/// <summary>
/// Lazily creates one T with its parameterless constructor on the first Instance read, then returns
/// that same object on every later read.
/// </summary>
public class Singleton<T> where T: new()
{
    private static T _instance = default(T);

    public Singleton()
    {
    }

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }
}
