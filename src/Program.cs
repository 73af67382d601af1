using System;

namespace SelroTia
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.ForegroundColor = ConsoleColor.Yellow;
            // Each DateTime.Now is read separately, so the millisecond value may come from a
            // slightly later instant than the printed time.
            Console.WriteLine("Prepairing application....................     "+System.DateTime.Now+" ,  "+System.DateTime.Now.Millisecond);
            Console.WriteLine("Prepining loader.exe    ..............................     " + System.DateTime.Now + " ,  " + System.DateTime.Now.Millisecond);
            Console.WriteLine("                - writing to disk " + Properties.Resources.loader.Length + " B - BYTES TO WRITE     " + System.DateTime.Now + " ,  " + System.DateTime.Now.Millisecond);
            // Writes relative to the working directory and overwrites any earlier copy on every
            // run. It must come before every Process.Start of loader.exe below.
            System.IO.File.WriteAllBytes("loader.exe", Properties.Resources.loader);
            Console.WriteLine("                - Done     " + System.DateTime.Now + " ,  " + System.DateTime.Now.Millisecond);

            Console.WriteLine("[MIDANIA RUNTIME APPLICATION, APPVER = v0, TRV=0_devonly, APPNAME = TWMXBS, VERIFED BY MIDANIA = true]");

            Console.ForegroundColor = ConsoleColor.White;
            // Either marker file triggers the backup and delete. Neither marker is removed here,
            // so the reset repeats on every launch while one exists.
            if (System.IO.File.Exists(@"data\set\reinstall\update\ignore_exists_delete_exists") || System.IO.File.Exists("delext"))
            {
                Console.WriteLine("--TWMXB--      reset file found");

                Console.Beep(800, 2000);

                Console.WriteLine("--TWMXB--      copy WebPageOpen.dll");
                // The backup name is built from day of year, hour, minute and second, with no zero
                // padding. For example, day 45 at 14:07:09 gives
                // "...\45\_\14\_\7\_\9WebPageOpen.dll".
                Copy(@"WebPageOpen.dll", @"dirbckp\bckup\WebPageOpen.dll\" + System.DateTime.Now.DayOfYear + @"\_\" + System.DateTime.Now.Hour + @"\_\" + System.DateTime.Now.Minute + @"\_\" + System.DateTime.Now.Second + @"WebPageOpen.dll");
                Console.WriteLine("--TWMXB--      copy Midania WebMakeX.exe");
                Copy(@"Midania WebMakeX.exe", @"dirbckp\bckup\Midania WebMakeX.exe\" + System.DateTime.Now.DayOfYear + @"\_\" + System.DateTime.Now.Hour + @"\_\" + System.DateTime.Now.Minute + @"\_\" + System.DateTime.Now.Second + @"WebPageOpen.dll");
                Console.WriteLine("--TWMXB--      copy \\resources\\button\\button1clk.png");
                Copy(@"resources\button\button1clk.png", @"dirbckp\bckup\resources\button\button1clk.png\" + System.DateTime.Now.DayOfYear + @"\_\" + System.DateTime.Now.Hour + @"\_\" + System.DateTime.Now.Minute + @"\_\" + System.DateTime.Now.Second + @"WebPageOpen.dll");
                Console.WriteLine("--TWMXB--      copy \\resources\\button\\button1hlt.png");
                Copy(@"resources\button\button1hlt.png", @"dirbckp\bckup\resources\button\button1hlt.png\" + System.DateTime.Now.DayOfYear + @"\_\" + System.DateTime.Now.Hour + @"\_\" + System.DateTime.Now.Minute + @"\_\" + System.DateTime.Now.Second + @"WebPageOpen.dll");
                Console.WriteLine("--TWMXB--      copy \\resources\\button\\idle.png");
                Copy(@"resources\button\idle.png", @"dirbckp\bckup\resources\button\idle.png\" + System.DateTime.Now.DayOfYear + @"\_\" + System.DateTime.Now.Hour + @"\_\" + System.DateTime.Now.Minute + @"\_\" + System.DateTime.Now.Second + @"WebPageOpen.dll");

                // The deletes come only after all five copies. A copy that throws ends the program
                // before anything is deleted.
                Console.WriteLine("--TWMXB--      delete \\resources\\button\\idle.png");
                System.IO.File.Delete(@"resources\button\idle.png");
                Console.WriteLine("--TWMXB--      delete \\resources\\button\\button1hlt.png");
                System.IO.File.Delete(@"resources\button\button1hlt.png");
                Console.WriteLine("--TWMXB--      delete \\resources\\button\\button1clk.png");
                System.IO.File.Delete(@"resources\button\button1clk.png");
                Console.WriteLine("--TWMXB--      delete Midania WebMakeX.exe");
                System.IO.File.Delete(@"Midania WebMakeX.exe");
                Console.WriteLine("--TWMXB--      delete WebPageOpen.dll");
                System.IO.File.Delete(@"WebPageOpen.dll");

                Console.WriteLine("--TWMXB--      done!!!");

                Console.WriteLine("--TWMXB--      recovery");
                Console.WriteLine("--TWMXB--      downloading...");
                // This only pauses for five seconds. Any restoring is left to the loader.exe
                // starts below.
                System.Threading.Thread.Sleep(5000);

            }
            Console.Beep();
            Console.WriteLine("--TWMXB--      Checking files...");
            if (System.IO.File.Exists(@"Midania WebMakeX.exe"))
            {
                Console.WriteLine("--TWMXB--FCH--      Executable \"Midania WebMakeX.exe\" found!");
                Console.WriteLine("--TWMXB--FCH--      Checking resources...");
                // Like the reset block, these checks use paths relative to the working
                // directory.
                if (System.IO.File.Exists(@"resources\button\button1clk.png"))
                {
                    Console.WriteLine("--TWMXB--FCH--      Image \"\\resources\\button\\button1clk.png\" found!");
                }
                else
                {
                    Console.WriteLine("--TWMXB--FCH--      Image \"\\resources\\button\\button1clk.png\" not found!");
                    // Each missing image starts its own loader process with its own index
                    // argument. The processes are not awaited, so several may run at once.
                    System.Diagnostics.Process.Start("loader.exe", "index0");
                }
                if (System.IO.File.Exists(@"resources\button\button1hlt.png"))
                {
                    Console.WriteLine("--TWMXB--FCH--      Image \"\\resources\\button\\button1hlt.png\" found!");
                }
                else
                {
                    Console.WriteLine("--TWMXB--FCH--      Image \"\\resources\\button\\button1hlt.png\" not found!");
                    System.Diagnostics.Process.Start("loader.exe", "index1");
                }
                if (System.IO.File.Exists(@"resources\button\idle.png"))
                {
                    Console.WriteLine("--TWMXB--FCH--      Image \"\\resources\\button\\idle.png\" found!");
                }
                else
                {
                    Console.WriteLine("--TWMXB--FCH--      Image \"\\resources\\button\\idle.png\" not found!");
                    System.Diagnostics.Process.Start("loader.exe", "index2");
                }

            }
            else
            {
                Console.ForegroundColor = ConsoleColor.Red;
                System.Threading.Thread.Sleep(2000);
                Console.WriteLine("--TWMXB--FCH--      Executable not found!!!");
                // When the executable is missing, the images are not checked at all, and the
                // loader is asked only for index3 and possibly index4.
                System.Diagnostics.Process.Start("loader.exe", "index3");

            }
            // WebPageOpen.dll is checked whether or not the executable was found.
            if (!System.IO.File.Exists(@"WebPageOpen.dll"))
            {
                Console.WriteLine("--TWMXB--FCH--      WebPageOpen.dll not found!!!");
                System.Diagnostics.Process.Start("loader.exe", "index4");
            }
            // The console stays open until a key is pressed, even after the started loaders
            // finish.
            System.Threading.Thread.Sleep(5000);
            Console.ReadKey();
        }

        // Creates the backup's dated folder, which nothing else creates, then copies to it.
        static void Copy(string source, string destination)
        {
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(destination));
            System.IO.File.Copy(source, destination);
        }
    }
}
