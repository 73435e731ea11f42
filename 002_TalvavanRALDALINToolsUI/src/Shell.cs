using System.Diagnostics;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    internal class Shell
    {
        private Shell() { }

        /// <summary>
        /// Excute shell command
        /// </summary>
        public static string Run(string command)
        {
            var proc = new Process();
            // The command goes through cmd /C without quoting, so shell operators in it are
            // interpreted.
            proc.StartInfo = new ProcessStartInfo("cmd.exe", "/C " + command)
            {
                CreateNoWindow = true,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            proc.Start();
            // Stderr is drained asynchronously and discarded so the child cannot block on it;
            // only stdout is returned.
            proc.BeginErrorReadLine();
            string output = proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
            return output;
        }

        /// <summary>
        /// Run in asyn mode
        /// </summary>
        public static void RunAsync(string command)
        {
            var proc = new Process();
            proc.StartInfo = new ProcessStartInfo("cmd.exe", "/C " + command)
            {
                CreateNoWindow = true,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // Handlers must be attached before Start and BeginReadLine. The process is never
            // awaited or disposed, and a null Data at end of stream is logged too.
            proc.OutputDataReceived += (s, e) => ShellOutput(e.Data);
            proc.ErrorDataReceived += (s, e) => ShellOutput(e.Data);
            LOG.Info("shell", ">" + command);
            proc.Start();
            proc.BeginErrorReadLine();
            proc.BeginOutputReadLine();
        }

        private static void ShellOutput(string msg)
        {
            LOG.Info("shell", msg);
        }
    }
}
