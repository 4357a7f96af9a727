using System;
using System.IO;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.Utils.Classes;
using Rendazo.MeinGeld.Services.PocoEntities.AdditionalSets;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Angaben eines Kontos, die die Dialoge und Belege zeigen.
    /// </summary>
    public partial class Konto
    {
        /// <summary>IBAN in Vierergruppen</summary>
        public string IbanSeparated => SepaUtils.SeparateIban(IBAN);

        /// <summary>Die Bank des Kontos (nach BLZ, sonst nach IBAN)</summary>
        public BankAusHB3 Bank => BankenSet.GetBank(BLZ) ?? BankenSet.GetBankFromIban(IBAN);

        /// <summary>Wie genau das Konto abgeglichen wird</summary>
        public AbgleichGenauigkeitStufe AbgleichGenauigkeitEnum => (AbgleichGenauigkeitStufe)AbgleichGenauigkeit;

        /// <summary>Kredit- oder Hypothekenkonto?</summary>
        public bool IsKreditOrHypothek =>
            Kontoart == AccountType.Darlehenskonto || Kontoart == AccountType.Ratenkredit || Kontoart == AccountType.Hypothekenkonto ||
            Kontoart == AccountType.Baudarlehenskonto || Kontoart == AccountType.Annuitätendarlehen || Kontoart == AccountType.Dispokredit;

        /// <summary>Depot mit Wertpapieren?</summary>
        public bool IsWertpapierDepot =>
            Kontoart == AccountType.Wertpapierdepot || Kontoart == AccountType.Aktiendepot || Kontoart == AccountType.Fondsdepot ||
            Kontoart == AccountType.OnlineDepot || Kontoart == AccountType.DepotOnline || Kontoart == AccountType.FinTsDepot;

        /// <summary>Logo der Bank: die Datei "Logos\&lt;BLZ&gt;.png" im Programmordner, null, wenn es keine gibt</summary>
        public string Logo
        {
            get
            {
                if (string.IsNullOrEmpty(BLZ))
                {
                    return null;
                }
                string datei = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logos", BLZ + ".png");
                return File.Exists(datei) ? datei : null;
            }
        }
    }
}
