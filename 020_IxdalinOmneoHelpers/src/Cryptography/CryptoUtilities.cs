namespace Ixdalin.Dalrenex.Cryptography
{
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Cryptographic helpers of the firmware upload tool.
    /// </summary>
    public static class CryptoUtilities
    {
        /// <summary>
        /// Fixed salt of the PSK derivation: the same passphrase gives the same key in the tool and in a device.
        /// </summary>
        private static readonly byte[] PskSalt = Encoding.ASCII.GetBytes("OMNEO-PSK");

        /// <summary>
        /// Iterations of the PSK derivation.
        /// </summary>
        private const int PskIterations = 10000;

        /// <summary>
        /// Derives a pre-shared key from a passphrase: PBKDF2 with HMAC-SHA256 (salt "OMNEO-PSK", 10000 iterations).
        /// </summary>
        /// <param name="password">The passphrase.</param>
        /// <param name="length">Length of the key in bytes.</param>
        /// <returns>The key, exactly <paramref name="length"/> bytes.</returns>
        public static byte[] DerivePskFromPassword(string password, int length)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(password), PskSalt, PskIterations, HashAlgorithmName.SHA256))
            {
                return pbkdf2.GetBytes(length);
            }
        }
    }
}
