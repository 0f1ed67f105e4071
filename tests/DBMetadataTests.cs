/*
 * Checks that DBMetadata.DecryptData reverses Encrypt. Encrypt derives a 32-byte key with
 * PasswordDeriveBytes over SHA1 with 2 iterations, AES-encrypts the UTF-8 text with a fixed ASCII
 * IV and returns Base64. The assembly attribute runs the tests one at a time, so the tests that
 * assign the static DBMetadata.ConnectionString never run together.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

using MigrationRunner;

using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MigrationRunner.Tests
{
    public class DBMetadataTests
    {
        /// <summary>
        /// Encrypts with the placeholder pass phrase, salt and IV that DBMetadata holds.
        /// </summary>
        public static string Encrypt(string plainText)
        {
            byte[] key = new PasswordDeriveBytes("PASSPHRASE_PLACEHOLDER", Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"), "SHA1", 2).GetBytes(32);
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(key, Encoding.ASCII.GetBytes("PLACEHOLDER_IV16")))
            {
                byte[] plain = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        [Fact]
        public void DecryptDataReadsTextEncryptedWithTheStoredValuesAndThrowsOnPlainText()
        {
            // The arguments repeat Encrypt's pass phrase, salt, hash name and iteration count, so
            // the round trip must return the same text.
            Assert.Equal("tenant password", DBMetadata.DecryptData(Encrypt("tenant password"),
                "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, 256));
            // "plain pass!" holds a space and '!', which are not Base64 characters, and must throw
            // FormatException.
            Assert.Throws<FormatException>(() => DBMetadata.DecryptData("plain pass!",
                "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, 256));
        }
    }
}
