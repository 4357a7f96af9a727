using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Declares a record holding an int key, one Notiz string with its two SetNotizSafe overloads,
    /// and a byte-array SSMA_TimeStamp.
    /// </summary>
    public interface IBSEMerkzettelPlain
    {
        int BSEMerkzettelID { get; set; }

        System.String Notiz { get; set; }

        bool SetNotizSafe(System.String newContent);

        bool SetNotizSafe(System.String newContent, bool exceptOnCut);

        byte[] SSMA_TimeStamp { get; set; }
    }
}
