/*
 * Declares one BSEDokument record's fields: Name, Dateiname, DateiExt and Servername strings, two
 * nullable dates, an Original flag, a Notiz and a nullable DokumentArtID. Every string member has
 * two SetXSafe overloads, one adding an exceptOnCut flag, and the meaning of their bool result is
 * left to the implementer.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IBSEDokumentPlain
    {
        int BSEDokumentID { get; set; }

        System.String Name { get; set; }

        bool SetNameSafe(System.String newContent);

        bool SetNameSafe(System.String newContent, bool exceptOnCut);

        System.String Dateiname { get; set; }

        bool SetDateinameSafe(System.String newContent);

        bool SetDateinameSafe(System.String newContent, bool exceptOnCut);

        System.String DateiExt { get; set; }

        bool SetDateiExtSafe(System.String newContent);

        bool SetDateiExtSafe(System.String newContent, bool exceptOnCut);

        System.String Servername { get; set; }

        bool SetServernameSafe(System.String newContent);

        bool SetServernameSafe(System.String newContent, bool exceptOnCut);

        Nullable<System.DateTime> Datum { get; set; }

        Nullable<System.DateTime> Erfasst { get; set; }

        /// <summary>
        /// Original is a Nullable&lt;bool&gt;, so null, false and true are three distinct answers,
        /// and Original == true is false for both null and false.
        /// </summary>
        Nullable<bool> Original { get; set; }

        System.String Notiz { get; set; }

        bool SetNotizSafe(System.String newContent);

        bool SetNotizSafe(System.String newContent, bool exceptOnCut);

        Nullable<int> DokumentArtID { get; set; }

        byte[] SSMA_TimeStamp { get; set; }
    }
}
