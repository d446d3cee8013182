using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Windy.Tests
{
    /// <summary>
    /// Runs the built Windy.exe, from a copy of its folder, on its setup screen, whose Load runs
    /// the driver check with the devcon stand-in of stubs/driver.
    /// </summary>
    public class DriverSettingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private int windyId;

        public DriverSettingTests()
        {
            var built = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(dir);
            foreach (var pattern in new[] { "Windy.exe*", "SocketClient.dll", "System.*.dll" })
            {
                foreach (var file in Directory.GetFiles(built, pattern))
                {
                    File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
                }
            }
            // The config is copied from the program's own folder, where an earlier run may have
            // recorded the check.
            var settings = Settings();
            settings.AppSettings.Settings.Remove("driverSetting");
            settings.Save();
        }

        [Fact]
        public void WithNoFilterInstalledTheCheckRecordsDriverSetting()
        {
            CopyDriverStandIn();
            Start();
            Assert.True(WaitFor(() => DriverSetting() == "true"));
        }

        [Fact]
        public void WithTheFilterInstalledTheCheckWritesNothing()
        {
            CopyDriverStandIn();
            File.WriteAllText(Path.Combine(dir, "driver", "devices"), "SerialFilter SerialFilter.inf\n");
            Start();
            Assert.False(WaitFor(() => DriverSetting() != null));
            Assert.Equal("SerialFilter SerialFilter.inf\n", File.ReadAllText(Path.Combine(dir, "driver", "devices")));
        }

        [Fact]
        public void WithoutDevconTheErrorIsLoggedAndTheFormStaysOpen()
        {
            Start();
            var log = Path.Combine(dir, "log", DateTime.Now.ToString("yyyyMMdd") + ".txt");
            Assert.True(WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("devcon")));
            Assert.False(Process.GetProcessById(windyId).HasExited);
            Assert.Null(DriverSetting());
        }

        public void Dispose()
        {
            Process.GetProcessById(windyId).Kill();
            Process.GetProcessById(windyId).WaitForExit();
            Directory.Delete(dir, true);
        }

        private void CopyDriverStandIn()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            Process.Start("cp", "-r " + Path.Combine(root, "stubs", "driver") + " " + Path.Combine(dir, "driver")).WaitForExit();
        }

        private void Start()
        {
            var start = new ProcessStartInfo("mono", "Windy.exe") { WorkingDirectory = dir, UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            windyId = Process.Start(start).Id;
        }

        private Configuration Settings()
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(dir, "Windy.exe.config") };
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        private string DriverSetting()
        {
            try
            {
                return Settings().AppSettings.Settings["driverSetting"]?.Value;
            }
            catch (ConfigurationErrorsException)
            {
                // Windy.exe is saving the file just now: read it on the next try.
                return null;
            }
        }

        private static bool WaitFor(Func<bool> done)
        {
            for (var waited = 0; waited < 10000 && !done(); waited += 200)
            {
                Thread.Sleep(200);
            }
            return done();
        }
    }
}
