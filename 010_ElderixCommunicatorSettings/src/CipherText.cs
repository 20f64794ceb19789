using System;
using System.Runtime.Serialization;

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
            // The key parameter is omitted, which uses the default key.
            this.text = TripleDESEncryptor.Encrypt(text);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CipherText"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public CipherText(SerializationInfo info, StreamingContext context)
        {
            // The value stays encrypted after loading. It is only decrypted when GetPlainText is
            // called.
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
            // Only the encrypted form is written, under the name "text", which is the name the
            // serialization constructor reads.
            info.AddValue("text", this.text);
        }

        /// <summary>
        /// Returns the plain text.
        /// </summary>
        /// <returns></returns>
        public string GetPlainText()
        {
            // Decrypts with the default key, the same one used for encryption.
            byte[] key = TripleDESEncryptor.DefaultEncryptionKey;
            // This only returns the original text if it was encrypted with the default key, as the
            // text constructor does.
            return TripleDESEncryptor.Decrypt(this.text, key);
        }
    }
}
