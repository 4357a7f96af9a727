namespace Rendazo.Utils.Classes
{
    using System;

    /// <summary>
    /// Vergleich von Bankverbindungen, die als Kontonummer/Bankleitzahl oder als IBAN/BIC vorliegen.
    /// </summary>
    public class BankverbindungUtils
    {
        /// <summary>
        /// true, wenn die Bankverbindung als IBAN (und BIC) vorliegt.
        /// </summary>
        public virtual bool IsSepa1(string kontonummerOrIban, string blzOrBic)
        {
            return SepaUtils.IsSepa(kontonummerOrIban, blzOrBic);
        }

        /// <summary>
        /// true, wenn beide Angaben dasselbe Konto bezeichnen. Kontonummern gelten ohne führende Nullen; eine
        /// deutsche IBAN wird mit Kontonummer und Bankleitzahl verglichen, die sie enthält. Fehlt auf einer
        /// Seite die Bankleitzahl bzw. BIC, entscheidet die Kontonummer bzw. IBAN allein.
        /// </summary>
        public virtual bool IsEqualBankverbindung(string kontonummer1, string blz1, string kontonummer2, string blz2)
        {
            var konto1 = SepaUtils.NormalizeIban(kontonummer1);
            var konto2 = SepaUtils.NormalizeIban(kontonummer2);
            var bank1 = SepaUtils.NormalizeIban(blz1);
            var bank2 = SepaUtils.NormalizeIban(blz2);
            if (konto1.Length == 0 || konto2.Length == 0)
            {
                return konto1.Length == 0 && konto2.Length == 0 && BankGleich(bank1, bank2);
            }

            var sepa1 = SepaUtils.IsSepa(konto1, bank1);
            var sepa2 = SepaUtils.IsSepa(konto2, bank2);
            if (sepa1 == sepa2)
            {
                return (sepa1 ? konto1 == konto2 : OhneNullen(konto1) == OhneNullen(konto2))
                    && (sepa1 ? BicGleich(bank1, bank2) : BankGleich(bank1, bank2));
            }

            // Eine Seite IBAN, die andere national: nur eine deutsche IBAN enthält Bankleitzahl und Kontonummer.
            var iban = sepa1 ? konto1 : konto2;
            var kontonummer = sepa1 ? konto2 : konto1;
            var blz = sepa1 ? bank2 : bank1;
            if (!iban.StartsWith("DE", StringComparison.Ordinal) || iban.Length != 22)
            {
                return false;
            }
            return OhneNullen(iban.Substring(12)) == OhneNullen(kontonummer)
                && (blz.Length == 0 || iban.Substring(4, 8) == blz);
        }

        private static bool BankGleich(string bank1, string bank2)
        {
            return bank1.Length == 0 || bank2.Length == 0 || bank1 == bank2;
        }

        /// <summary>
        /// BICs gleichen sich, wenn die ersten acht Stellen gleich sind ("XXX" als Filiale ist die Hauptstelle).
        /// </summary>
        private static bool BicGleich(string bic1, string bic2)
        {
            if (bic1.Length == 0 || bic2.Length == 0)
            {
                return true;
            }
            return Acht(bic1) == Acht(bic2) && Filiale(bic1) == Filiale(bic2);
        }

        private static string Acht(string bic)
        {
            return bic.Length > 8 ? bic.Substring(0, 8) : bic;
        }

        private static string Filiale(string bic)
        {
            return bic.Length > 8 ? bic.Substring(8) : "XXX";
        }

        private static string OhneNullen(string kontonummer)
        {
            var s = kontonummer.TrimStart('0');
            return s.Length == 0 ? "0" : s;
        }
    }
}
