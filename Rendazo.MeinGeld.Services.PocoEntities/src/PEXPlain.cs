/*
 * Holds one record with a non-nullable Datum, ten decimal values Jahr1 to Jahr10 and row-version
 * bytes, all as untracked auto-properties. It has no string fields, so unlike the sibling plain
 * classes it has no Set…Safe methods. Its Copy methods assign every value directly. Because Datum
 * is a non-nullable DateTime, a new instance holds DateTime.MinValue until it is set.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class PEXPlain : IPEXPlain
    {
                /// <summary>
                /// Non-nullable, unlike the Datum of the other records here, so a copy always
                /// transfers a real date value and never null.
                /// </summary>
                public virtual DateTime Datum
        {
            set;
            get;
        }
        
         public virtual decimal Jahr1
        {
            set;
            get;
        }
        
         public virtual decimal Jahr2
        {
            set;
            get;
        }
        
         public virtual decimal Jahr3
        {
            set;
            get;
        }
        
         public virtual decimal Jahr4
        {
            set;
            get;
        }
        
         public virtual decimal Jahr5
        {
            set;
            get;
        }
        
         public virtual decimal Jahr6
        {
            set;
            get;
        }
        
         public virtual decimal Jahr7
        {
            set;
            get;
        }
        
         public virtual decimal Jahr8
        {
            set;
            get;
        }
        
         public virtual decimal Jahr9
        {
            set;
            get;
        }
        
         public virtual decimal Jahr10
        {
            set;
            get;
        }
        public virtual byte[] SSMA_TimeStamp
        {
            set;
            get;
        }
        
        public static void Copy(IPEXPlain source, IPEXPlain destination)
        {
            Copy(source,destination, false);
        }


        /// <summary>
        /// Null arguments throw ArgumentNullException before any write. The date, the ten decimals
        /// and the timestamp are then assigned in that order. Decimals are value types, so the
        /// destination gets its own copies of those numbers.
        /// </summary>
        public static void Copy(IPEXPlain source, IPEXPlain destination, bool exceptOnCut)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if(destination == null) throw new ArgumentNullException(nameof(destination));
            destination.Datum = source.Datum;destination.Jahr1 = source.Jahr1;destination.Jahr2 = source.Jahr2;destination.Jahr3 = source.Jahr3;destination.Jahr4 = source.Jahr4;destination.Jahr5 = source.Jahr5;destination.Jahr6 = source.Jahr6;destination.Jahr7 = source.Jahr7;destination.Jahr8 = source.Jahr8;destination.Jahr9 = source.Jahr9;destination.Jahr10 = source.Jahr10;
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            // Dependent sets are reset last so they follow the final values; destinations that are
            // not IPocoBase skip this step.
            var pocoBase = destination as IPocoBase;
            if (pocoBase != null) pocoBase.ResetDependendSets();
        }
    }
}
