using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace LauncherRenamer
{
    class Program
    {
        static void Main(string[] args)
        {
            if (File.Exists(Directory.GetCurrentDirectory() + "\\SolrarexLauncher.exe.new"))
            {
                foreach (Process process in Process.GetProcessesByName("SolrarexLauncher.exe"))
                {
                    process.Kill();
                    process.WaitForExit();
                }
                foreach (Process process in Process.GetProcessesByName("SolrarexLauncher"))
                {
                    process.Kill();
                    process.WaitForExit();
                }
                // Gives the killed launcher processes time to exit and release their lock on the
                // file, so the delete below can succeed.
                Thread.Sleep(500);
                try
                {
                    // File.Move throws if the target already exists, so the old copy is removed
                    // by File.Replace.
                    if (File.Exists(Directory.GetCurrentDirectory() + "\\SolrarexLauncher.exe"))
                    {
                        File.Replace(Directory.GetCurrentDirectory() + "\\SolrarexLauncher.exe.new", Directory.GetCurrentDirectory() + "\\SolrarexLauncher.exe", null);
                    }
                    else
                    {
                        File.Move(Directory.GetCurrentDirectory() + "\\SolrarexLauncher.exe.new", Directory.GetCurrentDirectory() + "\\SolrarexLauncher.exe");
                    }
                    // Reached only if the swap succeeded; any failure is reported and no launcher
                    // is started.
                    Process.Start(Directory.GetCurrentDirectory() + "\\SolrarexLauncher.exe");
                    Environment.Exit(0);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                    Environment.Exit(1);
                }
            }
        }
    }
}
