/*
 * Declares get/set properties for a record keyed by LebensFoerderID, with an int? LebensID
 * reference, a nullable decimal, and Jahr typed as DateTime? rather than int.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface ILebensFoerderPlain
    {
        int LebensFoerderID { get; set; }
        int? LebensID { get; set; }
        DateTime? Jahr { get; set; }
        decimal? WohnPraem { get; set; }
        string sComment { get; set; }
        bool SetsCommentSafe(string newContent);
        bool SetsCommentSafe(string newContent, bool exceptOnCut);
        byte[] SSMA_TimeStamp { get; set; }


    }
}
