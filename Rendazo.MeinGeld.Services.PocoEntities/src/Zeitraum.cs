/*
 * Holds one row of the Zeitraum table as an editable entity and links it to the StartseitenBlock
 * rows that reference it by ZeitraumID. Rows come in through InternalLoadDataFromReader, which
 * writes the fields directly, using column ordinals that are cached in static members the first
 * time any reader is seen. Later edits go through the property setters, which call BeginEdit
 * before changing a field and OnPropertyChanged after. StartseitenBlockSet is built lazily from
 * the repository or filled in bulk by the static preload, and its change handler keeps each
 * block's Zeitraum reference in step with membership.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region POCO-Klasse

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data.Common;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.Utils.Classes;

    /// <summary>
    /// POCO-Klasse der Tabelle Zeitraum.
    /// </summary>
    public partial class Zeitraum : ZeitraumBase, IZeitraumPlain
    {
        #region Fields

        /// <summary>
        /// Backing fields, one per column. The loader and CopyTo write them directly, so only
        /// changes made through the properties are edit-tracked and notified.
        /// </summary>
        private int _zeitraumID;
        private int? _sortierID;
        /// <summary>
        /// Bezeichnung limit used by both the setter's CheckStringLength call and
        /// SetBezeichnungSafe; BezeichnungMaxLength exposes the same value on instances.
        /// </summary>
        public const int CBezeichnungMaxLength = 255;
        private string _bezeichnung;
        private DateTime? _von;
        private DateTime? _bis;
        private bool? _inklusiveBisDatum;
        private bool? _zeitraumGleitet;
        private int? _zeitraumIntervallAnzahl;
        private int? _zeitraumIntervall;
        private DateTime? _zeitraumGleitetAm;
        private bool? _enddatumGleitet;
        private int? _enddatumIntervallAnzahl;
        private int? _enddatumIntervall;
        private DateTime? _enddatumGleitetAm;
        private bool? _istBericht;
        /// <summary>
        /// Row version bytes; GetRowVersion and SetRowVersion convert them to and from a ulong.
        /// </summary>
        private byte[] _sSMA_TimeStamp;
        private int _sysId;

        /// <summary>
        /// Each constant serves both as the column name passed to GetOrdinal when reading and as
        /// the property name given to BeginEdit and OnPropertyChanged, so a value here must match
        /// the database column as well as the property.
        /// </summary>
        public const string CFieldZeitraumID = "ZeitraumID";
        public const string CFieldSortierID = "SortierID";
        public const string CFieldBezeichnung = "Bezeichnung";
        public const string CFieldVon = "Von";
        public const string CFieldBis = "Bis";
        public const string CFieldInklusiveBisDatum = "InklusiveBisDatum";
        public const string CFieldZeitraumGleitet = "ZeitraumGleitet";
        public const string CFieldZeitraumIntervallAnzahl = "ZeitraumIntervallAnzahl";
        public const string CFieldZeitraumIntervall = "ZeitraumIntervall";
        public const string CFieldZeitraumGleitetAm = "ZeitraumGleitetAm";
        public const string CFieldEnddatumGleitet = "EnddatumGleitet";
        public const string CFieldEnddatumIntervallAnzahl = "EnddatumIntervallAnzahl";
        public const string CFieldEnddatumIntervall = "EnddatumIntervall";
        public const string CFieldEnddatumGleitetAm = "EnddatumGleitetAm";
        public const string CFieldIstBericht = "IstBericht";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        public const string CFieldSysId = "SysId";
        #endregion Fields

        #region PocoBase-Implementierung

        /// <summary>
        /// Reads the field, not ZeitraumID, so asking never assigns an id. A loaded entity (IsNew
        /// false) always counts as having one; a new entity counts only once its field is positive.
        /// For example, new with 0 gives false and new with 5 gives true.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _zeitraumID > 0;
        }

        /// <summary>
        /// Goes through the ZeitraumID getter, so on a new entity without a positive id this call
        /// stores the result of GetNextId; the StartseitenBlockSet getter checks HasId first to
        /// avoid that.
        /// </summary>
        public override int GetId()
        {
            return ZeitraumID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        [XmlIgnore, DataMember]
        public virtual int ZeitraumID
        {
            get
            {
                // A new entity with no positive id takes one from GetNextId on read and keeps it
                // in the field; once the stored value is positive, later reads skip the call. A
                // loaded entity returns the field as it is, even when it is zero.
                if (_zeitraumID <= 0 && IsNew)
                {
                    _zeitraumID = GetNextId(_zeitraumID);
                }
                return _zeitraumID;
            }
            set
            {
                // Assigning the current value does nothing: there is no BeginEdit and no
                // notification. Every setter below follows the same order (compare, BeginEdit,
                // assign, notify), so BeginEdit always runs while the field still holds the old
                // value.
                if (_zeitraumID != value)
                {
                    BeginEdit<Zeitraum>(CFieldZeitraumID);
                    _zeitraumID = value;
                    OnPropertyChanged(null, CFieldZeitraumID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? SortierID
        {
            get { return _sortierID; }
            set
            {
                if (_sortierID != value)
                {
                    BeginEdit<Zeitraum>(CFieldSortierID);
                    _sortierID = value;
                    OnPropertyChanged(null, CFieldSortierID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Bezeichnung
        {
            get { return _bezeichnung; }
            set
            {
                if (_bezeichnung != value)
                {
                    BeginEdit<Zeitraum>(CFieldBezeichnung);
                    // Runs after BeginEdit and may replace value through ref, so the stored text
                    // is the checked one; the inequality test above was made against the unchecked
                    // input.
                    CheckStringLength(CBezeichnungMaxLength, ref value, CFieldBezeichnung);
                    _bezeichnung = value;
                    OnPropertyChanged(null, CFieldBezeichnung);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Bezeichnung'
        /// </summary>
        public int BezeichnungMaxLength
        {
            get { return CBezeichnungMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Bezeichnung' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBezeichnungSafe(string newContent)
        {
            // Never throws because of length; it only reports whether the text had to be cut.
            return SetBezeichnungSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Bezeichnung' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBezeichnungSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // cut tells whether newContent exceeded CBezeichnungMaxLength (255); t is the text
            // that will be stored.
            var t = Utils.CutStringToLength(newContent, CBezeichnungMaxLength, out cut);
            // Throws before anything is assigned, so with exceptOnCut true an over-long text
            // leaves Bezeichnung unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBezeichnung,
                    MaxLength = CBezeichnungMaxLength
                };
            }
            // Assigns through the property, so the usual edit tracking, notification and
            // CheckStringLength still apply.
            Bezeichnung = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? Von
        {
            get { return _von; }
            set
            {
                if (_von != value)
                {
                    BeginEdit<Zeitraum>(CFieldVon);
                    // Dates outside MinPocoDate..MaxPocoDate are clamped to the nearer bound, and
                    // null is stored as null. The inequality test ran on the unclamped value, so
                    // assigning another out-of-range date to a field already at a bound still
                    // calls BeginEdit and raises the notification. Bis, ZeitraumGleitetAm and
                    // EnddatumGleitetAm clamp the same way.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _von = value;
                    OnPropertyChanged(null, CFieldVon);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? Bis
        {
            get { return _bis; }
            set
            {
                if (_bis != value)
                {
                    BeginEdit<Zeitraum>(CFieldBis);
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _bis = value;
                    OnPropertyChanged(null, CFieldBis);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual bool? InklusiveBisDatum
        {
            get { return _inklusiveBisDatum; }
            set
            {
                if (_inklusiveBisDatum != value)
                {
                    BeginEdit<Zeitraum>(CFieldInklusiveBisDatum);
                    _inklusiveBisDatum = value;
                    OnPropertyChanged(null, CFieldInklusiveBisDatum);
                }
            }
        }

        /// <summary>
        /// The Gleitet flags, interval counts, intervals and GleitetAm dates are not range-checked
        /// or cross-checked against each other here; any int or null is stored as given, and only
        /// the dates are clamped.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual bool? ZeitraumGleitet
        {
            get { return _zeitraumGleitet; }
            set
            {
                if (_zeitraumGleitet != value)
                {
                    BeginEdit<Zeitraum>(CFieldZeitraumGleitet);
                    _zeitraumGleitet = value;
                    OnPropertyChanged(null, CFieldZeitraumGleitet);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? ZeitraumIntervallAnzahl
        {
            get { return _zeitraumIntervallAnzahl; }
            set
            {
                if (_zeitraumIntervallAnzahl != value)
                {
                    BeginEdit<Zeitraum>(CFieldZeitraumIntervallAnzahl);
                    _zeitraumIntervallAnzahl = value;
                    OnPropertyChanged(null, CFieldZeitraumIntervallAnzahl);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? ZeitraumIntervall
        {
            get { return _zeitraumIntervall; }
            set
            {
                if (_zeitraumIntervall != value)
                {
                    BeginEdit<Zeitraum>(CFieldZeitraumIntervall);
                    _zeitraumIntervall = value;
                    OnPropertyChanged(null, CFieldZeitraumIntervall);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? ZeitraumGleitetAm
        {
            get { return _zeitraumGleitetAm; }
            set
            {
                if (_zeitraumGleitetAm != value)
                {
                    BeginEdit<Zeitraum>(CFieldZeitraumGleitetAm);
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _zeitraumGleitetAm = value;
                    OnPropertyChanged(null, CFieldZeitraumGleitetAm);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual bool? EnddatumGleitet
        {
            get { return _enddatumGleitet; }
            set
            {
                if (_enddatumGleitet != value)
                {
                    BeginEdit<Zeitraum>(CFieldEnddatumGleitet);
                    _enddatumGleitet = value;
                    OnPropertyChanged(null, CFieldEnddatumGleitet);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? EnddatumIntervallAnzahl
        {
            get { return _enddatumIntervallAnzahl; }
            set
            {
                if (_enddatumIntervallAnzahl != value)
                {
                    BeginEdit<Zeitraum>(CFieldEnddatumIntervallAnzahl);
                    _enddatumIntervallAnzahl = value;
                    OnPropertyChanged(null, CFieldEnddatumIntervallAnzahl);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? EnddatumIntervall
        {
            get { return _enddatumIntervall; }
            set
            {
                if (_enddatumIntervall != value)
                {
                    BeginEdit<Zeitraum>(CFieldEnddatumIntervall);
                    _enddatumIntervall = value;
                    OnPropertyChanged(null, CFieldEnddatumIntervall);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? EnddatumGleitetAm
        {
            get { return _enddatumGleitetAm; }
            set
            {
                if (_enddatumGleitetAm != value)
                {
                    BeginEdit<Zeitraum>(CFieldEnddatumGleitetAm);
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _enddatumGleitetAm = value;
                    OnPropertyChanged(null, CFieldEnddatumGleitetAm);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual bool? IstBericht
        {
            get { return _istBericht; }
            set
            {
                if (_istBericht != value)
                {
                    BeginEdit<Zeitraum>(CFieldIstBericht);
                    _istBericht = value;
                    OnPropertyChanged(null, CFieldIstBericht);
                }
            }
        }

        /// <summary>
        /// Unlike the other scalar properties, it carries no XmlIgnore or DataMember attributes.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Compares array contents, not references, so a new array with the same bytes
                // counts as unchanged, while null against an array, or arrays with different
                // bytes, count as a change. The array is stored by reference, not copied.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Zeitraum>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int SysId
        {
            get { return _sysId; }
            set
            {
                if (_sysId != value)
                {
                    BeginEdit<Zeitraum>(CFieldSysId);
                    _sysId = value;
                    OnPropertyChanged(null, CFieldSysId);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        #region StartseitenBlockSet
        /// <summary>
        /// Cached child set; null means it is not built yet, and the getter builds it on the next
        /// access.
        /// </summary>
        private FixupCollection<StartseitenBlock> _startseitenBlockSet;

        /// <summary>
        /// Lets callers test whether the set exists without the getter triggering a repository
        /// query.
        /// </summary>
        public bool StartseitenBlockSetNotNull
        {
            get { return _startseitenBlockSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'StartseitenBlockSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetStartseitenBlockSet()
        {
            // The old collection keeps its change handler but is no longer reachable through this
            // entity.
            _startseitenBlockSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<StartseitenBlock> StartseitenBlockSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_startseitenBlockSet == null)
                {
                    // Without a UnitOfWork the set stays empty but is still cached, so a
                    // UnitOfWork attached later does not fill it until ResetStartseitenBlockSet is
                    // called.
                    var list = new FixupCollection<StartseitenBlock>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<StartseitenBlock>();
                        // HasId is checked before GetId so that a new entity is not given an id
                        // just because its children were read.
                        if (HasId())
                        {
                            var id = GetId();
                            // Matches by foreign key value; the id is captured in a local, so the
                            // lambda compares against a fixed int.
                            var listItems = repository.Where(item => item.ZeitraumID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // Matches by object reference, finding blocks that were linked to this
                            // unsaved instance rather than to a key.
                            var listItems = repository.Where(item => item.Zeitraum == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Attached after Load, so events raised while loading do not reach the
                    // handler; from then on every add or remove is fixed up.
                    list.CollectionChanged += FixupStartseitenBlockSet;
                    _startseitenBlockSet = list;
                }
                return _startseitenBlockSet;
            }
        }

        /// <summary>
        /// Replaces any cached set with the given list without touching the repository. liste must
        /// not be null, because liste.Count is evaluated as an argument before Load runs.
        /// </summary>
        public void PreloadStartseitenBlockSet(List<StartseitenBlock> liste)
        {
            var list = new FixupCollection<StartseitenBlock>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupStartseitenBlockSet;
            _startseitenBlockSet = list;
        }

        /// <summary>
        /// Keeps both sides in step. Added blocks point back to this Zeitraum, while removed blocks
        /// are unlinked only if they still point here, so a block already moved to another Zeitraum
        /// keeps its new link.
        /// </summary>
        private void FixupStartseitenBlockSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (StartseitenBlock item in e.NewItems)
                {
                    item.Zeitraum = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (StartseitenBlock item in e.OldItems)
                {
                    if (item.Zeitraum == this)
                    {
                        item.Zeitraum = null;
                    }
                }
            }
        }
        #endregion StartseitenBlockSet
        #endregion Navigation Properties

        #region Methods

        /// <summary>
        /// Lets PocoBase create a fresh instance of this exact type.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new Zeitraum();
        }

        public override void RestorePocoState()
        {
            // The cached set is dropped after the base restore, so the next access rebuilds it
            // from the restored ZeitraumID.
            base.RestorePocoState();
            _startseitenBlockSet = null;
        }

        protected override ulong GetRowVersion()
        {
            // The row version is the SSMA_TimeStamp bytes turned into a ulong by the PocoBase
            // converter.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Writes through the property, so a changed version goes through BeginEdit and raises
            // the notification, while equal bytes change nothing.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            // Only defers to the base; StartseitenBlockSet is not reset here.
            base.ResetDependendSets();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than Zeitraum throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            // A null destination also ends in InvalidCastException, because the as-cast yields
            // null.
            var p = destination as Zeitraum;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            // Fields are copied directly, bypassing the setters, so the destination gets no
            // BeginEdit, notification, date clamping or length check. The StartseitenBlockSet
            // cache is not copied, and the timestamp array ends up shared by both objects.
            p._zeitraumID = _zeitraumID;
            p._sortierID = _sortierID;
            p._bezeichnung = _bezeichnung;
            p._von = _von;
            p._bis = _bis;
            p._inklusiveBisDatum = _inklusiveBisDatum;
            p._zeitraumGleitet = _zeitraumGleitet;
            p._zeitraumIntervallAnzahl = _zeitraumIntervallAnzahl;
            p._zeitraumIntervall = _zeitraumIntervall;
            p._zeitraumGleitetAm = _zeitraumGleitetAm;
            p._enddatumGleitet = _enddatumGleitet;
            p._enddatumIntervallAnzahl = _enddatumIntervallAnzahl;
            p._enddatumIntervall = _enddatumIntervall;
            p._enddatumGleitetAm = _enddatumGleitetAm;
            p._istBericht = _istBericht;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
            p._sysId = _sysId;
        }

        /// <summary>
        /// Column ordinals shared by all Zeitraum instances, set by InitFieldIdxDict from the first
        /// reader it builds from.
        /// </summary>
        public static int IdxZeitraumID { get; private set; }
        public static int IdxSortierID { get; private set; }
        public static int IdxBezeichnung { get; private set; }
        public static int IdxVon { get; private set; }
        public static int IdxBis { get; private set; }
        public static int IdxInklusiveBisDatum { get; private set; }
        public static int IdxZeitraumGleitet { get; private set; }
        public static int IdxZeitraumIntervallAnzahl { get; private set; }
        public static int IdxZeitraumIntervall { get; private set; }
        public static int IdxZeitraumGleitetAm { get; private set; }
        public static int IdxEnddatumGleitet { get; private set; }
        public static int IdxEnddatumIntervallAnzahl { get; private set; }
        public static int IdxEnddatumIntervall { get; private set; }
        public static int IdxEnddatumGleitetAm { get; private set; }
        public static int IdxIstBericht { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static int IdxSysId { get; private set; }

        /// <summary>
        /// Maps column names to those ordinals. It is null until the first load, and null again
        /// after the registered cleanup runs.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Once built, the dictionary is kept: later calls return here without looking at
            // reader, even a null one. Every later reader must therefore deliver these columns at
            // the same ordinals. For example, if the first reader had Bezeichnung at ordinal 2,
            // ordinal 2 of every later reader is read into _bezeichnung.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registers a reset of the cached dictionary, so if the entries of CleanupList are
            // run, the next load rebuilds the ordinals from its reader.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            // Each column is looked up by name, so the column order of the first reader does not
            // matter; only later readers must repeat it.
            IdxZeitraumID = reader.GetOrdinal(CFieldZeitraumID);
            CFieldIdxDict.Add(CFieldZeitraumID, IdxZeitraumID);
            IdxSortierID = reader.GetOrdinal(CFieldSortierID);
            CFieldIdxDict.Add(CFieldSortierID, IdxSortierID);
            IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
            CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
            IdxVon = reader.GetOrdinal(CFieldVon);
            CFieldIdxDict.Add(CFieldVon, IdxVon);
            IdxBis = reader.GetOrdinal(CFieldBis);
            CFieldIdxDict.Add(CFieldBis, IdxBis);
            IdxInklusiveBisDatum = reader.GetOrdinal(CFieldInklusiveBisDatum);
            CFieldIdxDict.Add(CFieldInklusiveBisDatum, IdxInklusiveBisDatum);
            IdxZeitraumGleitet = reader.GetOrdinal(CFieldZeitraumGleitet);
            CFieldIdxDict.Add(CFieldZeitraumGleitet, IdxZeitraumGleitet);
            IdxZeitraumIntervallAnzahl = reader.GetOrdinal(CFieldZeitraumIntervallAnzahl);
            CFieldIdxDict.Add(CFieldZeitraumIntervallAnzahl, IdxZeitraumIntervallAnzahl);
            IdxZeitraumIntervall = reader.GetOrdinal(CFieldZeitraumIntervall);
            CFieldIdxDict.Add(CFieldZeitraumIntervall, IdxZeitraumIntervall);
            IdxZeitraumGleitetAm = reader.GetOrdinal(CFieldZeitraumGleitetAm);
            CFieldIdxDict.Add(CFieldZeitraumGleitetAm, IdxZeitraumGleitetAm);
            IdxEnddatumGleitet = reader.GetOrdinal(CFieldEnddatumGleitet);
            CFieldIdxDict.Add(CFieldEnddatumGleitet, IdxEnddatumGleitet);
            IdxEnddatumIntervallAnzahl = reader.GetOrdinal(CFieldEnddatumIntervallAnzahl);
            CFieldIdxDict.Add(CFieldEnddatumIntervallAnzahl, IdxEnddatumIntervallAnzahl);
            IdxEnddatumIntervall = reader.GetOrdinal(CFieldEnddatumIntervall);
            CFieldIdxDict.Add(CFieldEnddatumIntervall, IdxEnddatumIntervall);
            IdxEnddatumGleitetAm = reader.GetOrdinal(CFieldEnddatumGleitetAm);
            CFieldIdxDict.Add(CFieldEnddatumGleitetAm, IdxEnddatumGleitetAm);
            IdxIstBericht = reader.GetOrdinal(CFieldIstBericht);
            CFieldIdxDict.Add(CFieldIstBericht, IdxIstBericht);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
            IdxSysId = reader.GetOrdinal(CFieldSysId);
            CFieldIdxDict.Add(CFieldSysId, IdxSysId);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The first load of any Zeitraum builds the shared ordinals from this reader.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // Each SetValue writes straight into a backing field by ref, so loading raises no
            // change notification and calls no BeginEdit, and the setters' date clamping and
            // length check are not applied.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _zeitraumID, IdxZeitraumID);
            preader.SetValue(ref _sortierID, IdxSortierID);
            preader.SetValue(ref _bezeichnung, IdxBezeichnung);
            preader.SetValue(ref _von, IdxVon);
            preader.SetValue(ref _bis, IdxBis);
            preader.SetValue(ref _inklusiveBisDatum, IdxInklusiveBisDatum);
            preader.SetValue(ref _zeitraumGleitet, IdxZeitraumGleitet);
            preader.SetValue(ref _zeitraumIntervallAnzahl, IdxZeitraumIntervallAnzahl);
            preader.SetValue(ref _zeitraumIntervall, IdxZeitraumIntervall);
            preader.SetValue(ref _zeitraumGleitetAm, IdxZeitraumGleitetAm);
            preader.SetValue(ref _enddatumGleitet, IdxEnddatumGleitet);
            preader.SetValue(ref _enddatumIntervallAnzahl, IdxEnddatumIntervallAnzahl);
            preader.SetValue(ref _enddatumIntervall, IdxEnddatumIntervall);
            preader.SetValue(ref _enddatumGleitetAm, IdxEnddatumGleitetAm);
            preader.SetValue(ref _istBericht, IdxIstBericht);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
            preader.SetValue(ref _sysId, IdxSysId);
        }

        public override void AddToRepository()
        {
            // Without a UnitOfWork or a repository the call does nothing and reports nothing.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<Zeitraum>();
                if (repository != null)
                {
                    repository.Add(this);
                }
            }
        }

        /// <summary>
        /// Unlinks the parents and empties the loaded sets; each removal clears the link on the other side.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            // Only a set that is already built is emptied, so deleting never triggers the lazy
            // repository query.
            base.UpdateNavPropsOnDelete();
            if (StartseitenBlockSetNotNull)
            {
                // Iterates a copy because Remove changes the set. Each Remove runs
                // FixupStartseitenBlockSet, which sets the block's Zeitraum to null if it still
                // points here.
                foreach (var item in StartseitenBlockSet.ToList())
                {
                    StartseitenBlockSet.Remove(item);
                }
            }
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            // Zeitraum has only this child set, so the result is empty when only parents are
            // requested.
            if (type == LinkedEntityType.Children || type == LinkedEntityType.All)
            {
                // With skipNullSets false, an unbuilt set is read through the property, which
                // builds it and may query the repository; with true, only an already built set is
                // listed.
                if (_startseitenBlockSet != null || !skipNullSets)
                {
                    foreach (var item in StartseitenBlockSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "StartseitenBlockSet" });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads all Zeitraum and StartseitenBlock rows once and links both sides of 'StartseitenBlockSet' without further queries.
        /// </summary>
        public static int PreloadStartseitenBlockSet(IUnitOfWork unitOfWork)
        {
            // Each detail's ZeitraumID is compared with master.GetId() using lifted int?
            // operators, so a block with null ZeitraumID is neither equal to nor greater than any
            // master; DetailMasterKeyNotNull tells those apart. For each matching pair the block's
            // PreloadZeitraum is set, and each master gets its list through the instance
            // PreloadStartseitenBlockSet, which replaces any cached set. The returned count comes
            // from PreloadNavigationProperties.
            return new PreloadDataAndNavProps<Zeitraum, StartseitenBlock, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Zeitraum",
                NameDetail = "StartseitenBlock",
                NameOfSet = "StartseitenBlockSet",
                DetailMasterKey = detail => detail.ZeitraumID,
                EqualFunc = (master, detail) => master.GetId() == detail.ZeitraumID,
                GreaterFunc = (master, detail) => master.GetId() > detail.ZeitraumID,
                DetailMasterKeyNotNull = detail => detail.ZeitraumID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadZeitraum = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadStartseitenBlockSet(details),
            }.PreloadNavigationProperties();
        }

        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            // Zeitraum has a single navigation set, so preloading all sets means preloading
            // StartseitenBlockSet.
            PreloadStartseitenBlockSet(unitOfWork);
        }

        #endregion Methods
    }
    #endregion
}
