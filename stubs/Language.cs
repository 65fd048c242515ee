// Replacement for the localization plug-in's Language.Get: reads Resources/Languages/<sheet>.txt,
// one "key=text" a line. An unknown key gives the key itself.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Language
{
    static readonly Dictionary<string, Dictionary<string, string>> sheets = new Dictionary<string, Dictionary<string, string>>();

    public static string Get(string key) => Get(key, "Sheet1");

    public static string Get(string key, string sheet)
    {
        if (!sheets.TryGetValue(sheet, out var lines))
        {
            lines = new Dictionary<string, string>();
            var asset = Resources.Load("Languages/" + sheet) as TextAsset;
            foreach (string line in asset == null ? new string[0] : asset.text.Replace("\r", "").Split('\n'))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) lines[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            sheets[sheet] = lines;
        }
        return lines.TryGetValue(key, out var text) ? text : key;
    }
}
