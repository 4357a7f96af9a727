/*
 * Declares a read/write record with an int key, two strings each paired with SetXSafe overloads
 * returning bool, a nullable int Aktion and a byte-array SSMA_TimeStamp.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IAnwendungPlain
    {
        int AnwendungID { get; set; }

        System.String Dateityp { get; set; }

        bool SetDateitypSafe(System.String newContent);

        bool SetDateitypSafe(System.String newContent, bool exceptOnCut);

        System.String Beschreibung { get; set; }

        bool SetBeschreibungSafe(System.String newContent);

        bool SetBeschreibungSafe(System.String newContent, bool exceptOnCut);

        Nullable<int> Aktion { get; set; }

        byte[] SSMA_TimeStamp { get; set; }
    }
}
