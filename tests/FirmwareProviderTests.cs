/*
 * A shared xUnit class fixture starts python3's pyftpdlib on a free loopback port, with fixed
 * credentials, and serves a temporary copy of stubs/firmware. It waits until the port accepts TCP,
 * and on dispose it kills the server and deletes the whole temporary tree. The tests build
 * FtpFirmwareProvider against that server, or against a port with nothing listening, and build the
 * internal LocalFirmwareProvider by reflection. They check how listings are filtered, that
 * downloads are checked, that a bad checksum or a dead server is handled, and that a local folder
 * is listed. Each test takes its own fresh folder from NewFolder, so tests sharing the one server
 * do not collide.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Nordavo.Configurator.FirmwareUpdate;
using Nordavo.Shared.Exceptions;
using Xunit;

namespace Nordavo.Tests
{
    /// <summary>
    /// Debian's pyftpdlib serving a temp copy of stubs/firmware on a free 127.0.0.1 port.
    /// </summary>
    public sealed class FtpServerFixture : IDisposable
    {
        /// <summary>
        /// For example, in "FAST2804v5_5.28a4N_TT.bin" this matches "5.28a4N_TT": 5, a dot, 28,
        /// then \S* gives back characters until "_TT" fits.
        /// </summary>
        public const string Pattern = @"\d\.\d{2}\S*_TT";
        public const int RetryTimeout = 1;
        /// <summary>
        /// Field initializers run before the constructor, so this unique temporary root exists
        /// before Folder and every NewFolder are created under it; Dispose deletes the root
        /// recursively.
        /// </summary>
        private readonly string _root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nordavo-" + Guid.NewGuid().ToString("N"))).FullName;
        public readonly string Folder;
        public readonly int Port = FreePort();
        private readonly Process _server;

        public FtpServerFixture()
        {
            Folder = NewFolder();
            // The stub files are copied into the served folder, so tests can add subfolders there,
            // such as "bad", without touching stubs/firmware.
            foreach (string file in Directory.GetFiles(StubFolder()))
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            // pyftpdlib options: -i is the bind address, -p the port, -u and -P the user and
            // password that Provider passes, and -d the served folder, which is quoted in case the
            // path has spaces.
            var start = new ProcessStartInfo("/usr/bin/python3",
                string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -u firmware -P firmware -d \"{1}\"", Port, Folder))
                { UseShellExecute = false, RedirectStandardError = true };
            _server = Process.Start(start);
            // Standard error is redirected and read asynchronously into a handler that does
            // nothing, so the server's log output is drained and cannot fill the pipe and stall
            // the server.
            _server.ErrorDataReceived += delegate { };
            _server.BeginErrorReadLine();
            // The loop polls for up to 100 tries, 100 ms apart (about 10 s), and the first
            // connection that succeeds ends the constructor.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("pyftpdlib did not start on port " + Port);
        }

        public FtpFirmwareProvider Provider(string path, string downloadFolder)
        {
            return new FtpFirmwareProvider("ftp://127.0.0.1:" + Port + "/" + path, "firmware", "firmware", RetryTimeout, downloadFolder, Pattern);
        }

        public static string StubFolder()
        {
            // The search walks up from the test binaries' folder to the first ancestor that
            // contains stubs/firmware, so it works from any output folder depth.
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string folder = Path.Combine(dir.FullName, "stubs", "firmware");
                if (Directory.Exists(folder)) return folder;
            }
            throw new DirectoryNotFoundException("stubs/firmware");
        }

        public string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(_root, Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>LocalFirmwareProvider is internal: built by its type name, as the unity configuration builds it.</summary>
        public static IFirmwareProvider LocalProvider(string folder)
        {
            // Activator matches (folder, Pattern) to the type's constructor by position; because
            // the type is looked up by its name string, a rename shows up only at run time, as a
            // null type.
            return (IFirmwareProvider)Activator.CreateInstance(typeof(IFirmwareProvider).Assembly.GetType("Nordavo.Configurator.FirmwareUpdate.LocalFirmwareProvider"), folder, Pattern);
        }

        public static int FreePort()
        {
            // Binding to port 0 lets the OS choose an unused port, which is read back before the
            // listener is released.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // The server is killed only if it is still running, and the test waits up to 5 s for
            // it to exit before deleting the folder it serves.
            if (!_server.HasExited) _server.Kill();
            _server.WaitForExit(5000);
            Directory.Delete(_root, true);
        }
    }

    public class FirmwareProviderTests : IClassFixture<FtpServerFixture>
    {
        private const string Newer = "FAST2804v5_5.28a4N_TT.bin";
        private readonly FtpServerFixture _ftp;

        public FirmwareProviderTests(FtpServerFixture ftp)
        {
            _ftp = ftp;
        }

        [Fact]
        public void ServerListsOnlyFirmwareWithMd5AndItDownloadsChecked()
        {
            string downloads = _ftp.NewFolder();
            IFirmwareProvider provider = _ftp.Provider("", downloads);

            // Exactly this one name is expected, so the listing must leave out every other file in
            // the served folder.
            Assert.Equal(new[] { Newer }, provider.GetFirmwareList());
            string path = provider.GetFirmware(Newer);
            // The download must match the stub original byte for byte.
            Assert.Equal(File.ReadAllBytes(Path.Combine(FtpServerFixture.StubFolder(), Newer)), File.ReadAllBytes(path));
        }

        [Fact]
        public void ChecksumThatDoesNotMatchGivesNoPath()
        {
            // This subfolder sits inside the served root, so the server reaches it as the path
            // "bad".
            string bad = Directory.CreateDirectory(Path.Combine(_ftp.Folder, "bad")).FullName;
            File.Copy(Path.Combine(_ftp.Folder, Newer), Path.Combine(bad, Newer));
            File.WriteAllText(Path.Combine(bad, Newer + ".md5"), "00000000000000000000000000000000\n");

            // A failed check is reported as an empty string, not as an exception.
            Assert.Equal(string.Empty, _ftp.Provider("bad", _ftp.NewFolder()).GetFirmware(Newer));
        }

        [Fact]
        public void StoppedServerRaisesFtpNotAvailableForTheUpdateStep()
        {
            // A freshly freed port has no server behind it, so the connection is refused.
            var provider = new FtpFirmwareProvider("ftp://127.0.0.1:" + FtpServerFixture.FreePort() + "/", "firmware", "firmware",
                FtpServerFixture.RetryTimeout, _ftp.NewFolder(), FtpServerFixture.Pattern);

            Assert.Throws<FtpNotAvailableException>(() => provider.GetFirmwareList());
        }

        [Fact]
        public void LocalFolderGivesMatchingFirmwareAndNothingWhenMissing()
        {
            string folder = _ftp.NewFolder();
            File.Copy(Path.Combine(FtpServerFixture.StubFolder(), Newer), Path.Combine(folder, Newer));
            // "readme.txt" does not match Pattern, so it must not appear in the listing.
            File.WriteAllText(Path.Combine(folder, "readme.txt"), "not firmware");

            IFirmwareProvider provider = FtpServerFixture.LocalProvider(folder);
            IFirmwareProvider missing = FtpServerFixture.LocalProvider(Path.Combine(folder, "none"));

            Assert.Equal(new[] { Newer }, provider.GetFirmwareList());
            Assert.True(File.Exists(provider.GetFirmware(Newer)));
            // A folder that does not exist gives an empty list rather than an exception.
            Assert.Empty(missing.GetFirmwareList());
        }
    }
}
