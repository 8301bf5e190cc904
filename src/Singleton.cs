/*
 * Lazy singleton for plain classes: Instance creates a T with new() on first read; Dispose does
 * nothing and leaves the instance stored.
 */
using System;
using UnityEngine;

public abstract class Singletons<T> : IDisposable where T : new()
{
    private static T _instance;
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
    public virtual void Dispose()
    {

    }

}
