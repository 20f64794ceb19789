namespace Elderix.Communicator.Services
{
    /// <summary>
    /// Encryption/Decryption Service
    /// </summary>
    public interface IEncryptionService
    {
        /// <summary>
        /// Encrypts the plain text
        /// </summary>
        /// <param name="plainText">Plain text</param>
        /// <returns>Encrypted Text</returns>
        string Encrypt(string plainText);

        /// <summary>
        /// Decrypts the encrypted text
        /// </summary>
        /// <param name="encryptedText">Encrypted Text</param>
        /// <returns>Plain Text</returns>
        string Decrypt(string encryptedText);
    }
}
