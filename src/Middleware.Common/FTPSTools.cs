/*
 * Uploads a file to a server over FTP with explicit TLS 1.2, either from a local path or from an
 * in-memory byte array. Each overload retries up to maxTries times and builds a fresh client for
 * each attempt. The server certificate is accepted only when validation reports no policy errors.
 * The outcome is reported as a boolean rather than as an exception.
 */
using System;
using System.Net.Security;
using FluentFTP;
using System.Threading;
using System.Security.Authentication;

namespace Middleware.Common
{
    public class FTPSTools
    {
        /// <summary>
        /// remoteFileExistsBehavior defaults to overwriting an existing remote file. A maxTries of
        /// zero or less skips the loop and returns false.
        /// </summary>
        public static Boolean UploadFile(string hostname, string username, string password, string filenameToSend, string remoteFilePath, int maxTries = 3, FtpRemoteExists remoteFileExistsBehavior = FtpRemoteExists.Overwrite)
        {
            String targetErrorText = string.Empty;
            Boolean successful = false;
            int retryDelaySeconds = 15;

            // The loop stops at the first attempt that completes without an exception. With the
            // default of 3, at most three connections are opened.
            for (int tryNumber = 1; ((!successful) && (tryNumber <= maxTries)); tryNumber++)
            {
                try
                {
                    using FtpClient fc = new FtpClient(hostname, username, password);
                    fc.EncryptionMode = FtpEncryptionMode.Explicit;
                    fc.SslProtocols = SslProtocols.Tls12;  //This will tell to the client its a secure connection
                    fc.ValidateCertificate += new FtpSslValidation(OnValidateCertificate);
                    // The validation handler is attached before Connect so that it takes part in
                    // the TLS handshake.
                    fc.Connect();
                    fc.UploadFile(filenameToSend, remoteFilePath, remoteFileExistsBehavior);
                    successful = true;
                }
                catch (Exception exception)
                {
                    targetErrorText = exception.Message;
                    successful = false;
                    // Every failed attempt waits 15 seconds, including the last one. Three
                    // failures therefore take at least 45 seconds before false is returned.
                    System.Threading.Thread.Sleep(retryDelaySeconds * 1000);
                }
            }
            void OnValidateCertificate(FtpClient control, FtpSslValidationEventArgs ef)
            {
                // Any certificate error, such as a name mismatch or a chain error, leaves Accept
                // false. The connection then fails and counts as a failed attempt.
                ef.Accept = ef.PolicyErrors == SslPolicyErrors.None;
            }
            return successful;
        }

        public static Boolean UploadFile(string hostname, string username, string password, byte[] filenameDataToSend, string remoteFilePath, int maxTries = 3, FtpRemoteExists remoteFileExistsBehavior = FtpRemoteExists.Overwrite)
        {
            String targetErrorText = string.Empty;
            Boolean successful = false;
            int retryDelaySeconds = 15;

            for (int tryNumber = 1; ((!successful) && (tryNumber <= maxTries)); tryNumber++)
            {
                try
                {
                    using FtpClient fc = new FtpClient(hostname, username, password);
                    fc.EncryptionMode = FtpEncryptionMode.Explicit;
                    fc.SslProtocols = SslProtocols.Tls12;  //This will tell to the client its a secure connection
                    fc.ValidateCertificate += new FtpSslValidation(OnValidateCertificate);
                    fc.Connect();
                    // Uploads the bytes from memory instead of reading a local file. Otherwise
                    // this overload follows the same retry path as the one above.
                    fc.Upload(filenameDataToSend, remoteFilePath, remoteFileExistsBehavior);
                    successful = true;
                }
                catch (Exception exception)
                {
                    targetErrorText = exception.Message;
                    successful = false;
                    System.Threading.Thread.Sleep(retryDelaySeconds * 1000);
                }
            }
            void OnValidateCertificate(FtpClient control, FtpSslValidationEventArgs ef)
            {
                ef.Accept = ef.PolicyErrors == SslPolicyErrors.None;
            }
            return successful;
        }
    }
}
