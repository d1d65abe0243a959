/*
 * Integration tests for SFTPTools and FTPSTools against real SFTP and FTPS servers on the test
 * machine. TestServers takes its connection settings from environment variables, with built-in
 * defaults. It also reads the results back apart from the code under test: through an SFTP client,
 * through an FTPS client that checks the certificate, and through a count of open FTPS control
 * connections taken from /proc, which ties the tests to Linux. Success tests upload a uniquely
 * named file with unique content, fetch it back and delete it; failure tests point the tools at a
 * server that should be refused and expect false.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Text;
using FluentFTP;
using Middleware.Common;
using Renci.SshNet;
using Xunit;

namespace Middleware.Tests
{
    /// <summary>Servers started by .ci/servers.sh; the defaults match what it sets up.</summary>
    internal static class TestServers
    {
        /// <summary>
        /// Falls back when the variable is unset or empty.
        /// </summary>
        private static string Env(string name, string fallback) => Environment.GetEnvironmentVariable(name) is { Length: > 0 } v ? v : fallback;
        public static string User => Env("MW_TEST_USER", "mwtest");
        public static string Password => Env("MW_TEST_PASSWORD", "mwtest-Pass1");
        public static string SftpHost => Env("MW_SFTP_HOST", "127.0.0.1");
        public static int SftpPort => int.Parse(Env("MW_SFTP_PORT", "2222"));
        /// <summary>The SHA256 fingerprint of the SSH server's ed25519 host key (the one SSH.NET negotiates), as ssh-keygen -l prints it.</summary>
        public static string SftpHostKeyFingerprint => "SHA256:" + Convert.ToBase64String(SHA256.HashData(Convert.FromBase64String(
            File.ReadAllText(Env("MW_SFTP_HOST_KEY", "/etc/ssh/ssh_host_ed25519_key.pub")).Split(' ')[1]))).TrimEnd('=');
        public static string FtpsHost => Env("MW_FTPS_HOST", "127.0.0.1");
        public static string FtpsUntrustedHost => Env("MW_FTPS_UNTRUSTED_HOST", "127.0.0.2");

        public static string TempFile(string content)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>Reads a file back from the trusted FTPS server and deletes it there.</summary>
        public static string FetchFtps(string remotePath)
        {
            using var fc = new FtpClient(FtpsHost, User, Password);
            fc.EncryptionMode = FtpEncryptionMode.Explicit;
            fc.SslProtocols = SslProtocols.Tls12;
            // Accepts the certificate only when the TLS handshake reported no policy errors.
            fc.ValidateCertificate += (c, e) => e.Accept = e.PolicyErrors == SslPolicyErrors.None;
            fc.Connect();
            Assert.True(fc.Download(out byte[] bytes, remotePath));
            fc.DeleteFile(remotePath);
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>This process's TCP connections to the trusted FTPS server's control port that are still established.</summary>
        public static int OpenFtpsControlConnections()
        {
            // Collects the link targets of this process's open file descriptors; socket
            // descriptors appear as socket:[inode].
            var sockets = new DirectoryInfo("/proc/self/fd").GetFileSystemInfos().Select(f => f.LinkTarget).ToHashSet();
            return new[] { "/proc/net/tcp", "/proc/net/tcp6" }.SelectMany(File.ReadLines).Skip(1).Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                .Count(f => f[2].EndsWith("0100007F:0015") && f[3] == "01" && sockets.Contains($"socket:[{f[9]}]"));
        }
    }

    public class SFTPToolsTests
    {
        [Fact]
        public void PasswordLogin_FileArrives()
        {
            string content = "sftp " + Guid.NewGuid();
            string local = TestServers.TempFile(content);
            string remote = $"sftp-{Guid.NewGuid():N}.txt";

            // The expected fingerprint is computed from the server's own public key file, so the
            // tool must accept this server.
            Assert.True(SFTPTools.SendSFTPFile(TestServers.SftpHost, TestServers.SftpPort, TestServers.User, TestServers.Password, local, remote, TestServers.SftpHostKeyFingerprint, 1));

            using var client = new SftpClient(TestServers.SftpHost, TestServers.SftpPort, TestServers.User, TestServers.Password);
            client.Connect();
            Assert.Equal(content, client.ReadAllText(remote));
            client.DeleteFile(remote);
            File.Delete(local);
        }
    }

    // Own class so that its 15 s retry pause (inside SFTPTools) overlaps the other tests.
    public class SFTPToolsOtherHostKeyTests
    {
        [Fact]
        public void OtherHostKey_FileIsNotSent()
        {
            string local = TestServers.TempFile("not for an impostor");
            string remote = $"sftp-{Guid.NewGuid():N}.txt";

            // A well-formed fingerprint of the right length, 43 base64 characters for 32 hash
            // bytes, that matches no real key.
            Assert.False(SFTPTools.SendSFTPFile(TestServers.SftpHost, TestServers.SftpPort, TestServers.User, TestServers.Password, local, remote, "SHA256:" + new string('A', 43), 1));

            using var client = new SftpClient(TestServers.SftpHost, TestServers.SftpPort, TestServers.User, TestServers.Password);
            client.Connect();
            // A separate client with no host key check confirms that the file never arrived.
            Assert.False(client.Exists(remote));
            File.Delete(local);
        }
    }

    public class FTPSToolsTests
    {
        [Fact]
        public void UploadFromFile_Arrives()
        {
            string content = "ftps file " + Guid.NewGuid();
            string local = TestServers.TempFile(content);
            string remote = $"ftps-{Guid.NewGuid():N}.txt";

            Assert.True(FTPSTools.UploadFile(TestServers.FtpsHost, TestServers.User, TestServers.Password, local, remote, 1));
            // The upload must have closed its control connection to the server before returning.
            Assert.Equal(0, TestServers.OpenFtpsControlConnections());

            Assert.Equal(content, TestServers.FetchFtps(remote));
            File.Delete(local);
        }

        [Fact]
        public void UploadFromBytes_Arrives()
        {
            string content = "ftps bytes " + Guid.NewGuid();
            string remote = $"ftps-{Guid.NewGuid():N}.txt";

            Assert.True(FTPSTools.UploadFile(TestServers.FtpsHost, TestServers.User, TestServers.Password, Encoding.UTF8.GetBytes(content), remote, 1));
            Assert.Equal(0, TestServers.OpenFtpsControlConnections());

            Assert.Equal(content, TestServers.FetchFtps(remote));
        }
    }

    // Own class so that its 15 s retry pause (inside FTPSTools) overlaps the other tests.
    public class FTPSToolsUntrustedTests
    {
        [Fact]
        public void UntrustedCertificate_Fails()
        {
            // Confirms that something listens on port 21 of the untrusted host, so the false
            // result below comes from the certificate and not from a missing server.
            using (var listening = new TcpClient(TestServers.FtpsUntrustedHost, 21))
            {
                Assert.True(listening.Connected);
            }
            Assert.False(FTPSTools.UploadFile(TestServers.FtpsUntrustedHost, TestServers.User, TestServers.Password, Encoding.UTF8.GetBytes("x"), "never.txt", 1));
        }
    }
}
