using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's texts, read once from Resources/Language.txt: one KEY=text per line. A missing key
/// comes back as the key itself.
/// </summary>
public static class Language
{
    private static Dictionary<string, string> _texts;

    public static string GetText(string key)
    {
        if (_texts == null)
        {
            _texts = new Dictionary<string, string>();
            foreach (string line in Resources.Load<TextAsset>("Language").text.Split('\n'))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                    _texts[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
            }
        }

        string text;
        return _texts.TryGetValue(key, out text) ? text : key;
    }

    /// <summary>
    /// The text with {0} filled with the value.
    /// </summary>
    public static string GetText(string key, string value)
    {
        return GetText(key).Replace("{0}", value);
    }
}
