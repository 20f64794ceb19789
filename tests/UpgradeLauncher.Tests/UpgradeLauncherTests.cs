/*
 * Runs the built UpgradeLauncher.exe under mono with a setup path containing a space and a process
 * name. It checks that the launcher exits only after that process has quit, then passes msiexec
 * the expected arguments. A stub msiexec placed first on PATH is told through MSIEXEC_ARGS_FILE
 * where to record them, and the test reads them back one per line.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace UpgradeLauncher.Tests
{
    public class UpgradeLauncherTests
    {
        [Fact]
        public void WaitsForTheProcessToQuitThenStartsMsiexecWithTheSetup()
        {
            string dir = Path.Combine(Path.GetTempPath(), "upgradelauncher-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string waitedFor = Path.Combine(dir, "ucawaitedfor");
            // A copy of sleep under the name ucawaitedfor gives the launcher a distinct process to
            // wait for; run with "3", it lives about three seconds.
            File.Copy("/bin/sleep", waitedFor);
            Process.Start("chmod", "+x \"" + waitedFor + "\"").WaitForExit();
            Process running = Process.Start(waitedFor, "3");

            // The test walks up from its base directory until Backend.sln is found, which locates
            // the stubs folder.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Backend.sln"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            string argsFile = Path.Combine(dir, "msiexec-args.txt");
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpgradeLauncher.exe") + "\" \"/tmp/my setup.msi\" ucawaitedfor") { UseShellExecute = false };
            start.EnvironmentVariables["PATH"] = Path.Combine(root, "stubs", "msiexec") + ":" + Environment.GetEnvironmentVariable("PATH");
            start.EnvironmentVariables["MSIEXEC_ARGS_FILE"] = argsFile;
            using (Process launcher = Process.Start(start))
                Assert.True(launcher.WaitForExit(30000));

            Assert.True(running.HasExited);
            // The args file is polled for up to 50 × 100 ms and then given another 200 ms, because
            // msiexec is started by the launcher and may still be writing after it exits.
            for (int i = 0; i < 50 && !File.Exists(argsFile); i++) System.Threading.Thread.Sleep(100);
            System.Threading.Thread.Sleep(200);
            Assert.Equal(new[] { "/i", "/tmp/my setup.msi", "/qb", "/l*v", Path.Combine(Path.GetTempPath(), "ucamsi.txt"), "STARTUCA=1" },
                File.ReadAllLines(argsFile));
        }
    }
}
