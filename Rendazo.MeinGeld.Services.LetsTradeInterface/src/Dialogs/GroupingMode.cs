namespace Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs {
    /// <summary>
    /// Gruppierungsarten für den <c>LtDialog</c><br/>
    /// Noch nicht ausgereift, geht davon aus das maximal zwei Gruppierungsebenen vorhanden sind.<br/>
    /// Soll mehr möglich werden muss der <c>LtDialog</c> unter dem <c>StackPanel</c> rekursiv sein
    /// </summary>
    public enum GroupingMode {
        /// <summary>
        /// Alle im <c>ListView</c> untereinander von oben nach unten
        /// </summary>
        None,
        /// <summary>
        /// Gruppierung nach <c>Hauptkonto</c> <c>Zahlungsverkehr Ein</c>, <c>Zahlungsverkehr Aus</c>, <c>Sparen Ein</c>, <c>Sparen Ausß</c>, <c>Rhythmiche Aufträge</c>
        /// </summary>
        Dashboard,
        /// <summary>
        /// Gruppierung nach <c>Kontotyp</c>, also <c>Robo-Depot</c>, <c>Girokonto</c>, <c>Festgeld</c>, ...
        /// </summary>
        AccountType
    }
}
