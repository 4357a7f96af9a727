namespace Rendazo.Utils.Classes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Prüfung und Darstellung von IBAN und BIC.
    /// </summary>
    public static partial class SepaUtils
    {
        #region Felder

        /// <summary>
        /// Länge der IBAN je Land (ISO 13616, SEPA-Länder und häufige weitere).
        /// </summary>
        private static readonly Dictionary<string, int> IbanLaengen = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            { "AD", 24 }, { "AT", 20 }, { "BE", 16 }, { "BG", 22 }, { "CH", 21 }, { "CY", 28 }, { "CZ", 24 },
            { "DE", 22 }, { "DK", 18 }, { "EE", 20 }, { "ES", 24 }, { "FI", 18 }, { "FO", 18 }, { "FR", 27 },
            { "GB", 22 }, { "GI", 23 }, { "GL", 18 }, { "GR", 27 }, { "HR", 21 }, { "HU", 28 }, { "IE", 22 },
            { "IS", 26 }, { "IT", 27 }, { "LI", 21 }, { "LT", 20 }, { "LU", 20 }, { "LV", 21 }, { "MC", 27 },
            { "MT", 31 }, { "NL", 18 }, { "NO", 15 }, { "PL", 28 }, { "PT", 25 }, { "RO", 24 }, { "SE", 24 },
            { "SI", 19 }, { "SK", 24 }, { "SM", 27 }, { "VA", 22 }, { "TR", 26 }, { "IL", 23 }, { "SA", 24 },
        };

        private static readonly Regex IbanForm = new Regex(@"^[A-Z]{2}[0-9]{2}[A-Z0-9]{11,30}$", RegexOptions.Compiled);
        private static readonly Regex BicForm = new Regex(@"^[A-Z]{4}[A-Z]{2}[A-Z0-9]{2}([A-Z0-9]{3})?$", RegexOptions.Compiled);

        #endregion Felder

        #region Methoden

        /// <summary>
        /// Entfernt Leerzeichen und macht Buchstaben groß.
        /// </summary>
        public static string NormalizeIban(string iban)
        {
            return string.IsNullOrEmpty(iban) ? string.Empty : new string(iban.Where(c => !char.IsWhiteSpace(c)).ToArray()).ToUpperInvariant();
        }

        /// <summary>
        /// true, wenn die Bankverbindung als IBAN (und BIC) vorliegt: die Kontonummer beginnt mit dem
        /// Länderkürzel und der zweistelligen Prüfziffer einer IBAN.
        /// </summary>
        /// <param name="kontonummerOrIban">Kontonummer oder IBAN.</param>
        /// <param name="blzOrBic">Bankleitzahl oder BIC (für die Entscheidung nicht nötig).</param>
        public static bool IsSepa(this string kontonummerOrIban, string blzOrBic)
        {
            var iban = NormalizeIban(kontonummerOrIban);
            return iban.Length >= 4 && char.IsLetter(iban[0]) && char.IsLetter(iban[1]) && char.IsDigit(iban[2]) && char.IsDigit(iban[3]);
        }

        /// <summary>
        /// Prüft Form, Länge des Landes und Prüfziffer (Modulo 97 nach ISO 7064) einer IBAN.
        /// </summary>
        public static bool IsIbanValid(string iban)
        {
            iban = NormalizeIban(iban);
            if (!IbanForm.IsMatch(iban))
            {
                return false;
            }

            int laenge;
            if (IbanLaengen.TryGetValue(iban.Substring(0, 2), out laenge) && laenge != iban.Length)
            {
                return false;
            }

            // Die ersten vier Zeichen ans Ende, Buchstaben als Zahlen 10..35, Rest modulo 97 muss 1 sein.
            var umgestellt = iban.Substring(4) + iban.Substring(0, 4);
            var rest = 0;
            foreach (var c in umgestellt)
            {
                var wert = char.IsDigit(c) ? c - '0' : c - 'A' + 10;
                rest = wert > 9 ? ((rest * 100) + wert) % 97 : ((rest * 10) + wert) % 97;
            }
            return rest == 1;
        }

        /// <summary>
        /// Prüft die Form einer BIC (ISO 9362): 4 Buchstaben Bank, 2 Buchstaben Land, 2 Zeichen Ort, optional 3
        /// Zeichen Filiale.
        /// </summary>
        public static bool IsBicValid(string bic)
        {
            return !string.IsNullOrEmpty(bic) && BicForm.IsMatch(NormalizeIban(bic));
        }

        /// <summary>
        /// Schreibt die IBAN in Vierergruppen, z.B. "DE89 3704 0044 0532 0130 00".
        /// </summary>
        public static string SeparateIban(string iban)
        {
            iban = NormalizeIban(iban);
            var sb = new StringBuilder();
            for (var i = 0; i < iban.Length; i++)
            {
                if (i > 0 && i % 4 == 0)
                {
                    sb.Append(' ');
                }
                sb.Append(iban[i]);
            }
            return sb.ToString();
        }

        #endregion Methoden
    }
}
