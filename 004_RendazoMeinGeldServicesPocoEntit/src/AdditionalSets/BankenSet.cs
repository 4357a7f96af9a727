namespace Rendazo.MeinGeld.Services.PocoEntities.AdditionalSets
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.Utils.Classes;

    /// <summary>
    /// Das Bankenverzeichnis (Tabelle BankAusHB3) der Standard-Datenquelle.
    /// </summary>
    public static class BankenSet
    {
        /// <summary>
        /// Alle Banken des Verzeichnisses. Ohne Datenquelle, oder wenn ihr Datenmodell keine Tabelle
        /// BankAusHB3 enthält, ist das Verzeichnis leer.
        /// </summary>
        public static List<BankAusHB3> Banken
        {
            get
            {
                var unitOfWork = DataProviderContainer.DefaultUnitOfWork;
                if (unitOfWork == null)
                {
                    return new List<BankAusHB3>();
                }
                try
                {
                    return unitOfWork.GetRepository<BankAusHB3>().GetAll().ToList();
                }
                catch (InvalidOperationException)
                {
                    // Das Bankenverzeichnis gehört nicht zum Datenmodell der Datenbank.
                    return new List<BankAusHB3>();
                }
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
