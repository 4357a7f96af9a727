/*
 * Holds a Platz record as untracked auto-properties: an ID, the Kuerzel and Name strings, and
 * timestamp bytes. Each string has a Set…Safe pair. The one-argument form passes false on, and the
 * two-argument form stores the value unchanged and returns false. Copy transfers every value to
 * another IPlatzPlain, sending the strings through those methods, and then resets dependent sets
 * on IPocoBase destinations.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class PlatzPlain : IPlatzPlain
    {
                public virtual int PlatzID
        {
            set;
            get;
        }
        
         public virtual string Kuerzel
        {
            set;
            get;
        }
        
        
        public bool SetKuerzelSafe(string newContent)
        {
            return SetKuerzelSafe(newContent, false);
        }


        public bool SetKuerzelSafe(string newContent, bool exceptOnCut)
        {
            Kuerzel = newContent; return false;
        }
        
         public virtual string Name
        {
            set;
            get;
        }
        
        
        public bool SetNameSafe(string newContent)
        {
            return SetNameSafe(newContent, false);
        }


        public bool SetNameSafe(string newContent, bool exceptOnCut)
        {
            Name = newContent; return false;
        }
        public virtual byte[] SSMA_TimeStamp
        {
            set;
            get;
        }
        
        public static void Copy(IPlatzPlain source, IPlatzPlain destination)
        {
            Copy(source,destination, false);
        }


        /// <summary>
        /// Null arguments throw ArgumentNullException before any field is written. Kuerzel and Name
        /// then pass through the destination's Set…Safe methods with exceptOnCut handed on, while
        /// the ID and timestamp are assigned directly. The dependent-set reset runs only after all
        /// four values are written.
        /// </summary>
        public static void Copy(IPlatzPlain source, IPlatzPlain destination, bool exceptOnCut)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if(destination == null) throw new ArgumentNullException(nameof(destination));
            destination.PlatzID = source.PlatzID;
            destination.SetKuerzelSafe(source.Kuerzel, exceptOnCut);destination.SetNameSafe(source.Name, exceptOnCut);
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            var pocoBase = destination as IPocoBase;
            if (pocoBase != null) pocoBase.ResetDependendSets();
        }
    }
}
