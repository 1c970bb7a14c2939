using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Dart.ActivateLicense
{
    internal class TrialLicUtil
    {
        internal static DateTime DecodeLicenseKey(string licenseKey)
        {
            // The key needs at least one '-'. The text after the first dash must be Base64 3DES
            // ciphertext of a decimal tick count. A key without a dash throws
            // IndexOutOfRangeException, and bad text throws FormatException.
            return new DateTime(
                Convert.ToInt64(
                    Decrypt(licenseKey.Split(new[] {'-'})[1])
                )
            );
        }

        /// <summary>
        ///     Get a encryption/decryption transform object
        /// </summary>
        private static ICryptoTransform GetCryptoTransform(bool encrypt)
        {
            using (var des = TripleDES.Create())
            {
                var des3Key = Encoding.ASCII.GetBytes(@"<3DES-KEY-16CHR>");
                // Key and IV must match those used to encrypt trial keys.
                var des3Iv = Encoding.ASCII.GetBytes("<IV-8CH>");


                // return the triple des encryption/decryption transformer
                return encrypt
                    ? des.CreateEncryptor(des3Key, des3Iv)
                    : des.CreateDecryptor(des3Key, des3Iv);
            }
        }

        /// <summary>
        ///     Decrypt a piece of data
        /// </summary>
        private static string Decrypt(string dataToDecrypt)
        {
            // create a byte data array to hold the encrypted data
            byte[] data;

            // get an instance of the encrypting cyptostream given the
            // the stream that contain the data to be decrypted along with
            // a "decryption" mode descriptor. 
            using (var ms = new MemoryStream(Convert.FromBase64String(dataToDecrypt)))
            {
                var cs = new CryptoStream(ms, GetCryptoTransform(false), CryptoStreamMode.Read);

                // create a data buffer the size of the encoded data we are about to
                // read. since the encoded data is larger than the decrypted
                // data, this buffer is big enough. 
                data = new byte[dataToDecrypt.Length];

                // read the decrypted data from the crypto stream.
                var bytesRead = 0;
                // Bounded by the Base64 string length, which is always longer than the bytes it
                // decodes to, so the buffer cannot overflow.
                while (bytesRead < dataToDecrypt.Length)
                {
                    // Read may return fewer bytes than asked, so keep reading until it returns
                    // zero.
                    var len = cs.Read(data, bytesRead, data.Length - bytesRead);
                    if (len == 0) break;

                    bytesRead += len;
                }

                var decoder = new ASCIIEncoding();
                return decoder.GetString(data, 0, bytesRead);
            }
        }
    }
}
