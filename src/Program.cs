/*
 * Runs docker-compose inside WSL with the caller's arguments, then echoes the child's output line
 * by line and passes on its exit code. Before that it strips a UNC host prefix that sits right
 * before \home and turns backslashes into slashes.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading;

namespace docker_compose
{
    class Program
    {
        static void Main(string[] args)
        {
            // Arguments containing a space are wrapped in quotes so joining keeps them whole; for
            // example, my dir becomes "my dir".
            args = Array.ConvertAll(args, a => a.Contains(' ') ? "\"" + a + "\"" : a);
            string _args = string.Join(" ", args);
            var r = new Regex(@"\\");
            // Only the UNC prefix ("\\server\share") right before "\home" is removed; every
            // argument stays, and "\home\..." is left ready for slash
            // conversion.
            var regUnc = new Regex(@"\\\\[^\\]+\\[^\\]+(?=\\home)");
            _args = regUnc.Replace(_args, "");
            // This must run after the UNC strip, because that pattern relies on backslashes; for
            // example, C:\a\b becomes C:/a/b.
            _args = r.Replace(_args, @"/");
            Process process = new Process();
            process.StartInfo = new ProcessStartInfo
            {
                FileName = "wsl.exe",
                Arguments = "docker-compose " + _args,
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };
            process.Start();
            while (!process.StandardOutput.EndOfStream)
            {
                Console.WriteLine(process.StandardOutput.ReadLine());
            }
            process.WaitForExit();
            Environment.ExitCode = process.ExitCode;
            Thread.Sleep(100);
        }
    }
}
