/*
 * Declares the plain property contract for a Vertrag entity. VertragID, Vertragsabschluss,
 * Vertragsbeginn, VertragstypID and AutomatischeVerlaengerung are non-nullable, so they always
 * carry a value. End date, renewal, cancellation, ErinnerungID, KennzeichnungID and the
 * Vertragsgeber and Vertragsnehmer ids are nullable. The four string properties each have a
 * one-argument and a two-argument SetXSafe overload that returns bool.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Definition des Interfaces für die Klasse Vertrag
    /// </summary>
    public interface IVertragPlain
    {
        int VertragID { get; set; }
        String Bezeichnung { get; set; }
        bool SetBezeichnungSafe(String newContent);
        bool SetBezeichnungSafe(String newContent, bool exceptOnCut);
        DateTime Vertragsabschluss { get; set; }
        DateTime Vertragsbeginn { get; set; }
        DateTime? Vertragsende { get; set; }
        /// <summary>
        /// Non-nullable, unlike most ids here; its int corresponds to the VertragstypID declared by
        /// IVertragstypPlain.
        /// </summary>
        int VertragstypID { get; set; }
        String Vertragsnummer { get; set; }
        bool SetVertragsnummerSafe(String newContent);
        bool SetVertragsnummerSafe(String newContent, bool exceptOnCut);
        String Kundennummer { get; set; }
        bool SetKundennummerSafe(String newContent);
        bool SetKundennummerSafe(String newContent, bool exceptOnCut);
        bool AutomatischeVerlaengerung { get; set; }
        DateTime? NaechsteVerlaengerung { get; set; }
        /// <summary>
        /// The interval count and the interval type are separate nullable ints and can be set
        /// independently.
        /// </summary>
        Int32? VerlaengerungIntervall { get; set; }
        Int32? VerlaengerungIntervallTyp { get; set; }
        Int32? ErinnerungID { get; set; }
        Int32? KennzeichnungID { get; set; }
        String Notiz { get; set; }
        bool SetNotizSafe(String newContent);
        bool SetNotizSafe(String newContent, bool exceptOnCut);
        DateTime? GekuendigtAm { get; set; }
        Int32? Kuendigungsfrist { get; set; }
        Int32? KuendigungsfristIntervall { get; set; }
        Int32? KuendigungsfristTyp { get; set; }
        Byte[] SSMA_TimeStamp { get; set; }
        Int32? VertragsgeberID { get; set; }
        Int32? VertragsnehmerID { get; set; }
    }
}
