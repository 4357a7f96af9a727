/*
 * Declares the plain property contract for a Vertragstyp entity. It has an int VertragstypID, Name
 * and Beschreibung strings each paired with two bool-returning SetXSafe overloads, nullable
 * SysFlags and SSMA_TimeStamp.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Definition des Interfaces für die Klasse Vertragstyp
    /// </summary>
    public interface IVertragstypPlain
    {
        int VertragstypID { get; set; }
        String Name { get; set; }
        bool SetNameSafe(String newContent);
        bool SetNameSafe(String newContent, bool exceptOnCut);
        String Beschreibung { get; set; }
        bool SetBeschreibungSafe(String newContent);
        bool SetBeschreibungSafe(String newContent, bool exceptOnCut);
        Int32? SysFlags { get; set; }
        Byte[] SSMA_TimeStamp { get; set; }
    }
}
