// Replacement for Easy Save 2 (ES2): typed values kept by tag in the named file in the current directory, as plain
// "tag=value" lines in the invariant culture. A tag never saved loads as the type's default.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

public static class ES2
{
    public static void Save<T>(T value, string path)
    {
        var (file, tag) = Split(path);
        var lines = File.Exists(file) ? File.ReadAllLines(file).Where(l => !l.StartsWith(tag + "=")).ToList() : new System.Collections.Generic.List<string>();
        lines.Add(tag + "=" + Convert.ToString(value, CultureInfo.InvariantCulture));
        File.WriteAllLines(file, lines);
    }

    public static T Load<T>(string path)
    {
        var (file, tag) = Split(path);
        string line = File.Exists(file) ? File.ReadLines(file).FirstOrDefault(l => l.StartsWith(tag + "=")) : null;
        return line == null ? default : (T)Convert.ChangeType(line.Substring(tag.Length + 1), typeof(T), CultureInfo.InvariantCulture);
    }

    static (string file, string tag) Split(string path)
    {
        int at = path.IndexOf("?tag=", StringComparison.Ordinal);
        return (path.Substring(0, at), path.Substring(at + 5));
    }
}
