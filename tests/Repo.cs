using System;
using System.Diagnostics;
using System.IO;

/// <summary>Where the checkout and the test output lie, and how a program is run under Mono.</summary>
static class Repo
{
    public static readonly string Output = AppDomain.CurrentDomain.BaseDirectory;

    public static string Root
    {
        get
        {
            var dir = new DirectoryInfo(Output);
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
                dir = dir.Parent;
            return dir.FullName;
        }
    }

    public static string Stubs { get { return Path.Combine(Root, "stubs"); } }

    public static string TempFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "program-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>Runs mono with the arguments in a folder, with stubs/ first on PATH; returns all it printed.</summary>
    public static string RunMono(string folder, string arguments)
    {
        var info = new ProcessStartInfo("mono", arguments)
        {
            WorkingDirectory = folder,
            UseShellExecute = false,
            RedirectStandardOutput = true,
        };
        info.EnvironmentVariables["PATH"] = Stubs + ":" + Environment.GetEnvironmentVariable("PATH");
        using (var p = Process.Start(info))
        {
            // Read to the end: the programs this one starts share its output and close it last.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }
}
