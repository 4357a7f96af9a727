/*
 * Holds an online name record as untracked auto-properties: its own ID, a BankverbindungID, a Name
 * and timestamp bytes. SetNameSafe stores the name as given and returns false, and its
 * one-argument form passes false as exceptOnCut. Copy carries all four values to another
 * IOnlineNamePlain and then resets dependent sets when the destination is an IPocoBase.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class OnlineNamePlain : IOnlineNamePlain
    {
                public virtual int OnlineNameID
        {
            set;
            get;
        }
        
         public virtual int BankverbindungID
        {
            set;
            get;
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
        
        public static void Copy(IOnlineNamePlain source, IOnlineNamePlain destination)
        {
            Copy(source,destination, false);
        }


        /// <summary>
        /// Both arguments are checked before any write. The two IDs are plain int assignments and
        /// only Name goes through SetNameSafe, so exceptOnCut reaches the destination for that one
        /// field alone.
        /// </summary>
        public static void Copy(IOnlineNamePlain source, IOnlineNamePlain destination, bool exceptOnCut)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if(destination == null) throw new ArgumentNullException(nameof(destination));
            destination.OnlineNameID = source.OnlineNameID;
            destination.BankverbindungID = source.BankverbindungID;
            destination.SetNameSafe(source.Name, exceptOnCut);
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            var pocoBase = destination as IPocoBase;
            if (pocoBase != null) pocoBase.ResetDependendSets();
        }
    }
}
