/*
 * Declares the plain property contract for a Zeitraum entity with Von and Bis dates and a nullable
 * inclusive-end flag. Two parallel groups, ZeitraumGleitet and EnddatumGleitet, each hold a flag,
 * an interval count, an interval and a date. Bezeichnung has two SetXSafe overloads, and
 * ZeitraumID and SysId are non-nullable ints.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Definition des Interfaces für die Klasse Zeitraum
    /// </summary>
    public interface IZeitraumPlain
    {
        int ZeitraumID { get; set; }
        Int32? SortierID { get; set; }
        String Bezeichnung { get; set; }
        bool SetBezeichnungSafe(String newContent);
        bool SetBezeichnungSafe(String newContent, bool exceptOnCut);
        DateTime? Von { get; set; }
        DateTime? Bis { get; set; }
        Boolean? InklusiveBisDatum { get; set; }
        Boolean? ZeitraumGleitet { get; set; }
        Int32? ZeitraumIntervallAnzahl { get; set; }
        Int32? ZeitraumIntervall { get; set; }
        DateTime? ZeitraumGleitetAm { get; set; }
        Boolean? EnddatumGleitet { get; set; }
        Int32? EnddatumIntervallAnzahl { get; set; }
        Int32? EnddatumIntervall { get; set; }
        DateTime? EnddatumGleitetAm { get; set; }
        Boolean? IstBericht { get; set; }
        Byte[] SSMA_TimeStamp { get; set; }
        int SysId { get; set; }
    }
}
