/*
 * Component singleton: Instance creates a GameObject named after T when none is stored, and Awake
 * claims the slot, so a later-awakened instance replaces the stored one.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T _instance;

    public static T Instance
    {

        get
        {
            if (_instance == null)
            {
                _instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return _instance;
        }
    }

    protected virtual void Awake()
    {
        _instance = this as T;
    }

    protected virtual void OnSingletonInit()
    {

    }
}
