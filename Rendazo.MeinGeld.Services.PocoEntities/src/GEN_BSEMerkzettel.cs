using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Utils = Rendazo.Utils.Classes.Utils;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    // ReSharper disable RedundantUsingDirective
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    // ReSharper disable InconsistentNaming
    // ReSharper disable PartialMethodWithSinglePart
    // ReSharper disable RedundantNameQualifier

    /// <summary>
    /// There are no comments for Rendazo.MeinGeld.Services.PocoEntities.BSEMerkzettel.  
    /// </summary>
    /// <remarks>
    /// </remarks>
    public class BSEMerkzettel : BSEMerkzettelBase, IBSEMerkzettelPlain
    {
        /// <summary>
        /// Stays 0 or negative until a new instance first reads BSEMerkzettelID, which then assigns
        /// a key through GetNextId.
        /// </summary>
        private int _bSEMerkzettelID;
        private string _notiz;
        private byte[] _sSMA_TimeStamp;

        #region static Members

        public const string CFieldBSEMerkzettelID = "BSEMerkzettelID";
        public const string CFieldNotiz = "Notiz";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        #endregion

        public override bool HasId()
        {
            // A loaded row always counts as having an id. A new instance counts only once its key
            // is positive.
            return !IsNew || _bSEMerkzettelID > 0;
        }

        public override int GetId()
        {
            return BSEMerkzettelID;
        }

        /// <summary>
        /// There are no comments for BSEMerkzettelID in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", MessageId = "BSEMerkzettelID")]
        public virtual int BSEMerkzettelID
        {
            get
            {
                // Reading the key on a new instance with a key of zero or less assigns one through
                // GetNextId. Reading it therefore changes the state.
                if (_bSEMerkzettelID <= 0 && IsNew)
                {
                    _bSEMerkzettelID = GetNextId(_bSEMerkzettelID);
                }
                return _bSEMerkzettelID;
            }
            set
            {
                // Only a real change starts an edit. BeginEdit comes before the write so the value
                // from before the change is kept.
                if (_bSEMerkzettelID != value)
                {
                    BeginEdit<BSEMerkzettel>(CFieldBSEMerkzettelID);
                    _bSEMerkzettelID = value;
                    OnPropertyChanged(null, CFieldBSEMerkzettelID);
                }
            }
        }
        /// <summary>
        /// There are no comments for Notiz in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public virtual string Notiz
        {
            get
            {
                return _notiz;
            }
            set
            {
                // This note has no length check, unlike BSEDokument.Notiz, so any length is
                // stored.
                if (_notiz != value)
                {
                    BeginEdit<BSEMerkzettel>(CFieldNotiz);
                    _notiz = value;
                    OnPropertyChanged(null, CFieldNotiz);
                }
            }
        }
        public bool SetNotizSafe(string newContent)
        {
            return SetNotizSafe(newContent, false);
        }
        /// <summary>
        /// Never cuts or throws: the value is stored as it is and the method always returns false,
        /// whatever exceptOnCut says.
        /// </summary>
        public bool SetNotizSafe(string newContent, bool exceptOnCut)
        {
            Notiz = newContent;
            return false;
        }
        /// <summary>
        /// There are no comments for SSMA_TimeStamp in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // Compares by content, so a new array with the same bytes is not counted as a
                // change.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<BSEMerkzettel>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        /// <summary>
        /// Interne Methode.
        /// </summary>
        /// <remarks>
        /// Erzeugt eine neue BSEMerkzettel-Instanz.
        /// Dies wird zB. benötigt, wenn AcceptChanged aufgerufen wird (die kopierten Daten stehen dann in einer
        /// neuen Instanz, die eigentliche Instanz ist wieder im OriginalState)
        /// </remarks>
        protected override PocoBase CreatePoco()
        {
            return new BSEMerkzettel();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
        }

        protected override ulong GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Goes through the setter, so a different version starts an edit and raises a change
            // event.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }
        /// <summary>
        /// Interne Methode.
        /// </summary>
        /// <param name="destination">Das Zielobjekt</param>
        /// <remarks>
        /// Übernimmt alle, cloned editierbare Daten auf das übergebene Objekt.
        /// </remarks>
        public override void CopyTo(IPocoBase destination)
        {
            var dest = destination as BSEMerkzettel;
            // A null or differently typed destination raises InvalidCastException.
            if (!(destination is BSEMerkzettel))
            {
                throw new  InvalidCastException();
            }
            // Fields are written directly, without edits or events. The timestamp array is shared,
            // not copied.
            dest._bSEMerkzettelID = _bSEMerkzettelID;
            dest._notiz = _notiz;
            dest._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// There are no comments for BSEMerkzettelID in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static int IdxBSEMerkzettelID        { get; private set; }
        /// <summary>
        /// There are no comments for Notiz in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static int IdxNotiz        { get; private set; }
        /// <summary>
        /// There are no comments for SSMA_TimeStamp in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static int IdxSSMA_TimeStamp        { get; private set; }
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }
  
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Built once per class from the first reader. Later readers must return the columns in
            // the same positions.
            if (CFieldIdxDict != null) return;
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            // The registered cleanup clears the dictionary so it can be built again from a new
            // reader.
            CleanupList.Add(new PocoClassCleanup(() => {CFieldIdxDict = null;}));
            CFieldIdxDict = new Dictionary<string,int>();
                // GetOrdinal throws when a column is missing, which leaves the dictionary only
                // partly filled.
                IdxBSEMerkzettelID = reader.GetOrdinal(CFieldBSEMerkzettelID);
                CFieldIdxDict.Add(CFieldBSEMerkzettelID, IdxBSEMerkzettelID);
                IdxNotiz = reader.GetOrdinal(CFieldNotiz);
                CFieldIdxDict.Add(CFieldNotiz, IdxNotiz);
                IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
                CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }
            PocoDataReader dataReader =
            new PocoDataReader(reader);
                // Loading writes the fields directly, so no change events are raised and no edits
                // are started.
                dataReader.SetValue(ref _bSEMerkzettelID, IdxBSEMerkzettelID);
                dataReader.SetValue(ref _notiz, IdxNotiz);
                dataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }


        public override void AddToRepository()
        {
            // Without a UnitOfWork or repository nothing is added, and no error is raised.
            if(UnitOfWork == null) {
                return;
            }
            var rep = GetRepository<BSEMerkzettel>();
            if(rep == null) {
                return;
            }
            rep.Add(this);
        }

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
        }

        // Default constructor (for code generated inheritance)!
        public BSEMerkzettel() {}
    }

    /// <summary>
    /// There are no comments for Rendazo.MeinGeld.Services.PocoEntities.BSEMerkzettelBase.
    /// </summary>
    /// <remarks>
    /// </remarks>
    public class BSEMerkzettelBase : PocoBase
    {
    }
}
