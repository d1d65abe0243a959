/*
 * Computes MD5 digests and returns them as hexadecimal text. One overload hashes a string's UTF-8
 * bytes; the other hashes a byte array directly.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Middleware.Common
{
    public class EncryptionTools
    {

        public static string GetMd5Hash(string input)
        {
            // Use input string to calculate MD5 hash
            using (MD5 md5 = MD5.Create())
            {
                byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
                byte[] hashBytes = md5.ComputeHash(inputBytes);

                // Convert the byte array to hexadecimal string
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    // Each byte becomes two lowercase hex digits, so the 16-byte digest yields a
                    // 32-character string.
                    sb.Append(hashBytes[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }

        public static string GetMd5Hash(byte[] input)
        {
            MD5 md5 = MD5.Create();
            byte[] hash = md5.ComputeHash(input);
            StringBuilder sb = new StringBuilder();
            foreach (byte t in hash)
            {
                // Uppercase here, so the same bytes hashed through the two overloads give strings
                // that differ only in letter case.
                sb.Append(t.ToString("X2"));
            }
            return sb.ToString();
        }

    }
}
