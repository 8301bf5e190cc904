using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's lines from Resources/Localization, one "key=value" a line.
/// </summary>
public class LocalizationManager : MonoBehaviour
{
    public static LocalizationManager Instance;
    public Font font;
    Dictionary<string, string> lines = new Dictionary<string, string>();

    private void Awake()
    {
        Instance = this;
        foreach (var line in Resources.Load<TextAsset>("Localization").text.Split('\n'))
        {
            int i = line.IndexOf('=');
            if (i > 0)
            {
                lines[line.Substring(0, i)] = line.Substring(i + 1).Trim();
            }
        }
    }

    /// <summary>
    /// A key missing from the table shows as itself, so the gap is seen rather than blank.
    /// </summary>
    public string GetValue(string key)
    {
        string value;
        return lines.TryGetValue(key, out value) ? value : key;
    }

    public void SetFont(Text text)
    {
        // Without a font set in the inspector the text keeps its own.
        if (font != null)
        {
            text.font = font;
        }
    }
}
