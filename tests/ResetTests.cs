using System;
using System.IO;
using Xunit;

namespace SelroTia.Tests
{
    // Both tests write the reset's images at /resources/button/ (the drive root on Windows) and
    // remove them afterwards, so they stay in one class and don't run at once.
    public class ResetTests : IDisposable
    {
        // Each file holds its own name, so a backup shows which file it was copied from.
        static readonly string[] Files = { "WebPageOpen.dll", "Midania WebMakeX.exe", "resources/button/button1clk.png", "resources/button/button1hlt.png", "resources/button/idle.png" };
        readonly string folder = Run.Folder();

        public ResetTests()
        {
            Directory.CreateDirectory("/resources/button");
            foreach (string file in Files)
                File.WriteAllText(Path.Combine(file.StartsWith("resources") ? "/" : folder, file), file);
        }

        public void Dispose() => Directory.Delete("/resources", true);

        [Fact]
        public void DelextBacksUpAndDeletesThenLoadersRestore()
        {
            File.WriteAllText(Path.Combine(folder, "delext"), "");

            string output = Run.Program(folder).Output;

            Assert.Contains("--TWMXB--      done!!!", output);
            foreach (string file in Files)
            {
                string backup = Assert.Single(Directory.GetFiles(Path.Combine(folder, "dirbckp/bckup", file), "*", SearchOption.AllDirectories));
                Assert.Matches(@"/\d+/_/\d+/_/\d+/_/\d+WebPageOpen\.dll$", backup);
                Assert.Equal(file, File.ReadAllText(backup));
            }
            Assert.Empty(Directory.GetFiles("/resources/button"));
            foreach (string file in new[] { "Midania WebMakeX.exe", "WebPageOpen.dll" })
                Assert.Equal(File.ReadAllBytes(Run.Server + file), File.ReadAllBytes(Path.Combine(folder, file)));
        }

        [Fact]
        public void MissingImageEndsResetBeforeAnyDelete()
        {
            // As with the images in CheckTests, the marker stands under the very name that Program checks.
            File.WriteAllText(Path.Combine(folder, @"data\set\reinstall\update\ignore_exists_delete_exists"), "");
            File.Delete("/resources/button/idle.png");

            var (output, exitCode) = Run.Program(folder);

            Assert.Contains("reset file found", output);
            Assert.Contains("FileNotFoundException", output);
            Assert.NotEqual(0, exitCode);
            foreach (string file in new[] { "Midania WebMakeX.exe", "WebPageOpen.dll" })
                Assert.Equal(file, File.ReadAllText(Path.Combine(folder, file)));
        }
    }
}
