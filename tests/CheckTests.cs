using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace SelroTia.Tests
{
    public class CheckTests
    {
        [Fact]
        public void EmptyFolderGetsExecutableAndDllFromLoader()
        {
            string folder = Run.Folder();

            string output = Run.Program(folder).Output;

            Assert.Contains("Executable not found!!!", output);
            Assert.Contains("WebPageOpen.dll not found!!!", output);
            long written = long.Parse(Regex.Match(output, @"writing to disk (\d+) B").Groups[1].Value);
            Assert.Equal(written, new FileInfo(Path.Combine(folder, "loader.exe")).Length);
            foreach (string file in new[] { "Midania WebMakeX.exe", "WebPageOpen.dll" })
                Assert.Equal(File.ReadAllBytes(Run.Server + file), File.ReadAllBytes(Path.Combine(folder, file)));
        }

        [Fact]
        public void PresentExecutableGetsOnlyItsMissingFiles()
        {
            string folder = Run.Folder();
            File.WriteAllText(Path.Combine(folder, "Midania WebMakeX.exe"), "own executable");
            // Mono's File.Exists does not map a relative backslash path even under MONO_IOMAP=all,
            // so the image stands under the very name that Program checks.
            File.WriteAllText(Path.Combine(folder, @"resources\button\button1clk.png"), "own image");

            string output = Run.Program(folder).Output;

            Assert.Contains("Image \"\\resources\\button\\button1clk.png\" found!", output);
            Assert.Contains("Image \"\\resources\\button\\button1hlt.png\" not found!", output);
            Assert.Contains("Image \"\\resources\\button\\idle.png\" not found!", output);
            Assert.Equal("own image", File.ReadAllText(Path.Combine(folder, @"resources\button\button1clk.png")));
            Assert.False(File.Exists(Path.Combine(folder, "resources/button/button1clk.png")));
            Assert.Contains("WebPageOpen.dll not found!!!", output);
            foreach (string file in new[] { "resources/button/button1hlt.png", "resources/button/idle.png", "WebPageOpen.dll" })
                Assert.Equal(File.ReadAllBytes(Run.Server + file), File.ReadAllBytes(Path.Combine(folder, file)));
        }
    }
}
