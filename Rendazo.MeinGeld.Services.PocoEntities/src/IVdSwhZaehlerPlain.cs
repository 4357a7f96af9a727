/*
 * Declares the plain property contract for a VdSwhZaehler entity. ZaehlerId and Inactive are
 * non-nullable; the Int32 fields are nullable. Each of the five string properties is paired with
 * two SetXSafe overloads that return bool. The interface fixes only these signatures and leaves
 * the handling of the content to the implementing class.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Definition des Interfaces für die Klasse VdSwhZaehler
    /// </summary>
    public interface IVdSwhZaehlerPlain
    {
        int ZaehlerId { get; set; }
        Int32? OldID { get; set; }
        Int32? ZaehlerTyp { get; set; }
        String Beschreibung { get; set; }
        bool SetBeschreibungSafe(String newContent);
        /// <summary>
        /// This overload differs from the one above only by the extra exceptOnCut flag. What the
        /// flag does is defined by the implementing class.
        /// </summary>
        bool SetBeschreibungSafe(String newContent, bool exceptOnCut);
        String Einheit { get; set; }
        bool SetEinheitSafe(String newContent);
        bool SetEinheitSafe(String newContent, bool exceptOnCut);
        String EinheitNachFaktor { get; set; }
        bool SetEinheitNachFaktorSafe(String newContent);
        bool SetEinheitNachFaktorSafe(String newContent, bool exceptOnCut);
        Int32? Personenzahl { get; set; }
        String Plz { get; set; }
        bool SetPlzSafe(String newContent);
        bool SetPlzSafe(String newContent, bool exceptOnCut);
        Int32? GebaeudeArt { get; set; }
        Int32? Baujahr { get; set; }
        Int32? Flaeche { get; set; }
        Int32? NutzungsArt { get; set; }
        Byte[] SSMA_TimeStamp { get; set; }
        bool Inactive { get; set; }
        String Zaehlernummer { get; set; }
        bool SetZaehlernummerSafe(String newContent);
        bool SetZaehlernummerSafe(String newContent, bool exceptOnCut);
    }
}
