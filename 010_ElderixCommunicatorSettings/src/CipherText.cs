using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;

namespace Elderix.Communicator.Settings
{
    /// <summary>
    /// Used to store encrypted text in persisted settings files.
    /// </summary>
    [Serializable]
    internal class CipherText : ISerializable
    {
        /// <summary>
        /// The cipher text.
        /// </summary>
        private readonly string text;

        /// <summary>
        /// Initializes a new instance of the <see cref="CipherText"/> class.
        /// </summary>
        public CipherText()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CipherText"/> class.
        /// </summary>
        /// <param name="text">The text.</param>
        public CipherText(string text)
        {
            this.text = Encrypt(text);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CipherText"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public CipherText(SerializationInfo info, StreamingContext context)
        {
            this.text = info.GetString("text");
        }

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("text", this.text);
        }

        /// <summary>
        /// Returns the plain text.
        /// </summary>
        /// <returns></returns>
        public string GetPlainText()
        {
            return Decrypt(this.text);
        }

        /// <summary>
        /// Protects the text with the current user's Windows data protection key, which the
        /// program does not carry.
        /// </summary>
        internal static string Encrypt(string plainText)
        {
            return plainText == null ? null : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(plainText), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Reads text protected by <see cref="Encrypt"/>, or text stored before as Triple DES
        /// with the default key.
        /// </summary>
        internal static string Decrypt(string cipherText)
        {
            try
            {
                return cipherText == null ? null : Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(cipherText), null, DataProtectionScope.CurrentUser));
            }
            catch (CryptographicException)
            {
                return TripleDESEncryptor.Decrypt(cipherText, TripleDESEncryptor.DefaultEncryptionKey);
            }
        }
    }
}
