using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Starts a program of this solution under mono, as a user would, and returns what it printed.
    /// </summary>
    static class Mono
    {
        public static string Run(string exe, string args, string unsetVariable = null)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, exe) + " " + args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            if (unsetVariable != null)
                psi.EnvironmentVariables.Remove(unsetVariable);
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }
    }
}
