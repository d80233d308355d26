/*
 * Encrypts and decrypts strings with RC2 under a key made from a password. EncryptionKey hashes
 * the password, Encryptor pairs that key with a random IV chosen at construction and returns
 * Base64 cipher text, and Decryptor reverses the steps. The IV is not stored in the cipher text,
 * so Encryptor.IV has to be carried to the Decryptor constructor separately.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Encrypt_a_string
{
    public enum EncryptionAlgorithm { Rc2 }

    /// <summary>The key of an RC2 cipher made from a password.</summary>
    internal static class EncryptionKey
    {
        internal static byte[] FromPassword(string strPassword)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] bytarrKey = new byte[16];
                // The key is the first 16 bytes of the SHA-256 digest of the password's UTF-8
                // bytes, so a given password always gives the same key on both sides.
                Array.Copy(sha.ComputeHash(Encoding.UTF8.GetBytes(strPassword)), bytarrKey, 16);
                return bytarrKey;
            }
        }
    }

    /// <summary>Encrypts a string with a password under a new IV; the cipher text is Base64, one line.</summary>
    public class Encryptor
    {
        public byte[] IV;
        string mstrPassword;

        public Encryptor(EncryptionAlgorithm algorithm, string strPassword)
        {
            mstrPassword = strPassword;
            // One IV is made per Encryptor and reused for every Encrypt call on that instance.
            using (RC2 rc2 = RC2.Create()) { rc2.GenerateIV(); IV = rc2.IV; }
        }

        public string Encrypt(string strPlainText)
        {
            using (RC2 rc2 = RC2.Create())
            using (ICryptoTransform transform = rc2.CreateEncryptor(EncryptionKey.FromPassword(mstrPassword), IV))
            {
                byte[] bytarrPlain = Encoding.UTF8.GetBytes(strPlainText);
                return Convert.ToBase64String(transform.TransformFinalBlock(bytarrPlain, 0, bytarrPlain.Length));
            }
        }
    }

    /// <summary>Decrypts what Encryptor wrote, given its IV and the same password.</summary>
    public class Decryptor
    {
        byte[] mbytarrIV;

        public Decryptor(EncryptionAlgorithm algorithm, byte[] bytarrIV)
        {
            mbytarrIV = bytarrIV;
        }

        public string Decrypt(string strCipherText, string strPassword)
        {
            using (RC2 rc2 = RC2.Create())
            using (ICryptoTransform transform = rc2.CreateDecryptor(EncryptionKey.FromPassword(strPassword), mbytarrIV))
            {
                byte[] bytarrCipher = Convert.FromBase64String(strCipherText);
                // A wrong password or IV usually fails the padding check and throws
                // CryptographicException.
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(bytarrCipher, 0, bytarrCipher.Length));
            }
        }
    }
}
