using System.Collections.Generic;

public static class DictionaryExtensions
{
    /// <summary>
    /// The value under key, or the default (null for objects) when the key is missing.
    /// </summary>
    public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dic, TKey key)
    {
        TValue value;
        dic.TryGetValue(key, out value);
        return value;
    }
}
