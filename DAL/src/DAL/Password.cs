/*
 * Hashes and checks passwords with PBKDF2 over HMAC-SHA256. Hash stores a fresh random 16-byte
 * salt beside the derived key, as Base64 text joined by a colon. Verify splits that text and
 * re-derives the key from the stored salt through the same Derive.
 */
using System;
using System.Security.Cryptography;

namespace DAL
{
    /// <summary>
    /// 密码加盐哈希（PBKDF2-SHA256），库中只存“盐:哈希”，不存明文
    /// </summary>
    internal static class Password
    {
        /// <summary>
        /// 生成密码的加盐哈希，空密码仍为空
        /// </summary>
        /// <param name="pwd">明文密码</param>
        /// <returns>Base64 的“盐:哈希”</returns>
        public static string Hash(string pwd)
        {
            // Only null passes through; an empty string is salted and hashed like any other
            // password.
            if (pwd == null)
            {
                return null;
            }
            byte[] salt = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            // A 16-byte salt gives 24 Base64 characters and the 32-byte key gives 44, so the
            // result is 69 characters long; Base64 has no colon, so Verify can split on it.
            return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(Derive(pwd, salt));
        }
        /// <summary>
        /// 校验密码是否与存储的哈希相符
        /// </summary>
        /// <param name="pwd">明文密码</param>
        /// <param name="stored">库中的“盐:哈希”</param>
        /// <returns>相符返回true</returns>
        public static bool Verify(string pwd, string stored)
        {
            string[] parts = (stored ?? "").Split(':');
            if (pwd == null || parts.Length != 2)
            {
                return false;
            }
            try
            {
                byte[] hash = Convert.FromBase64String(parts[1]);
                byte[] actual = Derive(pwd, Convert.FromBase64String(parts[0]));
                // Starting from the XOR of the two lengths makes keys of different length unequal,
                // and the loop checks every byte without stopping at the first mismatch.
                int diff = hash.Length ^ actual.Length;
                for (int i = 0; i < hash.Length && i < actual.Length; i++)
                {
                    diff |= hash[i] ^ actual[i];
                }
                return diff == 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
        private static byte[] Derive(string pwd, byte[] salt)
        {
            // Changing the iteration count, algorithm or key length makes every stored hash fail
            // Verify.
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(pwd, salt, 100000, HashAlgorithmName.SHA256))
            {
                return kdf.GetBytes(32);
            }
        }
    }
}
