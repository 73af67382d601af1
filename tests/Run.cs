using System;
using System.Diagnostics;
using System.IO;

namespace SelroTia.Tests
{
    // Starts the built SelroTia.exe under mono as the README does, in a given working directory.
    static class Run
    {
        static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../"));
        internal static readonly string Server = Path.Combine(Root, "stubs/server/");

        internal static string Folder() => Directory.CreateTempSubdirectory("selrotia").FullName;

        // Returns what the program and its loaders printed; the loaders hold the same output
        // pipe, so reading it to the end waits for them too.
        internal static (string Output, int ExitCode) Program(string folder)
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(Root, "src/bin/Debug/net48/SelroTia.exe") + "\"")
            {
                WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            };
            start.Environment["MONO_IOMAP"] = "all";
            start.Environment["LOADER_SERVER"] = "file://" + Server;
            using var process = Process.Start(start);
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
            process.WaitForExit();
            return (output, process.ExitCode);
        }
    }
}
