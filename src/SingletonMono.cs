using UnityEngine;

/// <summary>
/// Base of a behaviour that is the only one of its kind in its scene. Instance is the one whose
/// Awake ran last, so it is null until then.
/// </summary>
public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            return _instance;
        }
    }

    protected virtual void Awake()
    {
        _instance = this as T;
    }
}
