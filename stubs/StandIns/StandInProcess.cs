// Stand-in helper (no product code replaced): starts a stand-in command as its own process
// ("dotnet StandIns.dll <command> ..."), waits for its "listening on 127.0.0.1:<port>" line, and ends it on Dispose.
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace StandIns
{
    public sealed class StandInProcess : IDisposable
    {
        private readonly Process _process;

        private StandInProcess(Process process, int port)
        {
            _process = process;
            Port = port;
        }

        public int Port { get; }

        /// <summary>E.g. Start("web", "--port", "0", "--data", dir): the port it listens on is in Port.</summary>
        public static StandInProcess Start(params string[] args)
        {
            var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
            info.ArgumentList.Add(typeof(StandInProcess).Assembly.Location);
            foreach (string arg in args)
            {
                info.ArgumentList.Add(arg);
            }
            var first = new TaskCompletionSource<string>();
            Process process = Process.Start(info);
            // All output is read (the first line gives the port), so the process never blocks on a full pipe.
            process.OutputDataReceived += (s, e) => first.TrySetResult(e.Data);
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            if (!first.Task.Wait(TimeSpan.FromSeconds(30)) || first.Task.Result == null)
            {
                process.Kill(true);
                throw new InvalidOperationException("the stand-in did not start: " + string.Join(" ", args));
            }
            Match port = Regex.Match(first.Task.Result, @"listening on 127\.0\.0\.1:(\d+)");
            return new StandInProcess(process, port.Success ? int.Parse(port.Groups[1].Value) : 0);
        }

        public void Dispose()
        {
            if (!_process.HasExited)
            {
                _process.Kill(true);
                _process.WaitForExit(5000);
            }
            _process.Dispose();
        }
    }
}
