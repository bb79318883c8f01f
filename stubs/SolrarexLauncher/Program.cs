// Stand-in for the launcher (the host program): it logs its process id and stays open.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace SolrarexLauncher
{
    class Program
    {
        static void Main(string[] args)
        {
            File.AppendAllText("launcher.log", Process.GetCurrentProcess().Id + Environment.NewLine);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
