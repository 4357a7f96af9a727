namespace Rendazo.MeinGeld.Services.PocoEntities.AdditionalSets
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Rendazo.Utils.Classes;

    /// <summary>
    /// Das Bankenverzeichnis (BankAusHB3), das mit dem Programm ausgeliefert wird: die Datei
    /// Bankenverzeichnis.txt neben dem Programm, nach einer Kopfzeile eine Bank je Zeile
    /// (BLZ;BIC;Bankname;PLZ;Ort;Web).
    /// </summary>
    public static class BankenSet
    {
        private static List<BankAusHB3> _banken;

        /// <summary>
        /// Alle Banken des Verzeichnisses, beim ersten Zugriff aus der Datei gelesen.
        /// </summary>
        public static List<BankAusHB3> Banken
        {
            get
            {
                return _banken ??= File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Bankenverzeichnis.txt"))
                    .Skip(1)
                    .Select(zeile => zeile.Split(';'))
                    .Select(f => new BankAusHB3 { BLZ = f[0], BIC = f[1], Bankname = f[2], PLZ = int.Parse(f[3]), Ort = f[4], Web = f[5] })
                    .ToList();
            }
        }

        /// <summary>
        /// Die Bank zu einer Bankleitzahl; null, wenn das Verzeichnis sie nicht enthält.
        /// </summary>
        public static BankAusHB3 GetBank(string blz)
        {
            if (string.IsNullOrWhiteSpace(blz))
            {
                return null;
            }
            var gesucht = blz.Replace(" ", string.Empty);
            return Banken.FirstOrDefault(b => b.BLZ != null && b.BLZ.Replace(" ", string.Empty) == gesucht);
        }

        /// <summary>
        /// Die Bank zu einer deutschen IBAN (Stellen 5 bis 12 sind die Bankleitzahl); null sonst.
        /// </summary>
        public static BankAusHB3 GetBankFromIban(string iban)
        {
            iban = SepaUtils.NormalizeIban(iban);
            if (iban.Length != 22 || !iban.StartsWith("DE", StringComparison.Ordinal))
            {
                return null;
            }
            return GetBank(iban.Substring(4, 8));
        }
    }
}
