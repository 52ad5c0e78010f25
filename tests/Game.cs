using System.Diagnostics;
using System.Text.RegularExpressions;

/// <summary>
/// Runs the game as a user starts it (example/, in a folder of its own), feeding it command lines.
/// </summary>
public class Game
{
    /// <summary>
    /// Each Game gets its own folder, so saved prefs never pass between tests, and later runs of
    /// one Game share them.
    /// </summary>
    public readonly string Dir = Directory.CreateTempSubdirectory("program").FullName;

    /// <summary>Saved prefs to start from, as "key type value" lines.</summary>
    public Game(params string[] prefs)
    {
        // Every space becomes a tab, so a pref value can't hold a space.
        File.WriteAllLines(Prefs, prefs.Select(p => p.Replace(' ', '\t')));
    }

    public string Prefs => Path.Combine(Dir, "PlayerPrefs.txt");

    /// <summary>Starts the game, types the lines and returns each screen printed: the first on start.</summary>
    public string[] Run(params string[] lines)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            WorkingDirectory = Dir, RedirectStandardInput = true, RedirectStandardOutput = true
        };
        using Process process = Process.Start(start);
        process.StandardInput.Write(string.Join("\n", lines) + "\n");
        process.StandardInput.Close();
        // Output is read to the end before waiting, so a full pipe can't stall the game.
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        // Text before the first "== " is dropped, so s[0] is the start screen.
        return output.Split("== ").Skip(1).ToArray();
    }

    /// <summary>The value shown as name=value on the screen's line of that panel or status.</summary>
    public static string Value(string screen, string line, string name)
    {
        Match m = Regex.Match(screen, "^" + line + ":.*? " + name + "=(\\S*)", RegexOptions.Multiline);
        Assert.True(m.Success, name + " not on " + line + " in\n" + screen);
        return m.Groups[1].Value;
    }

    public static int Int(string screen, string line, string name) => int.Parse(Value(screen, line, name));

    /// <summary>
    /// Unlike Value, this doesn't assert: a missing line gives an empty string.
    /// </summary>
    public static string Line(string screen, string line) => Regex.Match(screen, "^" + line + ":.*$", RegexOptions.Multiline).Value;
}
