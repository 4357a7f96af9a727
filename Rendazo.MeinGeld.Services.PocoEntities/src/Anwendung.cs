/*
 * Anwendung is a tracked data record with an integer key, two text fields, an optional integer and
 * a byte-array row version. Every property setter acts only when the value really changes: it
 * calls BeginEdit with the field name before writing and OnPropertyChanged after. Loading from a
 * DbDataReader reads column positions once into static members shared by all instances, then
 * writes the backing fields directly. CopyTo and loading both bypass the setters, so neither
 * triggers edit tracking or change notifications.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.Common;

    public partial class Anwendung : AnwendungBase, IAnwendungPlain
    {
        #region Properties

        public const string CFieldAnwendungID = "AnwendungID";
        private int _anwendungID;
        public override Boolean HasId()
        {
            // True for any entity that is not new, or for a new one whose key is already positive;
            // a new entity with key 0 gives false.
            return !IsNew || _anwendungID > 0;
        }
        public override Int32 GetId()
        {
            // Reads through the property, so on a new entity with no positive key this call may
            // assign one via GetNextId, after which HasId can change its answer.
            return AnwendungID;
        }
        /// <summary>
        /// AnwendungID
        /// </summary>
        public virtual int AnwendungID
        {
            get
            {
                // The key is generated lazily on first read of a new entity, and only while it is
                // 0 or negative; once set to a positive value it is kept.
                if (_anwendungID <= 0 && IsNew)
                {
                    _anwendungID = GetNextId(_anwendungID);
                }
                return _anwendungID;
            }
            set
            {
                // Setting the same key again does nothing, so no edit is started and no
                // notification is raised.
                if (_anwendungID != value)
                {
                    BeginEdit<Anwendung>(CFieldAnwendungID);
                    _anwendungID = value;
                    OnPropertyChanged(null, CFieldAnwendungID);
                }
            }
        }

        public const string CFieldDateityp = "Dateityp";
        private string _dateityp;
        /// <summary>
        /// Dateityp
        /// </summary>
        public virtual string Dateityp
        {
            get
            {
                return _dateityp;
            }
            set
            {
                if (_dateityp != value)
                {
                    BeginEdit<Anwendung>(CFieldDateityp);
                    _dateityp = value;
                    OnPropertyChanged(null, CFieldDateityp);
                }
            }
        }
        /// <summary>
        /// Content Funktion für Dateityp
        /// </summary>
        public bool SetDateitypSafe(string newContent)
        {
            return SetDateitypSafe(newContent, false);
        }
        /// <summary>
        /// Struct Content Funktion mit Parameter für Dateityp
        /// </summary>
        /// <param name="exceptOnCut">true wertigen Inhalt nicht berücksichtigen</param>
        public bool SetDateitypSafe(string newContent, bool exceptOnCut)
        {
            // Goes through the property, so the usual change check, edit start and notification
            // apply; the result is false for every input.
            Dateityp = newContent;
            return false;
        }

        public const string CFieldBeschreibung = "Beschreibung";
        private string _beschreibung;
        /// <summary>
        /// Beschreibung
        /// </summary>
        public virtual string Beschreibung
        {
            get
            {
                return _beschreibung;
            }
            set
            {
                if (_beschreibung != value)
                {
                    BeginEdit<Anwendung>(CFieldBeschreibung);
                    _beschreibung = value;
                    OnPropertyChanged(null, CFieldBeschreibung);
                }
            }
        }
        /// <summary>
        /// Content Funktion für Beschreibung
        /// </summary>
        public bool SetBeschreibungSafe(string newContent)
        {
            return SetBeschreibungSafe(newContent, false);
        }
        /// <summary>
        /// Struct Content Funktion mit Parameter für Beschreibung
        /// </summary>
        /// <param name="exceptOnCut">true wertigen Inhalt nicht berücksichtigen</param>
        public bool SetBeschreibungSafe(string newContent, bool exceptOnCut)
        {
            // Same path as SetDateitypSafe: the property setter does the work and false is
            // returned whatever exceptOnCut holds.
            Beschreibung = newContent;
            return false;
        }

        public const string CFieldAktion = "Aktion";
        private Int32? _aktion;
        /// <summary>
        /// Aktion
        /// </summary>
        public virtual Int32? Aktion
        {
            get
            {
                return _aktion;
            }
            set
            {
                if (_aktion != value)
                {
                    BeginEdit<Anwendung>(CFieldAktion);
                    _aktion = value;
                    OnPropertyChanged(null, CFieldAktion);
                }
            }
        }

        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        private Byte[] _sSMA_TimeStamp;
        /// <summary>
        /// SSMA_TimeStamp
        /// </summary>
        public virtual Byte[] SSMA_TimeStamp
        {
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // Compares array contents, not references, so assigning a new array with the same
                // bytes counts as unchanged and starts no edit.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp,value))
                {
                    BeginEdit<Anwendung>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion
        #region overrides

        protected override PocoBase CreatePoco()
        {
            return new Anwendung();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
        }

        protected override UInt64 GetRowVersion()
        {
            // Turns the byte-array timestamp into a number for the base class's row-version
            // handling; SetRowVersion does the reverse.
            return PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(UInt64 rowVersion)
        {
            // Assigned through the property, so a new row version is tracked like any other edit.
            SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }

        public override void CopyTo(IPocoBase destination)
        {
            // Any destination that is not an Anwendung, null included, fails this test and gets an
            // InvalidCastException.
            if (!(destination is Anwendung))
            {
                throw new System.InvalidCastException();
            }

            var dest = destination as Anwendung;
            // Fields are copied directly, so the destination sees no edit or notification, and
            // both objects then refer to the same timestamp array.
            dest._anwendungID = _anwendungID;
            dest._dateityp = _dateityp;
            dest._beschreibung = _beschreibung;
            dest._aktion = _aktion;
            dest._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// Column positions are static, so every instance uses the positions taken from the first
        /// reader after each reset.
        /// </summary>
        public static int IdxAnwendungID { get; private set; }
        public static int IdxDateityp { get; private set; }
        public static int IdxBeschreibung { get; private set; }
        public static int IdxAktion { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static Dictionary<string,int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        /// <summary>
        /// Initialisiert das Field-Index-Dictionary
        /// </summary>
        /// <param name="reader"></param>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Built only once; later calls return here, even with a null reader.
            if (CFieldIdxDict != null){
                return;
            }
            if (reader == null) {
				throw new ArgumentNullException(nameof(reader));
			}
            // Registers a reset so that a cleanup pass clears the dictionary and the next load
            // reads the column positions again.
            CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));
            CFieldIdxDict = new Dictionary<string, int>();

            // GetOrdinal throws if the reader has no column with this name, so every reader must
            // supply all five columns.
            IdxAnwendungID = reader.GetOrdinal(CFieldAnwendungID);
            CFieldIdxDict.Add(CFieldAnwendungID, IdxAnwendungID);
            IdxDateityp = reader.GetOrdinal(CFieldDateityp);
            CFieldIdxDict.Add(CFieldDateityp, IdxDateityp);
            IdxBeschreibung = reader.GetOrdinal(CFieldBeschreibung);
            CFieldIdxDict.Add(CFieldBeschreibung, IdxBeschreibung);
            IdxAktion = reader.GetOrdinal(CFieldAktion);
            CFieldIdxDict.Add(CFieldAktion, IdxAktion);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null){
                // First load fills the static positions; later loads reuse them and assume later
                // readers order their columns the same way.
                InitFieldIdxDict(reader);
            }
            PocoDataReader preader = new PocoDataReader(reader);

            // Values go straight into the backing fields by reference, so a load neither starts an
            // edit nor raises change notifications.
            preader.SetValue(ref _anwendungID, IdxAnwendungID);
            preader.SetValue(ref _dateityp, IdxDateityp);
            preader.SetValue(ref _beschreibung, IdxBeschreibung);
            preader.SetValue(ref _aktion, IdxAktion);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        public override void AddToRepository()
        {
            // Without a unit of work, or when it yields no repository, the entity is simply not
            // added and no error is raised.
            if (UnitOfWork != null)
            {
                var repo = GetRepository<Anwendung>();
                if (repo != null)
                {
                    repo.Add(this);
                }
            }
        }

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
        }

        #endregion

        #region Constructor
        #endregion
    }
}
