/*
 * Kur is a change-tracked entity for one price row: an id, a nullable link to a Wertpapier, a
 * date, an amount, a currency code, a row-version byte array and a trend value that is never
 * loaded. Most setters skip unchanged values, call BeginEdit, store the field and raise
 * OnPropertyChanged. The Wertpapier property is loaded lazily through the UnitOfWork repository
 * from WertpapierID. Assigning it runs FixupWertpapier, which keeps the parent's Kurs set and the
 * key in step. Loading from a DbDataReader caches column ordinals in static members on the first
 * call, and a cleanup delegate clears them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    [System.Diagnostics.DebuggerDisplay("Kurs: ID {KursID}, Kursdatum {Kursdatum}, Kurs {Kurs}, Tendenz {Tendenz}, WPID {WertpapierID}")]
    public class Kur : KurBase, IKurPlain
    {
        #region Properties

        #region Scalar Properties

        #region KursID

        private int _kursID;
        public static int IdxKursID { get; private set; }

        /// <summary>
        /// Reads the field rather than KursID, so asking whether an id exists never triggers the id
        /// allocation in the getter.
        /// </summary>
        public override bool HasId() { return IsNew == false || _kursID > 0; }
        public override int GetId() { return KursID; }

        public virtual int KursID
        {
            get
            {
                // Reading KursID on a new entity whose id is still zero or negative stores the
                // result of GetNextId. Even a read-only access therefore assigns the id.
                if (_kursID <= 0 && IsNew)
                    _kursID = GetNextId(_kursID);
                return _kursID;
            }
            set
            {
                // Equal values return early, so no edit is started and no notification is raised
                // for a no-op assignment.
                if (_kursID != value)
                {
                    BeginEdit<Kur>(CFieldKursID);
                    _kursID = value;
                    OnPropertyChanged(null, CFieldKursID);
                }
            }
        }

        public const string CFieldKursID = @"KursID";

        #endregion KursID

        #region WertpapierID

        public static int IdxWertpapierID { get; private set; }

        /// <summary>
        /// Set while the WertpapierID setter runs. Clearing Wertpapier from inside that setter
        /// reaches FixupWertpapier, and this flag stops the fixup from overwriting the key with
        /// null before the new value is stored.
        /// </summary>
        private bool _settingFK;
        private int? _wertpapierID;
        public virtual int? WertpapierID
        {
            get { return _wertpapierID; }
            set
            {
                try
                {
                    // The flag is raised before the comparison and cleared in finally, so an
                    // exception never leaves it set.
                    _settingFK = true;
                    if (_wertpapierID != value)
                    {
                        BeginEdit<Kur>(CFieldWertpapierID);
                        // Example: the key changes from 5 to 7 while the loaded parent has id 5.
                        // The parent is cleared first, and the fixup removes this entity from its
                        // Kurs set. Because of _settingFK the key is not nulled, and the next line
                        // stores 7.
                        if (Wertpapier != null && Wertpapier.WertpapierID != value)
                            Wertpapier = null;
                        this._wertpapierID = value;
                        OnPropertyChanged(null, CFieldWertpapierID);
                    }
                }
                finally { _settingFK = false; }
            }
        }
        public const string CFieldWertpapierID = @"WertpapierID";


        #endregion WertpapierID

        #region Tendenz
        private KursTendenz? _tendenz;

        public KursTendenz? Tendenz
        {
            get
            {
                return _tendenz;
            }
            set
            {
                // Unlike the other setters, this one has no equality check and no BeginEdit. It
                // also notifies TendenzImageKey, because that value is derived from Tendenz.
                // Tendenz is not read from the database or copied by CopyTo.
                _tendenz = value;
                OnPropertyChanged(null, "Tendenz");
                OnPropertyChanged("TendenzImageKey", "Tendenz");
            }
        }

        public string TendenzImageKey
        {
            get 
            {
                switch (Tendenz)
                {
                    case KursTendenz.Groesser:
                        return "IMG_GROESSER_16";
                    case KursTendenz.Kleiner:
                        return "IMG_KLEINER_16";
                    case KursTendenz.Gleich:
                        return "IMG_GLEICH_16";
                    default:
                        // A null Tendenz, or any value other than the three listed, gives an empty
                        // key.
                        return string.Empty;
                }
            }
        }

        public string ImgFile { get; set; }
        #endregion
        #region Kursdatum

        public static int IdxKursdatum { get; private set; }

        private DateTime _kursdatum;
        public virtual DateTime Kursdatum
        {
            get { return _kursdatum; }
            set
            {
                // While the field still holds DateTime.MinValue, every assignment passes, so even
                // assigning DateTime.MinValue is run through the clamping below.
                if (_kursdatum == DateTime.MinValue || _kursdatum != value)
                {
                    BeginEdit<Kur>(CFieldKursdatum);
                    // Dates outside the range MinPocoDate to MaxPocoDate are replaced by the
                    // nearest bound, with no error raised.
                    if (value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    this._kursdatum = value;
                    OnPropertyChanged(null, CFieldKursdatum);
                }
            }
        }
        public const string CFieldKursdatum = @"Kursdatum";


        #endregion Kursdatum

        #region Kurs

        public static int IdxKurs { get; private set; }

        private decimal _kurs;
        public virtual decimal Kurs
        {
            get { return _kurs; }
            set
            {
                if (_kurs != value)
                {
                    BeginEdit<Kur>(CFieldKurs);
                    this._kurs = value;
                    OnPropertyChanged(null, CFieldKurs);
                }
            }
        }
        public const string CFieldKurs = @"Kurs";


        #endregion Kurs

        #region KursWaehrung
        public static int IdxKursWaehrung { get; private set; }
        private string _kursWaehrung;
        public virtual string KursWaehrung
        {
            get { return _kursWaehrung; }
            set
            {
                if (_kursWaehrung != value)
                {
                    BeginEdit<Kur>(CFieldKursWaehrung);
                    // value is passed by ref, so what gets stored is whatever CheckStringLength
                    // leaves in it, checked against a maximum of 3.
                    CheckStringLength(CKursWaehrungMaxLength, ref value, CFieldKursWaehrung);
                    this._kursWaehrung = value;
                    OnPropertyChanged(null, CFieldKursWaehrung);
                }
            }
        }

        public const int CKursWaehrungMaxLength = 3;
        public int KursWaehrungMaxLength { get { return CKursWaehrungMaxLength; } }
        public bool SetKursWaehrungSafe(string newContent) { return SetKursWaehrungSafe(newContent, false); }

        /// <summary>
        /// Cuts the input with CutStringToLength before storing it. If exceptOnCut is true and a
        /// cut happened, it throws and stores nothing. Otherwise it stores the result through the
        /// property setter and returns whether a cut occurred.
        /// </summary>
        public bool SetKursWaehrungSafe(string newContent, bool exceptOnCut)
        {
            bool cutOccurred;
            string res = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CKursWaehrungMaxLength, out cutOccurred);
            if (cutOccurred && exceptOnCut)
                throw new StringPropertyToLongException() { PropertyName = CFieldKursWaehrung, MaxLength = CKursWaehrungMaxLength };
            KursWaehrung = res;
            return cutOccurred;
        }

        public const string CFieldKursWaehrung = @"KursWaehrung";


        #endregion KursWaehrung

        #region SSMA_TimeStamp

        public static int IdxSSMA_TimeStamp { get; private set; }

        private byte[] _sSMA_TimeStamp;
        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Arrays are compared by content, so a new array holding the same bytes does not
                // start an edit. A reference comparison would treat every new array as a change.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Kur>(CFieldSSMA_TimeStamp);
                    this._sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        public const string CFieldSSMA_TimeStamp = @"SSMA_TimeStamp";

        #endregion SSMA_TimeStamp

        #endregion Scalar Properties

        #region Navigation Properties
        #region Wertpapier
        /// <summary>
        /// While the setter runs, this flag makes the getter return the field without reloading it.
        /// FixupWertpapier then sees the newly assigned parent rather than one fetched for the old
        /// key.
        /// </summary>
        private bool lockWertpapier = false;
        private Wertpapier _wertpapier = null;
        public virtual Wertpapier Wertpapier
        {
            get
            {
                if (!lockWertpapier)
                {
                    if (UnitOfWork != null)
                    {
                        // The parent is reloaded when nothing is cached or the cached parent's id
                        // no longer matches the key. For example, with key 7 and a cached parent
                        // with id 5, it calls GetById(7). Without a UnitOfWork, the cached value
                        // is returned unchanged.
                        if (_wertpapier == null || _wertpapier.WertpapierID != WertpapierID)
                        {
                            if (! WertpapierID.HasValue)
                            {
                                _wertpapier = null;
                                return _wertpapier;
                            }
                            var key = WertpapierID.GetValueOrDefault();
                            _wertpapier = GetRepository<Wertpapier>().GetById(key);
                        }
                    }
                }
                return _wertpapier;
            }
            set
            {
                // The current value is read through the getter, which may load it, so the fixup
                // receives the real previous parent to detach from.
                var currentValue = Wertpapier;
                if (currentValue != value)
                {
                    try
                    {
                        lockWertpapier = true;
                        // An empty field name is passed because a navigation property has no
                        // column constant.
                        BeginEdit<Kur>(String.Empty);
                        _wertpapier = value;
                        FixupWertpapier(currentValue);
                        OnPropertyChanged(null, "Wertpapier");
                    }
                    finally
                    {
                        lockWertpapier = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the cache directly, with no edit, notification or fixup. The getter still replaces
        /// it later if its id differs from WertpapierID.
        /// </summary>
        public Wertpapier PreloadWertpapier { get { return _wertpapier; } set { _wertpapier = value; } }

        #endregion Wertpapier
        #endregion Navigation Properties

        #endregion Properties

        #region Methods

        protected override PocoBase CreatePoco()
        {
            return new Kur();
        }

        /// <summary>
        /// Drops the cached parent after the base restore, so the next access loads it for the
        /// restored key.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            _wertpapier = null;
        }

        protected override ulong GetRowVersion()
        {
            // The row version is held as bytes in SSMA_TimeStamp and converted with the PocoBase
            // helpers in both directions.
            return PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // This goes through the property setter, so a differing version starts an edit and
            // raises a notification.
            SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // Reading Wertpapier here may load the parent from the repository before its Kurs set
            // is reset.
            if (Wertpapier != null) Wertpapier.ResetKurs();
        }

        public override void CopyTo(IPocoBase destination)
        {
            // A null destination fails this test too and gets InvalidCastException.
            if (destination as Kur == null)
                throw new InvalidCastException();
            Kur dest = destination as Kur;
            // Backing fields are copied directly, so no BeginEdit, notification, date clamping or
            // fixup runs. The cached parent and Tendenz are not copied, and the timestamp array
            // reference is shared with the destination.
            dest._kursID = this._kursID;
            dest._wertpapierID = this._wertpapierID;
            dest._kursdatum = this._kursdatum;
            dest._kurs = this._kurs;
            dest._kursWaehrung = this._kursWaehrung;
            dest._sSMA_TimeStamp = this._sSMA_TimeStamp;
        }

        #region Load From Database
        /// <summary>
        /// Maps each column name to its ordinal and is shared by all instances. Every later reader
        /// must return the columns at the same ordinals.
        /// </summary>
        static public Dictionary<String, int> CFieldIdxDict { get; private set; }
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Once built, the dictionary is reused and the reader is not consulted again until the
            // cleanup delegate resets it to null.
            if (CFieldIdxDict != null)
                return;

            if (reader == null) throw new ArgumentNullException("reader");
            // Registering this delegate in CleanupList lets the static cache be cleared, so the
            // next load rebuilds the ordinals from a new reader.
            PocoBase.CleanupList.Add(new PocoClassCleanup(delegate()
            {
                CFieldIdxDict = null;
            }));

            CFieldIdxDict = new Dictionary<string, int>();
            IdxKursID = reader.GetOrdinal(CFieldKursID);
            CFieldIdxDict.Add(CFieldKursID, IdxKursID);
            IdxWertpapierID = reader.GetOrdinal(CFieldWertpapierID);
            CFieldIdxDict.Add(CFieldWertpapierID, IdxWertpapierID);
            IdxKursdatum = reader.GetOrdinal(CFieldKursdatum);
            CFieldIdxDict.Add(CFieldKursdatum, IdxKursdatum);
            IdxKurs = reader.GetOrdinal(CFieldKurs);
            CFieldIdxDict.Add(CFieldKurs, IdxKurs);
            IdxKursWaehrung = reader.GetOrdinal(CFieldKursWaehrung);
            CFieldIdxDict.Add(CFieldKursWaehrung, IdxKursWaehrung);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
                InitFieldIdxDict(reader);

            // Values are written straight into the backing fields, so loading raises no edits or
            // notifications and skips date clamping.
            PocoDataReader pocoReader = new PocoDataReader(reader);
            pocoReader.SetValue(ref _kursID, IdxKursID);
            pocoReader.SetValue(ref _wertpapierID, IdxWertpapierID);
            pocoReader.SetValue(ref _kursdatum, IdxKursdatum);
            pocoReader.SetValue(ref _kurs, IdxKurs);
            pocoReader.SetValue(ref _kursWaehrung, IdxKursWaehrung);
            pocoReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion Load From Database

        #region Fixups

        protected void FixupWertpapier(Wertpapier previousValue)
        {
            // Detaches this entity from the old parent only when that parent's Kurs set exists
            // (KursNotNull).
            if (previousValue != null && previousValue.KursNotNull)
                previousValue.Kurs.Remove(this);

            if (Wertpapier != null)
            {
                // Adds this entity to the new parent's set and aligns the key. The key assignment
                // goes through its setter, which leaves the parent alone because the ids already
                // match.
                Wertpapier.Kurs.Add(this);
                if (WertpapierID != Wertpapier.WertpapierID)
                    WertpapierID = Wertpapier.WertpapierID;
            }
            else if (!_settingFK)
            {
                // When the parent is cleared directly, the key is cleared as well. When the clear
                // comes from the key setter, the key keeps its incoming value.
                WertpapierID = null;
            }
        }

        #endregion Fixups

        #region Biz Methods

        /// <summary>
        /// Does nothing when there is no UnitOfWork or the repository lookup returns null.
        /// </summary>
        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                var rep = GetRepository<Kur>();
                if (rep != null)
                    rep.Add(this);
            }
        }

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            // Clearing the parent runs the fixup, which removes this entity from the parent's Kurs
            // set and nulls the key.
            Wertpapier = null;
        }

        #endregion Biz Methods

        #region Linked Entities

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            List<ILinkedEntity> res = new List<ILinkedEntity>();
            // Only a parent link is reported. A request for any other LinkedEntityType, such as
            // children, returns an empty list.
            if ((type == LinkedEntityType.All) || (type == LinkedEntityType.Parents))
            {
                if (WertpapierID.HasValue)
                    res.Add(new LinkedEntity() { Entity = this.Wertpapier, IsSet = false, Name = "Wertpapier", Id = this.WertpapierID, IdName = CFieldWertpapierID });
            }

            return res;
        }
        #endregion Linked Entities


        #endregion Methods
    }
}
