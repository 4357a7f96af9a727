namespace Rendazo.Utils.Classes
{
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// Hilfsfunktionen für die Entitäten.
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// Schreibt Bytes als Hex-Text (zwei Großbuchstaben bzw. Ziffern je Byte), z.B. { 1, 171 } als "01AB".
        /// </summary>
        public static string ByteArrayToString(byte[] bytes)
        {
            if (bytes == null)
            {
                return string.Empty;
            }
            var sb = new StringBuilder(bytes.Length * 2);
            foreach (var b in bytes)
            {
                sb.Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Liest einen Hex-Text, wie ihn <see cref="ByteArrayToString"/> schreibt.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            return HexStringToByteArray(hex);
        }
    }
}
