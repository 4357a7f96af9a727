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
    }
}
