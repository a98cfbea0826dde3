// Stand-in for the program that the installer installs and starts (lordadex.exe, 控制端.exe,
// 执行端.exe), which is not here: it writes that it started, and with which arguments, to
// standard output and to started.txt beside itself.
using System;
using System.IO;

static class InstalledApp
{
    static void Main(string[] args)
    {
        // the path exactly as the installer started it (Mono's own Location prefixes a backslash
        // path with the working folder); MONO_IOMAP=all, inherited, maps its backslashes
        string self = File.ReadAllText("/proc/self/cmdline").Split('\0')[1];
        string line = DateTime.Now + " " + Path.GetFileName(self) + " started, arguments: [" + string.Join(" ", args) + "]";
        Console.WriteLine(line);
        File.AppendAllText(Path.Combine(Path.GetDirectoryName(self), "started.txt"), line + Environment.NewLine);
    }
}
