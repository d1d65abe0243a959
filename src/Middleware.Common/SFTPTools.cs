/*
 * Uploads a local file over SFTP with password login, retrying on any failure. The server is
 * trusted only when its SHA-256 host key fingerprint equals the expected value.
 */
using System;
using System.IO;
using Renci.SshNet;
using System.Threading;

namespace Middleware.Common
{
    public class SFTPTools
    {
        public static Boolean SendSFTPFile(string hostname, int port, string username, string password, string filenameToSend, string remoteFilePath, string hostKeyFingerprint, int maxTries = 3)
        {
            String targetErrorText = string.Empty;
            Boolean successful = false;
            int retryDelaySeconds = 15;

            for (int tryNumber = 1; ((!successful) && (tryNumber <= maxTries)); tryNumber++)
            {
                try
                {
                    using (var client = new SftpClient(hostname, port, username, password))
                    {
                        // hostKeyFingerprint as ssh-keygen -l prints it: "SHA256:<base64>"
                        client.HostKeyReceived += (sender, e) => e.CanTrust = hostKeyFingerprint == "SHA256:" + e.FingerPrintSHA256;
                        // The local file is opened before connecting. A missing or locked file
                        // therefore also fails the attempt and is retried with the same 15-second
                        // waits.
                        using (var fs = new FileStream(filenameToSend, FileMode.Open))
                        {
                            client.Connect();
                            client.UploadFile(fs, remoteFilePath);
                        }
                    }
                    successful = true;
                }
                catch (Exception exception)
                {
                    targetErrorText = exception.Message;
                    successful = false;
                    // The wait follows every failure, including the last. With maxTries 3, a
                    // persistent failure returns false after about 45 seconds plus connection
                    // time.
                    System.Threading.Thread.Sleep(retryDelaySeconds * 1000);
                }
            }
            return successful;
        }
    }
}
