/*
 * Holds one record of an ID, an optional HypothID, a position, a date, a decimal amount, a comment
 * and a timestamp, and copies it between IHypothFoerderPlain instances. Copy checks both arguments
 * for null, assigns most values directly, passes sComment through SetsCommentSafe, then calls
 * ResetDependendSets when the destination implements IPocoBase.
 */
using System;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{

    public class HypothFoerderPlain: IHypothFoerderPlain
    {

        public virtual int HypothFoerderID
        {
            get;
            set;
        }

        public virtual Nullable<int> HypothID
        {
            get;
            set;
        }

        public virtual Nullable<int> Posten
        {
            get;
            set;
        }

        public virtual Nullable<DateTime> Jahr
        {
            get;
            set;
        }
        /// <summary>Jährlicher Förderungsbetrag.</summary>
        public virtual Nullable<decimal> WohnPraem
        {
            get;
            set;
        }

        public virtual string sComment
        {
            get;
            set;
        }
        public bool SetsCommentSafe(string newContent)
        {
            return this.SetsCommentSafe(newContent, false);
        }
        /// <summary>
        /// Writes the comment unchanged, null and empty included, and returns false for every
        /// input.
        /// </summary>
        public bool SetsCommentSafe(string newContent, bool exceptOnCut)
        {
            this.sComment = newContent;
            return false;
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get;
            set;
        }

        public static void Copy(IHypothFoerderPlain source, IHypothFoerderPlain destination)
        {
            HypothFoerderPlain.Copy(source, destination, false);
        }
        /// <summary>
        /// HypothFoerderID is copied too, so the destination takes the source's ID value;
        /// SSMA_TimeStamp is copied by reference, leaving both objects sharing one array.
        /// </summary>
        public static void Copy(IHypothFoerderPlain source, IHypothFoerderPlain destination, bool exceptOnCut)
        {
            if (source == null) throw new ArgumentNullException(nameof (source));
            if (destination == null) throw new ArgumentNullException(nameof (destination));
            destination.HypothFoerderID = source.HypothFoerderID;
            destination.HypothID = source.HypothID;
            destination.Posten = source.Posten;
            destination.Jahr = source.Jahr;
            destination.WohnPraem = source.WohnPraem;
            destination.SetsCommentSafe(source.sComment, exceptOnCut);
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            // Runs only when the cast succeeds, after every field is written.
            var o = destination as DatabaseAccess.UnitOfWorkInterfaces.IPocoBase;
   if (o != null)
       o.ResetDependendSets();
        }
    }
}
