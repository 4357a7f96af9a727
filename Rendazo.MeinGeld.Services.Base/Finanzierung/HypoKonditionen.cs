/*
 * Carries the conditions of a mortgage tariff as plain settable values, described by
 * IHypoKonditionen. The class only stores them, except for the six term properties. These have no
 * setter and are computed on every read: the counts per year ZproJahr, VProjahr and TProJahr go
 * through Intervall, and the code letters ZTermin, VTermin and TTermin go through Art. Changing a
 * count or a letter therefore changes the derived interval or kind at once, and there is no cached
 * state to keep in step.
 */
namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;
    using Rendazo.MeinGeld.Services.Base.Enums;

    /// <summary>
    /// Die Konditionen eines Hypothekentarifs (HypoTarife): Zinsen, Auszahlung und Effektivzins je
    /// Zinsbindung, Gebühren, Zahlungs-, Verrechnungs- und Tilgungstermine, Beleihungsgrenzen und
    /// Kontaktdaten des Instituts.
    /// </summary>
    public interface IHypoKonditionen
    {
        double Zins { get; set; }

        double Ausz { get; set; }

        double Effz { get; set; }

        double KreditGeb { get; set; }

        double BereitZins { get; set; }

        double Wertermittlung { get; set; }

        double KontoGeb { get; set; }

        double TeilZuschlag { get; set; }

        double NZ5 { get; set; }

        double AZ5 { get; set; }

        double EZ5 { get; set; }

        double NZ10 { get; set; }

        double AZ10 { get; set; }

        double EZ10 { get; set; }

        double NZ15 { get; set; }

        double AZ15 { get; set; }

        double EZ15 { get; set; }

        double NZV { get; set; }

        double AZV { get; set; }

        double EZV { get; set; }

        double ZB { get; set; }

        double ZK { get; set; }

        double KR { get; set; }

        double Beleihung { get; set; }

        double ZB50 { get; set; }

        double ZB60 { get; set; }

        double ZB70 { get; set; }

        double ZB80 { get; set; }

        double ZB90 { get; set; }

        double ZB100 { get; set; }

        double ZK45 { get; set; }

        double ZK50 { get; set; }

        double ZK60 { get; set; }

        double ZK70 { get; set; }

        double ZK80 { get; set; }

        double ZK90 { get; set; }

        double ZK100 { get; set; }

        int ZBindung { get; set; }

        int ZinsFrei { get; set; }

        int TagR { get; set; }

        int TagV { get; set; }

        int TagT { get; set; }

        int ZproJahr { get; set; }

        int TProJahr { get; set; }

        int VProjahr { get; set; }

        string Institut { get; set; }

        string Tel { get; set; }

        string FAX { get; set; }

        string EMAIL { get; set; }

        string URL { get; set; }

        string B1 { get; set; }

        string B2 { get; set; }

        string B3 { get; set; }

        string B4 { get; set; }

        string Details { get; set; }

        string ZTermin { get; set; }

        string TTermin { get; set; }

        string VTermin { get; set; }

        byte ZEH { get; set; }

        DateTime ZDatum { get; set; }

        /// <summary>
        /// The six term properties are read-only in the interface, so callers set the underlying
        /// counts and code letters instead.
        /// </summary>
        TBuchungsIntervall RatenTermin { get; }

        TBuchungsArt VMNRatenTermin { get; }

        TBuchungsIntervall Termin { get; }

        TBuchungsArt VMNTermin { get; }

        TBuchungsIntervall TilgTermin { get; }

        TBuchungsArt TMNTermin { get; }
    }

    /// <summary>
    /// Die Konditionen eines Hypothekentarifs. Die Termine der Rate (Z), der Zinsverrechnung (V) und
    /// der Tilgungsverrechnung (T) stehen als Anzahl pro Jahr und Kennbuchstabe ("v" vorschüssig,
    /// "n" nachschüssig, "t" fixierter Tag) und werden als Intervall und Termin geliefert.
    /// </summary>
    public class HypoKonditionen : IHypoKonditionen
    {
        #region Eigenschaften

        public double Zins { get; set; }

        public double Ausz { get; set; }

        public double Effz { get; set; }

        public double KreditGeb { get; set; }

        public double BereitZins { get; set; }

        public double Wertermittlung { get; set; }

        public double KontoGeb { get; set; }

        public double TeilZuschlag { get; set; }

        public double NZ5 { get; set; }

        public double AZ5 { get; set; }

        public double EZ5 { get; set; }

        public double NZ10 { get; set; }

        public double AZ10 { get; set; }

        public double EZ10 { get; set; }

        public double NZ15 { get; set; }

        public double AZ15 { get; set; }

        public double EZ15 { get; set; }

        public double NZV { get; set; }

        public double AZV { get; set; }

        public double EZV { get; set; }

        public double ZB { get; set; }

        public double ZK { get; set; }

        public double KR { get; set; }

        public double Beleihung { get; set; }

        public double ZB50 { get; set; }

        public double ZB60 { get; set; }

        public double ZB70 { get; set; }

        public double ZB80 { get; set; }

        public double ZB90 { get; set; }

        public double ZB100 { get; set; }

        public double ZK45 { get; set; }

        public double ZK50 { get; set; }

        public double ZK60 { get; set; }

        public double ZK70 { get; set; }

        public double ZK80 { get; set; }

        public double ZK90 { get; set; }

        public double ZK100 { get; set; }

        public int ZBindung { get; set; }

        public int ZinsFrei { get; set; }

        public int TagR { get; set; }

        public int TagV { get; set; }

        public int TagT { get; set; }

        /// <summary>
        /// ZproJahr, TProJahr and VProjahr are counts per year. Only 1, 2, 4 and 6 have their own
        /// interval, and every other value gives Monatlich.
        /// </summary>
        public int ZproJahr { get; set; }

        public int TProJahr { get; set; }

        public int VProjahr { get; set; }

        public string Institut { get; set; }

        public string Tel { get; set; }

        public string FAX { get; set; }

        public string EMAIL { get; set; }

        public string URL { get; set; }

        public string B1 { get; set; }

        public string B2 { get; set; }

        public string B3 { get; set; }

        public string B4 { get; set; }

        public string Details { get; set; }

        /// <summary>
        /// ZTermin, TTermin and VTermin hold the code letters. They are matched exactly, so only
        /// lower-case "v" and "t" are recognised.
        /// </summary>
        public string ZTermin { get; set; }

        public string TTermin { get; set; }

        public string VTermin { get; set; }

        public byte ZEH { get; set; }

        public DateTime ZDatum { get; set; }

        /// <summary>
        /// The properties come in pairs. The rate uses ZproJahr with ZTermin, Termin uses VProjahr
        /// with VTermin, and TilgTermin uses TProJahr with TTermin. Example: ZproJahr 4 and ZTermin
        /// "v" give Quartal and Vorschuss.
        /// </summary>
        public TBuchungsIntervall RatenTermin => Intervall(ZproJahr);

        public TBuchungsArt VMNRatenTermin => Art(ZTermin);

        public TBuchungsIntervall Termin => Intervall(VProjahr);

        public TBuchungsArt VMNTermin => Art(VTermin);

        public TBuchungsIntervall TilgTermin => Intervall(TProJahr);

        public TBuchungsArt TMNTermin => Art(TTermin);

        #endregion

        #region Methoden

        /// <summary>
        /// Maps a count per year to an interval. Example: 2 gives HalbJaehrlich, while 12, 3, 0 and
        /// negative counts all fall to the default and give Monatlich, so an unset count of 0 reads
        /// as monthly.
        /// </summary>
        private static TBuchungsIntervall Intervall(int proJahr)
        {
            switch (proJahr)
            {
                case 1:
                    return TBuchungsIntervall.Jaehrlich;
                case 2:
                    return TBuchungsIntervall.HalbJaehrlich;
                case 4:
                    return TBuchungsIntervall.Quartal;
                case 6:
                    return TBuchungsIntervall.Monat14Tage;
                // The default also covers 12, which has no case of its own, so monthly terms need
                // no extra handling.
                default:
                    return TBuchungsIntervall.Monatlich;
            }
        }

        /// <summary>
        /// Maps a code letter to a booking kind. "v" gives Vorschuss and "t" gives fixierterTag.
        /// "n", any other text, an empty string and null all reach the default and give
        /// Nachzahlung, because a string switch sends null to default.
        /// </summary>
        private static TBuchungsArt Art(string kennung)
        {
            switch (kennung)
            {
                case "v":
                    return TBuchungsArt.Vorschuss;
                case "t":
                    return TBuchungsArt.fixierterTag;
                // Nachzahlung is the fallback, so a tariff with a missing or unknown letter is
                // treated as nachschüssig.
                default:
                    return TBuchungsArt.Nachzahlung;
            }
        }

        #endregion
    }
}
