// Stand-in for the third-party PreviewLabs PlayerPrefs plug-in: keys kept in PlayerPrefs.txt in Application.persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace PreviewLabs;

public static class PlayerPrefs
{
    static Dictionary<string, string> d;
    static string F => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
    static Dictionary<string, string> D => d ??= File.Exists(F) ? File.ReadAllLines(F).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new();
    static string Get(string key) => D.TryGetValue(key, out var v) ? v.Split('\t')[1] : null;
    static float P(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    static string S(float f) => f.ToString(CultureInfo.InvariantCulture);

    static void Set(string key, string type, string value)
    {
        D[key] = type + "\t" + value;
        File.WriteAllLines(F, d.Select(p => p.Key + "\t" + p.Value));
    }

    public static bool GetBool(string key, bool def = false) => Get(key) is string s ? s == "1" : def;
    public static void SetBool(string key, bool value) => Set(key, "bool", value ? "1" : "0");
    public static int GetInt(string key, int def = 0) => Get(key) is string s ? int.Parse(s, CultureInfo.InvariantCulture) : def;
    public static void SetInt(string key, int value) => Set(key, "int", value.ToString(CultureInfo.InvariantCulture));
    public static Color GetColor(string key) => GetColor(key, Color.white);

    public static Color GetColor(string key, Color def)
    {
        var f = Get(key)?.Split(' ').Select(P).ToArray();
        return f == null ? def : new Color(f[0], f[1], f[2], f[3]);
    }

    public static void SetColor(string key, Color c) => Set(key, "color", $"{S(c.r)} {S(c.g)} {S(c.b)} {S(c.a)}");
}
