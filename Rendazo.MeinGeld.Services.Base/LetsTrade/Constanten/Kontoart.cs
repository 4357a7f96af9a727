using System.Collections.Generic;
using Rendazo.MeinGeld.Services.LicenseAccess;

namespace Rendazo.MeinGeld.LetsTrade.Constanten
{
    /// <summary>
    /// Eine Kontoart, die der Kontoassistent zur Auswahl anbietet, mit ihrem Kontotyp und ihrer Gruppe.
    /// </summary>
    public class Kontoart
    {
        public Kontoart(int kontoTypId, AccountTypes accountType, string gruppe)
        {
            KontoTypId = kontoTypId;
            AccountType = accountType;
            Gruppe = gruppe;
        }

        /// <summary>
        /// ID des Kontotyps
        /// </summary>
        public int KontoTypId { get; }

        /// <summary>
        /// Lizenzierbare Kontoart, nach der der Assistent die Art des neuen Kontos wählt
        /// </summary>
        public AccountTypes AccountType { get; }

        /// <summary>
        /// Gruppe der Auswahl: Barmittel, Geldanlage, Sonderkonten, Verbindlichkeiten oder Depots
        /// </summary>
        public string Gruppe { get; }
    }

    /// <summary>
    /// Die Kontoarten, die der Kontoassistent anbietet.
    /// </summary>
    public static class KontoartFactory
    {
        /// <summary>
        /// Alle angebotenen Kontoarten nach Gruppen
        /// </summary>
        public static IEnumerable<Kontoart> GetKontoartCollection()
        {
            return new List<Kontoart>
            {
                new Kontoart((int)AccountType.Girokonto, AccountTypes.Girokonto, "Barmittel"),
                new Kontoart((int)AccountType.Prepaid, AccountTypes.Prepaidkonto, "Barmittel"),
                new Kontoart((int)AccountType.Bank, AccountTypes.Bank, "Barmittel"),
                new Kontoart((int)AccountType.Sparkonto, AccountTypes.Sparkonto, "Geldanlage"),
                new Kontoart((int)AccountType.Mischkonto, AccountTypes.Mischkonto, "Geldanlage"),
                new Kontoart((int)AccountType.ClearingAccount, AccountTypes.Depotkonto, "Sonderkonten"),
                new Kontoart((int)AccountType.OnlineBanking, AccountTypes.Online_Bank, "Sonderkonten"),
                new Kontoart((int)AccountType.FinTs, AccountTypes.FintsBanking, "Sonderkonten"),
                new Kontoart((int)AccountType.Gesamt, AccountTypes.Gesamt_Online, "Sonderkonten"),
                new Kontoart((int)AccountType.Darlehenskonto, AccountTypes.Kredit, "Verbindlichkeiten"),
                new Kontoart((int)AccountType.Verbindlichkeit, AccountTypes.Verbindlichkeiten, "Verbindlichkeiten"),
                new Kontoart((int)AccountType.Wertpapierdepot, AccountTypes.Wertpapierkonto, "Depots"),
                new Kontoart((int)AccountType.DepotOnline, AccountTypes.Wertpapierkonto_Online, "Depots"),
                new Kontoart((int)AccountType.OnlineDepot, AccountTypes.Online_Depot, "Depots"),
                new Kontoart((int)AccountType.FinTsDepot, AccountTypes.Depot, "Depots"),
            };
        }
    }
}
