using System.IO;
using Xunit;

namespace SelroTia.Tests
{
    public class ResetTests
    {
        // Each file holds its own name, so a backup shows which file it was copied from.
        static readonly string[] Files = { "WebPageOpen.dll", "Midania WebMakeX.exe", "resources/button/button1clk.png", "resources/button/button1hlt.png", "resources/button/idle.png" };
        readonly string folder = Run.Folder();

        public ResetTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "resources/button"));
            // Mono maps a relative backslash path when copying but not when deleting, so each image
            // also stands under the very name that Program deletes.
            foreach (string file in Files)
            {
                File.WriteAllText(Path.Combine(folder, file), file);
                File.WriteAllText(Path.Combine(folder, file.Replace('/', '\\')), file);
            }
        }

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
            Assert.Empty(Directory.GetFiles(folder, "resources*"));
            foreach (string file in new[] { "Midania WebMakeX.exe", "WebPageOpen.dll" })
                Assert.Equal(File.ReadAllBytes(Run.Server + file), File.ReadAllBytes(Path.Combine(folder, file)));
        }

        [Fact]
        public void MissingImageEndsResetBeforeAnyDelete()
        {
            // As with the images in CheckTests, the marker stands under the very name that Program checks.
            File.WriteAllText(Path.Combine(folder, @"data\set\reinstall\update\ignore_exists_delete_exists"), "");
            File.Delete(Path.Combine(folder, "resources/button/idle.png"));

            var (output, exitCode) = Run.Program(folder);

            Assert.Contains("reset file found", output);
            Assert.Contains("FileNotFoundException", output);
            Assert.NotEqual(0, exitCode);
            foreach (string file in new[] { "Midania WebMakeX.exe", "WebPageOpen.dll" })
                Assert.Equal(file, File.ReadAllText(Path.Combine(folder, file)));
        }
    }
}
