using UnityEngine;

/// <summary>
/// A service made in the menu and kept across scenes; a second copy destroys itself.
/// </summary>
public class PersistentService<T> : MonoBehaviour where T : PersistentService<T>
{
    public static T Instance;

    void Awake()
    {
        if (Instance && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = (T)this;
        DontDestroyOnLoad(gameObject);
    }
}
