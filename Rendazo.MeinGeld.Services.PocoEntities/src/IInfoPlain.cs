/*
 * Declares get/set properties for a record keyed by InfoID. Each string property also gets two
 * bool-returning Set...Safe overloads, one of which takes an extra exceptOnCut flag.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IInfoPlain
    {
        int InfoID { get; set; }
        string MessageID { get; set; }
        bool SetMessageIDSafe(string newContent);
        bool SetMessageIDSafe(string newContent, bool exceptOnCut);
        /// <summary>
        /// Both bounds are nullable, so either may be absent, and the types themselves put no order
        /// between DateFrom and DateTo.
        /// </summary>
        DateTime? DateFrom { get; set; }
        DateTime? DateTo { get; set; }
        int? Show { get; set; }
        string MessageText { get; set; }
        bool SetMessageTextSafe(string newContent);
        bool SetMessageTextSafe(string newContent, bool exceptOnCut);
        int? Priority { get; set; }
        int? Hideable { get; set; }
        string MD5 { get; set; }
        bool SetMD5Safe(string newContent);
        bool SetMD5Safe(string newContent, bool exceptOnCut);
        byte[] SSMA_TimeStamp { get; set; }


    }
}
