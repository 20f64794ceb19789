/*
 * Turns strings into Base64 text and back with DES in CBC mode, using a key and IV fixed in the
 * constructor. Because every instance uses the same key and IV, identical input always gives
 * identical output and any instance can decrypt another's result. Encrypt lets exceptions
 * propagate, while Decrypt logs them and returns an empty string.
 */
namespace Elderix.Communicator.Services
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using Common.Logging;

    public class EncryptionService : IEncryptionService
    {
        private DES des;
        private readonly ILog logger = LogManager.GetLogger<EncryptionService>();
        /// <summary>
        /// Shared by all instances; changing either array makes all previously stored text
        /// undecryptable.
        /// </summary>
        private readonly byte[] key = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
        private readonly byte[] iv = new byte[] { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88 };

        public EncryptionService()
        {
            this.des = new DESCryptoServiceProvider();
            this.des.Key = this.key;
            this.des.IV = this.iv;
            this.des.Mode = CipherMode.CBC;
        }

        public string Encrypt(string plainText)
        {
            MemoryStream memoryStream = null;
            CryptoStream cryptoStream = null;
            string encryptedString = null;

            // Null is treated as empty, so Decrypt returns "" for both. Even empty input produces
            // one padded 8-byte block, which Base64 renders as 12 characters.
            string valueToEncrypt = plainText == null ? String.Empty : plainText;

            try
            {
                memoryStream = new MemoryStream();
                cryptoStream = new CryptoStream(memoryStream, this.des.CreateEncryptor(), CryptoStreamMode.Write);

                byte[] plaintextBytes = Encoding.UTF8.GetBytes(valueToEncrypt);
                cryptoStream.Write(plaintextBytes, 0, plaintextBytes.Length);
                // Writes the last padded block; it must run before ToArray, or the output would
                // lack its final bytes.
                cryptoStream.FlushFinalBlock();

                byte[] cipherBytes = memoryStream.ToArray();

                encryptedString = Convert.ToBase64String(cipherBytes);

                cryptoStream.Close();
                memoryStream.Close();
            }
            finally
            {
                if (cryptoStream != null)
                {
                    cryptoStream.Dispose();
                }
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }

            return encryptedString;
        }

        public string Decrypt(string encryptedText)
        {
            // Null and empty input return "" without touching the cipher.
            if (string.IsNullOrEmpty(encryptedText))
            {
                return string.Empty;
            }

            MemoryStream memoryStream = null;
            CryptoStream cryptoStream = null;
            string plainString = string.Empty;

            try
            {
                byte[] cipherBytes = Convert.FromBase64String(encryptedText);
                memoryStream = new MemoryStream(cipherBytes);

                cryptoStream = new CryptoStream(memoryStream, this.des.CreateDecryptor(), CryptoStreamMode.Read);

                // The ciphertext length is always enough, because padding makes plaintext shorter
                // than its ciphertext.
                byte[] plainBytes = new byte[cipherBytes.Length];
                plainBytes.Initialize();

                int decryptedCount = cryptoStream.Read(plainBytes, 0, cipherBytes.Length);
                // Zero bytes decrypted, as for an encrypted empty string, leaves the result empty.
                if (decryptedCount > 0)
                {
                    plainString = Encoding.UTF8.GetString(plainBytes, 0, decryptedCount);
                }

                cryptoStream.Close();
                memoryStream.Close();
            }

            catch (Exception ex)
            {
                // Bad Base64 or bad padding lands here; the error is logged and the still-empty
                // plainString is returned, so callers see the same result as for empty input.
                this.logger.Error("EncryptionService: Decrypting failed", ex);
            }

            finally
            {
                if (cryptoStream != null)
                {
                    cryptoStream.Dispose();
                }
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }

            return plainString;
        }
    }
}
