/*
 * Declares get/set properties for a record keyed by LebensID, made up almost entirely of nullable
 * decimals, ints, dates and bools, plus five strings each paired with Set...Safe overloads.
 * LebensID is the only non-nullable value-type member, so every other value may be unset and
 * readers must handle null.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface ILebenPlain
    {
        int LebensID { get; set; }
        int? FPlanID { get; set; }
        string Bezeichnung { get; set; }
        bool SetBezeichnungSafe(string newContent);
        bool SetBezeichnungSafe(string newContent, bool exceptOnCut);
        string Institut { get; set; }
        bool SetInstitutSafe(string newContent);
        bool SetInstitutSafe(string newContent, bool exceptOnCut);
        decimal? NominalBetrag { get; set; }
        decimal? NominalZins { get; set; }
        /// <summary>
        /// DatumAuszahlung, DatumVertragEnde and DatumStart are independent DateTime? members, and
        /// the contract neither orders them nor derives one from LaufZeit.
        /// </summary>
        DateTime? DatumAuszahlung { get; set; }
        int? LaufZeit { get; set; }
        DateTime? DatumVertragEnde { get; set; }
        DateTime? DatumStart { get; set; }
        int? VMNTermin { get; set; }
        int? Termin { get; set; }
        int? ZinsFestSchreibung { get; set; }
        decimal? BeitragsBetrag { get; set; }
        int? BeitragZahlungen { get; set; }
        /// <summary>
        /// DatumBetragVon and DatumBetragBis are separate nullable bounds, so either end may be
        /// missing and the types enforce no ordering.
        /// </summary>
        DateTime? DatumBetragVon { get; set; }
        DateTime? DatumBetragBis { get; set; }
        /// <summary>
        /// Disagio and KreditGebuehr each have a ...DEM amount and a ...Proz value as separate
        /// decimal? members, so either, both or neither may be set.
        /// </summary>
        decimal? DisagioDEM { get; set; }
        decimal? DisagioProz { get; set; }
        bool? DisagioMitFinanz { get; set; }
        bool? KontengebMitFin { get; set; }
        decimal? KontoFuehrungsgebuehr { get; set; }
        bool? KreditgebMitFinanz { get; set; }
        decimal? KreditGebuehrDEM { get; set; }
        decimal? KreditGebuehrProz { get; set; }
        decimal? BereitstellungsZinsen { get; set; }
        int? ZinsfreieMonate { get; set; }
        decimal? TeilZuschlag { get; set; }
        decimal? TeilZinsZuschlag { get; set; }
        bool? Abloesung { get; set; }
        int? AbloeseDBID { get; set; }
        int? AbloeseTyp { get; set; }
        string Verwendungszweck { get; set; }
        bool SetVerwendungszweckSafe(string newContent);
        bool SetVerwendungszweckSafe(string newContent, bool exceptOnCut);
        string Infos { get; set; }
        bool SetInfosSafe(string newContent);
        bool SetInfosSafe(string newContent, bool exceptOnCut);
        string Notizen { get; set; }
        bool SetNotizenSafe(string newContent);
        bool SetNotizenSafe(string newContent, bool exceptOnCut);
        bool? BereitZinsAt { get; set; }
        decimal? ZinsNachFest { get; set; }
        int? DynJahre { get; set; }
        decimal? DynProzent { get; set; }
        decimal? BeitragSofort { get; set; }
        byte[] SSMA_TimeStamp { get; set; }


    }
}
