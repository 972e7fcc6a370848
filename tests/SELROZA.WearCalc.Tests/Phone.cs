using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SELROZA.WearCalc.Tests
{
    /// <summary>
    /// Runs a program of the repository (the device or the back end) as its own process and
    /// collects what it prints.
    /// </summary>
    public abstract class Program : IDisposable
    {
        public static readonly string Root = FindRoot();
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();

        protected Program(string dll, string arguments, Action<ProcessStartInfo> environment)
        {
            var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(Root, dll) + "\" " + arguments)
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            environment(start);
            process = Process.Start(start);
            process.OutputDataReceived += (s, e) => { lock (output) { output.AppendLine(e.Data); } };
            process.ErrorDataReceived += (s, e) => { lock (output) { output.AppendLine(e.Data); } };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        public string Output
        {
            get { lock (output) { return output.ToString(); } }
        }

        /// <summary>
        /// Waits until the output matches the pattern and returns the first group (or the match).
        /// </summary>
        public string WaitFor(string pattern, int milliseconds = 30000)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                var match = Regex.Match(Output, pattern);
                if (match.Success)
                {
                    return match.Groups.Count > 1 ? match.Groups[1].Value : match.Value;
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException("No '" + pattern + "' in:\n" + Output);
        }

        protected void WriteLine(string line)
        {
            process.StandardInput.WriteLine(line);
            process.StandardInput.Flush();
        }

        public void Dispose()
        {
            if (!process.HasExited && !process.WaitForExit(process.StartInfo.RedirectStandardInput ? 200 : 0))
            {
                process.Kill(true);
            }
            process.WaitForExit();
        }

        private static string FindRoot()
        {
            var dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "SELROZA.WearCalc.sln")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }
    }

    /// <summary>
    /// The back end stand-in on a free port of this machine, with its own copy of the settings
    /// file.
    /// </summary>
    public sealed class BackEnd : Program
    {
        public static readonly string DefaultSettings = File.ReadAllText(Path.Combine(Root, "stubs/WearCalcService/settings.json"));

        public BackEnd()
            : this(Path.Combine(Path.GetTempPath(), "wearcalc-settings-" + Guid.NewGuid() + ".json"))
        {
        }

        private BackEnd(string settingsPath)
            : base("stubs/WearCalcService/bin/Debug/net10.0/WearCalcService.dll", "--urls http://127.0.0.1:0", start =>
            {
                File.WriteAllText(settingsPath, DefaultSettings);
                start.Environment["WEARCALC_SERVICE_SETTINGS"] = settingsPath;
            })
        {
            SettingsPath = settingsPath;
            Url = WaitFor(@"listening on (http://127\.0\.0\.1:\d+)") + "/api/";
        }

        public string Url { get; }

        /// <summary>
        /// The settings file the back end reads; a test may publish new terms or versions in it.
        /// </summary>
        public string SettingsPath { get; }

        /// <summary>
        /// Follows the verification link of the latest mail to the address, as the user would.
        /// </summary>
        public void FollowVerificationLink(string email)
        {
            var link = WaitFor("MAIL to: " + Regex.Escape(email) + @"[\s\S]*Open this link to verify: (\S+)(?![\s\S]*MAIL to: " + Regex.Escape(email) + ")");
            using (var client = new HttpClient())
            {
                client.GetAsync(link).Result.EnsureSuccessStatusCode();
            }
        }
    }

    /// <summary>
    /// The app on the device stand-in: a fresh boot of the phone whose stored data lives in the
    /// given home folder, driven by typed commands.
    /// </summary>
    public sealed class Phone : Program
    {
        public Phone(string home, string serviceUrl)
            : base("stubs/Android/Device/bin/Debug/net10.0/WearCalc.Device.dll", "", start =>
            {
                start.Environment["HOME"] = home;
                start.Environment["XDG_DATA_HOME"] = Path.Combine(home, "data");
                start.Environment["WEARCALC_SERVICE_URL"] = serviceUrl;
            })
        {
        }

        public static string NewHome()
        {
            var home = Path.Combine(Path.GetTempPath(), "wearcalc-phone-" + Guid.NewGuid());
            Directory.CreateDirectory(home);
            return home;
        }

        /// <summary>
        /// Types the commands, waits until the device has run them all and returns what it
        /// printed meanwhile.
        /// </summary>
        public string Do(params string[] commands)
        {
            var before = Output.Length;
            var marker = "done-" + Guid.NewGuid().ToString("N");
            foreach (var command in commands)
            {
                WriteLine(command);
            }
            WriteLine("# " + marker);
            WaitFor(Regex.Escape("# " + marker), 120000);
            return Output.Substring(before);
        }

        /// <summary>
        /// The screen after waiting up to 20 s for the text to appear on it.
        /// </summary>
        public string WaitForScreen(string text)
        {
            var screen = Do("waitfor \"" + text + "\" 20000");
            Xunit.Assert.True(screen.Contains("waitfor: ok"), Output);
            return screen;
        }
    }
}
