/*
 * Declares a record keyed by the int HypoFoerderID with a nullable HypothID and Posten, a
 * DateTime? Jahr, a decimal? WohnPraem, an sComment string with two SetsCommentSafe overloads, and
 * a timestamp array.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IBSVorFoerderPlain
    {
        int HypoFoerderID { get; set; }

        Nullable<int> HypothID { get; set; }

        Nullable<int> Posten { get; set; }

         Nullable<System.DateTime> Jahr { get; set; }
         Nullable<decimal> WohnPraem { get; set; }

        System.String sComment { get; set; }

        bool SetsCommentSafe(System.String newContent);

        bool SetsCommentSafe(System.String newContent, bool exceptOnCut);

        byte[] SSMA_TimeStamp { get; set; }
    }
}
