using System;

namespace SelroTia
{
    class Loader
    {
        // Started by Program as "loader.exe indexN": downloads the N-th file below from the
        // address in LOADER_SERVER to the same relative path under the working directory.
        static string[] files = { @"resources\button\button1clk.png", @"resources\button\button1hlt.png", @"resources\button\idle.png", @"Midania WebMakeX.exe", @"WebPageOpen.dll" };

        static void Main(string[] args)
        {
            string file = files[int.Parse(args[0].Substring("index".Length))];
            Console.WriteLine("--TWMXB--LDR--      downloading \"" + file + "\"     " + System.DateTime.Now + " ,  " + System.DateTime.Now.Millisecond);
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file)));
            new System.Net.WebClient().DownloadFile(Environment.GetEnvironmentVariable("LOADER_SERVER") + file.Replace('\\', '/'), file);
        }
    }
}
