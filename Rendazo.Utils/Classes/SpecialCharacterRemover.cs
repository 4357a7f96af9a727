using System.Linq;

namespace Rendazo.Utils.Classes
{
    /// <summary>
    /// Entfernt Sonderzeichen aus Texten, damit Empfänger und Verwendungszwecke unabhängig von Satzzeichen und Leerraum verglichen werden können.
    /// </summary>
    public class SpecialCharacterRemover
    {
        /// <summary>
        /// Der Text nur mit Buchstaben und Ziffern, z. B. "Müller, H.-P." wird "MüllerHP" (null wird leer).
        /// </summary>
        public string EntferneSonderzeichen(string text)
        {
            return text == null ? string.Empty : new string(text.Where(char.IsLetterOrDigit).ToArray());
        }
    }
}
