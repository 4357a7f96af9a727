using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Definition des Interfaces für die Klasse Vorlage
    /// </summary>
    public interface IVorlagePlain
    {
        /// <summary>
        /// Template text keyed by an optional type number.
        /// </summary>
        int VorlageID { get; set; }
        Int32? VorlagenTyp { get; set; }
        /// <summary>
        /// Text member with the usual Set...Safe pair.
        /// </summary>
        String Vorlagentext { get; set; }
        bool SetVorlagentextSafe(String newContent);
        bool SetVorlagentextSafe(String newContent, bool exceptOnCut);
        Byte[] SSMA_TimeStamp { get; set; }
    }
}
