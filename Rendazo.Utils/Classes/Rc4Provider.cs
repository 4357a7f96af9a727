/*
 * Encrypts a password string with RC4 under a text key and stores the result as uppercase hex, two
 * characters per byte. Decryption reverses the hex step and runs the same transform, because RC4
 * XORs the data with a keystream and is its own inverse.
 */
using System;
using System.Text;

namespace Rendazo.Utils.Classes
{
    /// <summary>
    /// Verschlüsselt Kennwörter für die Ablage in den Einstellungen mit RC4; der Schlüsseltext wird als Hex-Zeichenfolge abgelegt.
    /// </summary>
    public static class Rc4Provider
    {
        /// <summary>
        /// Verschlüsselt <paramref name="password"/> mit <paramref name="key"/> und gibt das Ergebnis als Hex-Zeichenfolge zurück
        /// </summary>
        public static string EncryptRc4Password(string password, string key)
        {
            var bytes = Rc4(Encoding.UTF8.GetBytes(password ?? string.Empty), key);
            var hex = new StringBuilder(bytes.Length * 2);
            foreach (var b in bytes)
            {
                hex.Append(b.ToString("X2"));
            }

            return hex.ToString();
        }

        /// <summary>
        /// Entschlüsselt eine mit <see cref="EncryptRc4Password"/> erzeugte Hex-Zeichenfolge
        /// </summary>
        public static string DecryptRc4Password(string encryptedPassword, string key)
        {
            // Each byte takes two hex characters, so "0AFF" gives two bytes; the integer division
            // drops an odd trailing character.
            var bytes = new byte[encryptedPassword.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(encryptedPassword.Substring(i * 2, 2), 16);
            }

            return Encoding.UTF8.GetString(Rc4(bytes, key));
        }

        private static byte[] Rc4(byte[] data, string key)
        {
            // The key length is a modulo divisor below, so an empty key is rejected before any
            // work starts.
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentException("Der Schlüssel darf nicht leer sein.", nameof(key));
            }

            var keyBytes = Encoding.UTF8.GetBytes(key);
            var s = new byte[256];
            for (var i = 0; i < 256; i++)
            {
                s[i] = (byte)i;
            }

            // Key scheduling permutes the identity table by cycling through the key bytes, so the
            // same key always yields the same table.
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + keyBytes[i % keyBytes.Length]) & 0xFF;
                (s[i], s[j]) = (s[j], s[i]);
            }

            var result = new byte[data.Length];
            // Each output step swaps two table entries and XORs the data byte with the entry their
            // sum indexes.
            for (int n = 0, i = 0, j = 0; n < data.Length; n++)
            {
                i = (i + 1) & 0xFF;
                j = (j + s[i]) & 0xFF;
                (s[i], s[j]) = (s[j], s[i]);
                result[n] = (byte)(data[n] ^ s[(s[i] + s[j]) & 0xFF]);
            }

            return result;
        }
    }
}
