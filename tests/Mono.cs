using System.Diagnostics;

namespace Tests
{
    /// <summary>
    /// Starts a program of this solution under mono, as a user would, and returns what it printed.
    /// </summary>
    static class Mono
    {
        public static string Run(string exe, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, exe) + " " + args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }
    }
}
