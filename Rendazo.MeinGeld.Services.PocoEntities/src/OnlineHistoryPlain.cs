/*
 * Holds one online history record as plain auto-properties with no change tracking: an ID, Konto,
 * an optional date, Aktion, Fehlerstatus, Info, MText2 and row-version bytes. Each string property
 * has a pair of Set…Safe methods. The one-argument form passes false as exceptOnCut, and the
 * two-argument form stores the value unchanged and returns false. The static Copy methods move
 * every value from one IOnlineHistoryPlain to another, sending strings through those methods.
 * Afterwards they let a destination that is an IPocoBase reset its dependent sets.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class OnlineHistoryPlain : IOnlineHistoryPlain
    {
                public virtual int OnlineHistoryID
        {
            set;
            get;
        }
        
         public virtual string Konto
        {
            set;
            get;
        }
        
        
        /// <summary>
        /// Forwards to the two-argument overload with exceptOnCut false, so its result is that
        /// overload's result.
        /// </summary>
        public bool SetKontoSafe(string newContent)
        {
            return SetKontoSafe(newContent, false);
        }


        /// <summary>
        /// Stores newContent as given, null included, and returns false whatever exceptOnCut is.
        /// Copy sets Konto through this method rather than through the property.
        /// </summary>
        public bool SetKontoSafe(string newContent, bool exceptOnCut)
        {
            this.Konto = newContent;
            return false;
        }

        public virtual DateTime? Datum
        {
            set;
            get;
        }
        
         public virtual string Aktion
        {
            set;
            get;
        }
        
        
        public bool SetAktionSafe(string newContent)
        {
            return SetAktionSafe(newContent, false);
        }


        public bool SetAktionSafe(string newContent, bool exceptOnCut)
        {
            Aktion = newContent; return false;
        }
        
         public virtual string Fehlerstatus
        {
            set;
            get;
        }
        
        
        public bool SetFehlerstatusSafe(string newContent)
        {
            return SetFehlerstatusSafe(newContent, false);
        }


        public bool SetFehlerstatusSafe(string newContent, bool exceptOnCut)
        {
            Fehlerstatus = newContent; return false;
        }
        
         public virtual string Info
        {
            set;
            get;
        }
        
        
        public bool SetInfoSafe(string newContent)
        {
            return SetInfoSafe(newContent, false);
        }


        public bool SetInfoSafe(string newContent, bool exceptOnCut)
        {
            this.Info = newContent;
            return false;
        }
        
         public virtual string MText2
        {
            set;
            get;
        }
        
        
        public bool SetMText2Safe(string newContent)
        {
            return SetMText2Safe(newContent, false);
        }


        public bool SetMText2Safe(string newContent, bool exceptOnCut)
        {
            MText2 = newContent; return false;
        }
        public virtual byte[] SSMA_TimeStamp
        {
            set;
            get;
        }
        
        public static void Copy(IOnlineHistoryPlain source, IOnlineHistoryPlain destination)
        {
            Copy(source,destination, false);
        }


        /// <summary>
        /// Both arguments are checked before anything is written, so a null source or destination
        /// throws ArgumentNullException naming it and leaves the destination untouched. Strings go
        /// through the destination's Set…Safe methods with exceptOnCut handed on. The ID, Datum and
        /// SSMA_TimeStamp are assigned directly.
        /// </summary>
        public static void Copy(IOnlineHistoryPlain source, IOnlineHistoryPlain destination, bool exceptOnCut)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if(destination == null) throw new ArgumentNullException(nameof(destination));
            destination.OnlineHistoryID = source.OnlineHistoryID;
            destination.SetKontoSafe(source.Konto, exceptOnCut);destination.Datum = source.Datum;
            destination.SetAktionSafe(source.Aktion, exceptOnCut);destination.SetFehlerstatusSafe(source.Fehlerstatus, exceptOnCut);destination.SetInfoSafe(source.Info, exceptOnCut);destination.SetMText2Safe(source.MText2, exceptOnCut);
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            // The reset runs only after every value is in place, and only when the destination
            // also implements IPocoBase; other destinations skip it.
            var pocoBase = destination as IPocoBase;
            if (pocoBase != null) pocoBase.ResetDependendSets();
        }
    }
}
