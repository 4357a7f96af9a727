/*
 * Holds a performance log record as untracked auto-properties that mirror PerformanceLog: ID,
 * optional date, Key, optional seconds and timestamp bytes. Unlike PerformanceLog, it assigns no
 * ID, clamps no date and reports no changes. The Copy methods move values between any two
 * IPerformanceLogPlain objects, so they can also fill a tracked PerformanceLog.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class PerformanceLogPlain : IPerformanceLogPlain
    {
                public virtual int PerformanceLogID
        {
            set;
            get;
        }
        
         public virtual DateTime? Datum
        {
            set;
            get;
        }
        
         public virtual string Key
        {
            set;
            get;
        }
        
        
        public bool SetKeySafe(string newContent)
        {
            return SetKeySafe(newContent, false);
        }


        /// <summary>
        /// Stores the key as given and returns false whatever exceptOnCut is.
        /// </summary>
        public bool SetKeySafe(string newContent, bool exceptOnCut)
        {
            this.Key = newContent;
            return false;
        }
        public virtual decimal? Seconds
        {
            set;
            get;
        }
        public virtual byte[] SSMA_TimeStamp
        {
            set;
            get;
        }
        
        public static void Copy(IPerformanceLogPlain source, IPerformanceLogPlain destination)
        {
            Copy(source,destination, false);
        }


        /// <summary>
        /// Key goes through SetKeySafe with exceptOnCut handed on, and the other values are
        /// assigned directly. With a PerformanceLog as destination each assignment passes through
        /// its setter, so Datum is clamped and changes are tracked before the final dependent-set
        /// reset.
        /// </summary>
        public static void Copy(IPerformanceLogPlain source, IPerformanceLogPlain destination, bool exceptOnCut)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if(destination == null) throw new ArgumentNullException(nameof(destination));
            destination.PerformanceLogID = source.PerformanceLogID;
            destination.Datum = source.Datum;
            destination.SetKeySafe(source.Key, exceptOnCut);destination.Seconds = source.Seconds;
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            var pocoBase = destination as IPocoBase;
            if (pocoBase != null) pocoBase.ResetDependendSets();
        }
    }
}
