/*
 * Lists the account kinds by number, and each number doubles as the account type ID that
 * KontoartFactory and AccountTypeFactory pass around as an int, so changing a value changes which
 * type a stored ID means. The hundreds digit is the group:
 * AccountTypeFactory.GetPossibleAccountTypes divides by 100 and offers a whole group only for 1xx,
 * 2xx and 5xx.
 */
namespace Rendazo.MeinGeld.LetsTrade.Constanten
{
    /// <summary>
    /// Kontoarten. Der Zahlenwert ist die Kontotyp-ID (<c>Konto.KontotypID</c>) und zugleich die ID der
    /// Kontoart im Banking-Kern (<see cref="AccountTypeFactory.GetLtAccountType"/>).
    /// 1xx Bankkonten, 2xx Kredit- und Vorsorgekonten, 3xx Gruppierungen, 5xx Depots,
    /// 9xx Auswahlwerte des Einrichtungsassistenten.
    /// </summary>
    public enum AccountType
    {
        Undefiniert = 0,
        /// <summary>
        /// Same value as Undefiniert, so Enum.GetValues yields 0 twice; GetPossibleAccountTypes
        /// removes the repeat with Distinct.
        /// </summary>
        Undefined = 0,

        #region Bankkonten

        /// <summary>
        /// Example: Girokonto is 100, and 100 / 100 = 1, so GetPossibleAccountTypes(Girokonto)
        /// returns every value from 100 to 112.
        /// </summary>
        Girokonto = 100,
        Sparkonto = 101,
        Festgeldkonto = 102,
        Geldkarte = 103,
        Kreditkarte = 104,
        Scheckkonto = 105,
        PayPalKonto = 106,
        Prepaid = 107,
        KartenAbrechnungskonto = 108,
        Punktekonto = 109,
        Mischkonto = 110,
        ClearingAccount = 111,
        Kasse = 112,

        #endregion

        #region Kredit- und Vorsorgekonten

        Darlehenskonto = 200,
        Ratenkredit = 201,
        Hypothekenkonto = 202,
        Baudarlehenskonto = 203,
        Bausparkonto = 204,
        PlanBausparvertrag = 205,
        PlanDarlehenAbz = 206,
        Dispokredit = 207,
        Annuitätendarlehen = 208,
        Bausparvertrag = 209,
        Kapitalversicherung = 210,
        Vorsorgekonto = 211,
        Prämiensparvertrag = 212,

        #endregion

        #region Gruppierungen

        /// <summary>
        /// Group 3 is not offered as a choice: GetPossibleAccountTypes(Gesamt), with 314 / 100 = 3,
        /// returns only Gesamt.
        /// </summary>
        Einlagen = 300,
        Sicht = 301,
        Online = 302,
        Neue_Mitte = 303,
        Interne_Verrechnung = 304,
        Ausgaben = 305,
        Einzahlungen = 306,
        Investition = 307,
        Sachanlagen = 308,
        Verbindlichkeit = 309,
        EprobtesKonto = 310,
        Rechnungen = 311,
        Sonstige = 312,
        Sonstiges = 313,
        Gesamt = 314,

        #endregion

        #region Depots

        /// <summary>
        /// Wertpapierdepot is 501, and 501 / 100 = 5, so it can be switched to any value from 500
        /// to 506.
        /// </summary>
        Depot = 500,
        Wertpapierdepot = 501,
        Aktiendepot = 502,
        Fondsdepot = 503,
        OnlineDepot = 504,
        DepotOnline = 505,
        FinTsDepot = 506,

        #endregion

        #region Einrichtungsassistent

        /// <summary>
        /// The 9xx values only ever map to themselves; KontoartFactory uses Bank, OnlineBanking and
        /// FinTs from this block.
        /// </summary>
        Checking = 900,
        Savings = 901,
        Credit = 902,
        Debit = 903,
        Liability = 904,
        Budge = 905,
        Other = 906,
        FinTs = 907,
        Bank = 908,
        OnlineBanking = 909,
        GeldkarteKarte = 910,
        PayPal = 911,
        Festgeld = 912

        #endregion
    }
}
