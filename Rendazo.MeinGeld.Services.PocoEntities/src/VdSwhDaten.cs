/*
 * Holds one row of the VdSwhDaten table as a change-tracked object. Each scalar setter compares
 * the new value with the old one, calls BeginEdit, stores the value and raises OnPropertyChanged,
 * while InternalLoadDataFromReader fills the fields straight from a DbDataReader without any of
 * these steps. Three foreign keys (ZaehlerID, KennzeichnungID, ErinnerungID) are paired with
 * navigation properties. These load their parent lazily through the unit of work's repositories
 * and keep both sides in step through the Fixup methods. The shared _settingFK flag and the
 * per-navigation lock flags stop a key setter and a navigation setter from undoing each other.
 * Column ordinals are resolved once per process into static indexes and a dictionary, and the row
 * version maps to the SSMA_TimeStamp bytes.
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
    /// POCO-Klasse der Tabelle VdSwhDaten.
    /// </summary>
    public partial class VdSwhDaten : VdSwhDatenBase, IVdSwhDatenPlain
    {
        #region Fields

        /// <summary>
        /// Primary key. On a new object it stays zero or less until the AbleseID getter draws one
        /// from GetNextId.
        /// </summary>
        private int _ableseID;
        private int? _zaehlerID;
        private DateTime _datum;
        private decimal? _zaehlerstand;
        private decimal? _verbrauch;
        private bool? _versorgerablese;
        private decimal? _zaehlerOffset;
        private decimal? _zaehlerAnzeige;
        private bool? _useFaktor;
        public const int CEinheitNachFaktorMaxLength = 255;
        private string _einheitNachFaktor;
        public const int CNotizMaxLength = 4000;
        private string _notiz;
        private bool? _zaehlerOffsetChanged;
        private int? _kennzeichnungID;
        private int? _erinnerungID;
        /// <summary>
        /// Row version bytes. GetRowVersion and SetRowVersion convert between these and a ulong.
        /// </summary>
        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// Column names, used as GetOrdinal keys, as dictionary keys and as the field names passed
        /// to BeginEdit and OnPropertyChanged.
        /// </summary>
        public const string CFieldAbleseID = "AbleseID";
        public const string CFieldZaehlerID = "ZaehlerID";
        public const string CFieldDatum = "Datum";
        public const string CFieldZaehlerstand = "Zaehlerstand";
        public const string CFieldVerbrauch = "Verbrauch";
        public const string CFieldVersorgerablese = "Versorgerablese";
        public const string CFieldZaehlerOffset = "ZaehlerOffset";
        public const string CFieldZaehlerAnzeige = "ZaehlerAnzeige";
        public const string CFieldUseFaktor = "UseFaktor";
        public const string CFieldEinheitNachFaktor = "EinheitNachFaktor";
        public const string CFieldNotiz = "Notiz";
        public const string CFieldZaehlerOffsetChanged = "ZaehlerOffsetChanged";
        public const string CFieldKennzeichnungID = "KennzeichnungID";
        public const string CFieldErinnerungID = "ErinnerungID";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Fields

        #region PocoBase-Implementierung

        /// <summary>
        /// An object that is not new always counts as having an ID. A new one counts only once
        /// _ableseID is positive, for example after AbleseID has been read. The field is read
        /// instead of the property, so asking does not itself assign an ID.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _ableseID > 0;
        }

        /// <summary>
        /// Goes through the property, so on a new object without an ID this call draws one from
        /// GetNextId.
        /// </summary>
        public override int GetId()
        {
            return AbleseID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        /// <summary>
        /// XmlIgnore keeps the property out of XmlSerializer output, and DataMember marks it for
        /// data contract serialization. Every scalar property here carries this pair except
        /// SSMA_TimeStamp.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int AbleseID
        {
            get
            {
                // Lazy ID assignment: the first read on a new object fetches an ID and keeps it,
                // so later reads return the same number.
                if (_ableseID <= 0 && IsNew)
                {
                    _ableseID = GetNextId(_ableseID);
                }
                return _ableseID;
            }
            set
            {
                // Assigning the value already stored does nothing: no BeginEdit and no
                // notification. Every scalar setter below follows the same compare, BeginEdit,
                // store, notify order, so BeginEdit always runs while the field still holds the
                // old value.
                if (_ableseID != value)
                {
                    BeginEdit<VdSwhDaten>(CFieldAbleseID);
                    _ableseID = value;
                    OnPropertyChanged(null, CFieldAbleseID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? ZaehlerID
        {
            get { return _zaehlerID; }
            set
            {
                try
                {
                    // _settingFK stays raised for the whole setter. If clearing VdSwhZaehler below
                    // runs FixupVdSwhZaehler, that method then does not write ZaehlerID = null
                    // over the key being set. The finally block lowers the flag even when
                    // BeginEdit or the fixup throws.
                    _settingFK = true;
                    if (_zaehlerID != value)
                    {
                        BeginEdit<VdSwhDaten>(CFieldZaehlerID);
                        // Drops a cached parent whose ID no longer matches, which also takes this
                        // row out of that parent's VdSwhDatens. Example: parent 3 is cached and
                        // value is 5, so the parent is cleared, _zaehlerID becomes 5, and the next
                        // getter read loads parent 5. When the call comes from FixupVdSwhZaehler,
                        // the IDs are equal and the parent is kept.
                        if (VdSwhZaehler != null && VdSwhZaehler.GetId() != value)
                        {
                            VdSwhZaehler = null;
                        }
                        _zaehlerID = value;
                        OnPropertyChanged(null, CFieldZaehlerID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual DateTime Datum
        {
            get { return _datum; }
            set
            {
                if (_datum != value)
                {
                    BeginEdit<VdSwhDaten>(CFieldDatum);
                    // Out-of-range dates are clamped to PocoBase.MinPocoDate or MaxPocoDate. The
                    // clamping happens after the change test, so a value that differs from the
                    // stored one but clamps to it still calls BeginEdit and notifies.
                    if (value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _datum = value;
                    OnPropertyChanged(null, CFieldDatum);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Zaehlerstand
        {
            get { return _zaehlerstand; }
            set
            {
                if (_zaehlerstand != value)
                {
                    BeginEdit<VdSwhDaten>(CFieldZaehlerstand);
                    _zaehlerstand = value;
                    OnPropertyChanged(null, CFieldZaehlerstand);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Verbrauch
        {
            get { return _verbrauch; }
            set
            {
                if (_verbrauch != value)
                {
                    BeginEdit<VdSwhDaten>(CFieldVerbrauch);
                    _verbrauch = value;
                    OnPropertyChanged(null, CFieldVerbrauch);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual bool? Versorgerablese
        {
            get { return _versorgerablese; }
            set
            {
                if (_versorgerablese != value)
                {
                    BeginEdit<VdSwhDaten>(CFieldVersorgerablese);
                    _versorgerablese = value;
                    OnPropertyChanged(null, CFieldVersorgerablese);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? ZaehlerOffset
        {
            get { return _zaehlerOffset; }
            set
            {
                if (_zaehlerOffset != value)
                {
                    BeginEdit<VdSwhDaten>(CFieldZaehlerOffset);
                    _zaehlerOffset = value;
                    OnPropertyChanged(null, CFieldZaehlerOffset);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? ZaehlerAnzeige
        {
            get { return _zaehlerAnzeige; }
            set
            {
                if (_zaehlerAnzeige != value)
                {
                    BeginEdit<VdSwhDaten>(CFieldZaehlerAnzeige);
                    _zaehlerAnzeige = value;
                    OnPropertyChanged(null, CFieldZaehlerAnzeige);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual bool? UseFaktor
        {
            get { return _useFaktor; }
            set
            {
                if (_useFaktor != value)
                {
                    BeginEdit<VdSwhDaten>(CFieldUseFaktor);
                    _useFaktor = value;
                    OnPropertyChanged(null, CFieldUseFaktor);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string EinheitNachFaktor
        {
            get { return _einheitNachFaktor; }
            set
            {
                if (_einheitNachFaktor != value)
                {
                    BeginEdit<VdSwhDaten>(CFieldEinheitNachFaktor);
                    // CheckStringLength receives value by ref, so the text that gets stored is
                    // whatever that call leaves in value.
                    CheckStringLength(CEinheitNachFaktorMaxLength, ref value, CFieldEinheitNachFaktor);
                    _einheitNachFaktor = value;
                    OnPropertyChanged(null, CFieldEinheitNachFaktor);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'EinheitNachFaktor'
        /// </summary>
        public int EinheitNachFaktorMaxLength
        {
            get { return CEinheitNachFaktorMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'EinheitNachFaktor' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetEinheitNachFaktorSafe(string newContent)
        {
            // Passes false, so an over-long text is shortened and stored instead of raising an
            // exception.
            return SetEinheitNachFaktorSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'EinheitNachFaktor' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetEinheitNachFaktorSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // cut reports whether the text had to be shortened to CEinheitNachFaktorMaxLength
            // characters.
            var t = Utils.CutStringToLength(newContent, CEinheitNachFaktorMaxLength, out cut);
            // The exception is thrown before the property is touched, so the stored value stays as
            // it was.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldEinheitNachFaktor,
                    MaxLength = CEinheitNachFaktorMaxLength
                };
            }
            // Goes through the property setter, so change tracking and CheckStringLength still run
            // on the shortened text, and the result says only whether shortening happened.
            EinheitNachFaktor = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string Notiz
        {
            get { return _notiz; }
            set
            {
                if (_notiz != value)
                {
                    BeginEdit<VdSwhDaten>(CFieldNotiz);
                    // Same by-ref length check as for EinheitNachFaktor, here with
                    // CNotizMaxLength.
                    CheckStringLength(CNotizMaxLength, ref value, CFieldNotiz);
                    _notiz = value;
                    OnPropertyChanged(null, CFieldNotiz);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Notiz'
        /// </summary>
        public int NotizMaxLength
        {
            get { return CNotizMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Notiz' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNotizSafe(string newContent)
        {
            // Passes false, so over-long notes are shortened and stored without an exception.
            return SetNotizSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Notiz' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNotizSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Shortens to CNotizMaxLength. When exceptOnCut is set, the throw below leaves Notiz
            // unchanged.
            var t = Utils.CutStringToLength(newContent, CNotizMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldNotiz,
                    MaxLength = CNotizMaxLength
                };
            }
            // Assigned through the setter, so the usual change tracking applies.
            Notiz = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual bool? ZaehlerOffsetChanged
        {
            get { return _zaehlerOffsetChanged; }
            set
            {
                if (_zaehlerOffsetChanged != value)
                {
                    BeginEdit<VdSwhDaten>(CFieldZaehlerOffsetChanged);
                    _zaehlerOffsetChanged = value;
                    OnPropertyChanged(null, CFieldZaehlerOffsetChanged);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? KennzeichnungID
        {
            get { return _kennzeichnungID; }
            set
            {
                try
                {
                    // Same guard as in ZaehlerID. It keeps FixupKennzeichnung from nulling the key
                    // while this setter clears a mismatched Kennzeichnung.
                    _settingFK = true;
                    if (_kennzeichnungID != value)
                    {
                        BeginEdit<VdSwhDaten>(CFieldKennzeichnungID);
                        // A cached Kennzeichnung with another ID is dropped, which removes this
                        // row from its VdSwhDatenSet. A matching one, as when the call comes from
                        // FixupKennzeichnung, is kept.
                        if (Kennzeichnung != null && Kennzeichnung.GetId() != value)
                        {
                            Kennzeichnung = null;
                        }
                        _kennzeichnungID = value;
                        OnPropertyChanged(null, CFieldKennzeichnungID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? ErinnerungID
        {
            get { return _erinnerungID; }
            set
            {
                try
                {
                    // Same guard as in ZaehlerID, here protecting ErinnerungID from
                    // FixupErinnerung.
                    _settingFK = true;
                    if (_erinnerungID != value)
                    {
                        BeginEdit<VdSwhDaten>(CFieldErinnerungID);
                        // A cached Erinnerung with another ID is dropped, which removes this row
                        // from its VdSwhDatens. When the IDs match, it stays linked.
                        if (Erinnerung != null && Erinnerung.GetId() != value)
                        {
                            Erinnerung = null;
                        }
                        _erinnerungID = value;
                        OnPropertyChanged(null, CFieldErinnerungID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // The arrays are compared element by element, so assigning a new array with the
                // same bytes counts as no change. A plain != would compare references.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<VdSwhDaten>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        /// <summary>
        /// Shared by all three foreign-key setters. The Fixup methods read it to tell a parent
        /// cleared because its key changed from one cleared directly. They null the key only in the
        /// second case.
        /// </summary>
        private bool _settingFK;

        #region Erinnerung
        /// <summary>
        /// True only while the Erinnerung setter runs. During that time the getter returns
        /// _erinnerung without a lookup.
        /// </summary>
        private bool lockErinnerung;
        private Erinnerung _erinnerung;

        public virtual Erinnerung Erinnerung
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupErinnerung sees the new value.
                if (!lockErinnerung && UnitOfWork != null)
                {
                    // With a unit of work, the getter keeps the cache in line with ErinnerungID.
                    // No key yields null; a key that differs from the cached parent, or an empty
                    // cache, yields a repository fetch. Example: ErinnerungID is 7 and the cached
                    // parent has ID 4, so GetById(7) is called. Without a unit of work, the getter
                    // returns whatever was last set or preloaded.
                    if (!ErinnerungID.HasValue)
                    {
                        _erinnerung = null;
                    }
                    else if (_erinnerung == null || _erinnerung.GetId() != ErinnerungID.Value)
                    {
                        _erinnerung = GetRepository<Erinnerung>().GetById(ErinnerungID.Value);
                    }
                }
                return _erinnerung;
            }
            set
            {
                // Read through the getter, so the old parent is the one matching the current key,
                // loading it if needed. FixupErinnerung needs it to remove this row from that
                // parent's collection.
                var currentValue = Erinnerung;
                if (currentValue != value)
                {
                    try
                    {
                        // The lock goes up before the field changes. The Erinnerung reads inside
                        // FixupErinnerung then see the new value, not a reload for the old
                        // ErinnerungID.
                        lockErinnerung = true;
                        // No field name is passed here. If the key changes, the ErinnerungID
                        // setter called from the fixup runs BeginEdit again with its own name.
                        BeginEdit<VdSwhDaten>(string.Empty);
                        _erinnerung = value;
                        FixupErinnerung(currentValue);
                        OnPropertyChanged(null, "Erinnerung");
                    }
                    finally
                    {
                        lockErinnerung = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public Erinnerung PreloadErinnerung
        {
            get { return _erinnerung; }
            set { _erinnerung = value; }
        }

        /// <summary>
        /// Runs under lockErinnerung, so each Erinnerung read here returns the newly assigned
        /// object. The steps are: leave the old parent's VdSwhDatens (only when
        /// VdSwhDatensNotNull), join the new parent's set without duplicates, then align the key.
        /// Example: the new parent has ID 9 and ErinnerungID is 4, so ErinnerungID is set to 9. Its
        /// setter keeps the parent, because GetId() equals 9.
        /// </summary>
        private void FixupErinnerung(Erinnerung previousValue)
        {
            if (previousValue != null && previousValue.VdSwhDatensNotNull)
            {
                previousValue.VdSwhDatens.Remove(this);
            }
            if (Erinnerung != null)
            {
                if (!Erinnerung.VdSwhDatens.Contains(this))
                {
                    Erinnerung.VdSwhDatens.Add(this);
                }
                if (ErinnerungID != Erinnerung.GetId())
                {
                    ErinnerungID = Erinnerung.GetId();
                }
            }
            else if (!_settingFK)
            {
                // The parent was cleared directly, so the key goes too. When the clear came from a
                // key setter, that setter writes the key itself.
                ErinnerungID = null;
            }
        }
        #endregion Erinnerung

        #region Kennzeichnung
        /// <summary>
        /// Same role as lockErinnerung, for the Kennzeichnung property.
        /// </summary>
        private bool lockKennzeichnung;
        private Kennzeichnung _kennzeichnung;

        public virtual Kennzeichnung Kennzeichnung
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupKennzeichnung sees the new value.
                if (!lockKennzeichnung && UnitOfWork != null)
                {
                    // Same cache rule as Erinnerung, keyed by KennzeichnungID. There is a
                    // repository fetch only when the key is set and the cache is empty or holds
                    // another ID.
                    if (!KennzeichnungID.HasValue)
                    {
                        _kennzeichnung = null;
                    }
                    else if (_kennzeichnung == null || _kennzeichnung.GetId() != KennzeichnungID.Value)
                    {
                        _kennzeichnung = GetRepository<Kennzeichnung>().GetById(KennzeichnungID.Value);
                    }
                }
                return _kennzeichnung;
            }
            set
            {
                // The old parent is taken through the getter so FixupKennzeichnung can remove this
                // row from its VdSwhDatenSet.
                var currentValue = Kennzeichnung;
                if (currentValue != value)
                {
                    try
                    {
                        // Raised before the field is written, so FixupKennzeichnung sees the new
                        // parent and does not trigger a reload.
                        lockKennzeichnung = true;
                        BeginEdit<VdSwhDaten>(string.Empty);
                        _kennzeichnung = value;
                        FixupKennzeichnung(currentValue);
                        OnPropertyChanged(null, "Kennzeichnung");
                    }
                    finally
                    {
                        lockKennzeichnung = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public Kennzeichnung PreloadKennzeichnung
        {
            get { return _kennzeichnung; }
            set { _kennzeichnung = value; }
        }

        /// <summary>
        /// Same order as FixupErinnerung, but on the parent's collection named VdSwhDatenSet. First
        /// detach from the old parent, then attach to the new one without a duplicate, then set
        /// KennzeichnungID to the parent's ID, or to null when cleared directly.
        /// </summary>
        private void FixupKennzeichnung(Kennzeichnung previousValue)
        {
            if (previousValue != null && previousValue.VdSwhDatenSetNotNull)
            {
                previousValue.VdSwhDatenSet.Remove(this);
            }
            if (Kennzeichnung != null)
            {
                if (!Kennzeichnung.VdSwhDatenSet.Contains(this))
                {
                    Kennzeichnung.VdSwhDatenSet.Add(this);
                }
                if (KennzeichnungID != Kennzeichnung.GetId())
                {
                    KennzeichnungID = Kennzeichnung.GetId();
                }
            }
            else if (!_settingFK)
            {
                KennzeichnungID = null;
            }
        }
        #endregion Kennzeichnung

        #region VdSwhZaehler
        /// <summary>
        /// Same role as lockErinnerung, for the VdSwhZaehler property.
        /// </summary>
        private bool lockVdSwhZaehler;
        private VdSwhZaehler _vdSwhZaehler;

        public virtual VdSwhZaehler VdSwhZaehler
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupVdSwhZaehler sees the new value.
                if (!lockVdSwhZaehler && UnitOfWork != null)
                {
                    // Same cache rule as Erinnerung, keyed by ZaehlerID. The meter is fetched from
                    // its repository only when the key is set and the cached object is missing or
                    // carries another ID.
                    if (!ZaehlerID.HasValue)
                    {
                        _vdSwhZaehler = null;
                    }
                    else if (_vdSwhZaehler == null || _vdSwhZaehler.GetId() != ZaehlerID.Value)
                    {
                        _vdSwhZaehler = GetRepository<VdSwhZaehler>().GetById(ZaehlerID.Value);
                    }
                }
                return _vdSwhZaehler;
            }
            set
            {
                // The old parent is read through the getter so FixupVdSwhZaehler can take this row
                // out of its VdSwhDatens.
                var currentValue = VdSwhZaehler;
                if (currentValue != value)
                {
                    try
                    {
                        // Raised before the field is written, so the getter calls in
                        // FixupVdSwhZaehler return the new value instead of reloading the meter
                        // for the old ZaehlerID.
                        lockVdSwhZaehler = true;
                        BeginEdit<VdSwhDaten>(string.Empty);
                        _vdSwhZaehler = value;
                        FixupVdSwhZaehler(currentValue);
                        OnPropertyChanged(null, "VdSwhZaehler");
                    }
                    finally
                    {
                        lockVdSwhZaehler = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public VdSwhZaehler PreloadVdSwhZaehler
        {
            get { return _vdSwhZaehler; }
            set { _vdSwhZaehler = value; }
        }

        /// <summary>
        /// Same order as FixupErinnerung: leave the old meter's VdSwhDatens, join the new one's set
        /// once, then copy its ID into ZaehlerID. If the meter was cleared directly and no key
        /// setter is running, ZaehlerID becomes null.
        /// </summary>
        private void FixupVdSwhZaehler(VdSwhZaehler previousValue)
        {
            if (previousValue != null && previousValue.VdSwhDatensNotNull)
            {
                previousValue.VdSwhDatens.Remove(this);
            }
            if (VdSwhZaehler != null)
            {
                if (!VdSwhZaehler.VdSwhDatens.Contains(this))
                {
                    VdSwhZaehler.VdSwhDatens.Add(this);
                }
                if (ZaehlerID != VdSwhZaehler.GetId())
                {
                    ZaehlerID = VdSwhZaehler.GetId();
                }
            }
            else if (!_settingFK)
            {
                ZaehlerID = null;
            }
        }
        #endregion VdSwhZaehler
        #endregion Navigation Properties

        #region Methods

        /// <summary>
        /// Gives the base class a blank instance of this concrete type.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new VdSwhDaten();
        }

        public override void RestorePocoState()
        {
            // The base restores its state first. The cached parents are then dropped, so with a
            // unit of work attached, the getters reload them from the restored keys on the next
            // read.
            base.RestorePocoState();
            _erinnerung = null;
            _kennzeichnung = null;
            _vdSwhZaehler = null;
        }

        protected override ulong GetRowVersion()
        {
            // The ulong form of the row version comes from the SSMA_TimeStamp bytes. Byte order
            // and handling of a null array are left to ConvertByteArrayToUInt64.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Assigned through the property setter, so a new version is change-tracked, while an
            // equal one leaves the object unchanged because of the structural comparison.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // Each linked parent is asked to reset its collection of VdSwhDaten rows. Reading a
            // parent here may first load it from its repository.
            if (Erinnerung != null) Erinnerung.ResetVdSwhDatens();
            if (Kennzeichnung != null) Kennzeichnung.ResetVdSwhDatenSet();
            if (VdSwhZaehler != null) VdSwhZaehler.ResetVdSwhDatens();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than VdSwhDaten throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            var p = destination as VdSwhDaten;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            // The fields are written directly. The destination gets no BeginEdit or change
            // notification, and its cached parents are left alone even when the copied keys differ
            // from them. The timestamp array ends up shared by reference.
            p._ableseID = _ableseID;
            p._zaehlerID = _zaehlerID;
            p._datum = _datum;
            p._zaehlerstand = _zaehlerstand;
            p._verbrauch = _verbrauch;
            p._versorgerablese = _versorgerablese;
            p._zaehlerOffset = _zaehlerOffset;
            p._zaehlerAnzeige = _zaehlerAnzeige;
            p._useFaktor = _useFaktor;
            p._einheitNachFaktor = _einheitNachFaktor;
            p._notiz = _notiz;
            p._zaehlerOffsetChanged = _zaehlerOffsetChanged;
            p._kennzeichnungID = _kennzeichnungID;
            p._erinnerungID = _erinnerungID;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// Column ordinals, set once by InitFieldIdxDict and shared by all instances. Every later
        /// reader is read with these positions, so its columns must come in the same order.
        /// </summary>
        public static int IdxAbleseID { get; private set; }
        public static int IdxZaehlerID { get; private set; }
        public static int IdxDatum { get; private set; }
        public static int IdxZaehlerstand { get; private set; }
        public static int IdxVerbrauch { get; private set; }
        public static int IdxVersorgerablese { get; private set; }
        public static int IdxZaehlerOffset { get; private set; }
        public static int IdxZaehlerAnzeige { get; private set; }
        public static int IdxUseFaktor { get; private set; }
        public static int IdxEinheitNachFaktor { get; private set; }
        public static int IdxNotiz { get; private set; }
        public static int IdxZaehlerOffsetChanged { get; private set; }
        public static int IdxKennzeichnungID { get; private set; }
        public static int IdxErinnerungID { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        /// <summary>
        /// Maps column names to ordinals. It stays null until the first load and becomes null again
        /// once the action registered in CleanupList runs.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Once the dictionary exists the method returns at once, without touching reader, so a
            // null reader is accepted then.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // The registered action sets the dictionary back to null, so the next load resolves
            // the ordinals again. The Idx properties keep their old values until then.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            // Each name is resolved with GetOrdinal and stored both in its Idx property and in the
            // dictionary under the same name.
            IdxAbleseID = reader.GetOrdinal(CFieldAbleseID);
            CFieldIdxDict.Add(CFieldAbleseID, IdxAbleseID);
            IdxZaehlerID = reader.GetOrdinal(CFieldZaehlerID);
            CFieldIdxDict.Add(CFieldZaehlerID, IdxZaehlerID);
            IdxDatum = reader.GetOrdinal(CFieldDatum);
            CFieldIdxDict.Add(CFieldDatum, IdxDatum);
            IdxZaehlerstand = reader.GetOrdinal(CFieldZaehlerstand);
            CFieldIdxDict.Add(CFieldZaehlerstand, IdxZaehlerstand);
            IdxVerbrauch = reader.GetOrdinal(CFieldVerbrauch);
            CFieldIdxDict.Add(CFieldVerbrauch, IdxVerbrauch);
            IdxVersorgerablese = reader.GetOrdinal(CFieldVersorgerablese);
            CFieldIdxDict.Add(CFieldVersorgerablese, IdxVersorgerablese);
            IdxZaehlerOffset = reader.GetOrdinal(CFieldZaehlerOffset);
            CFieldIdxDict.Add(CFieldZaehlerOffset, IdxZaehlerOffset);
            IdxZaehlerAnzeige = reader.GetOrdinal(CFieldZaehlerAnzeige);
            CFieldIdxDict.Add(CFieldZaehlerAnzeige, IdxZaehlerAnzeige);
            IdxUseFaktor = reader.GetOrdinal(CFieldUseFaktor);
            CFieldIdxDict.Add(CFieldUseFaktor, IdxUseFaktor);
            IdxEinheitNachFaktor = reader.GetOrdinal(CFieldEinheitNachFaktor);
            CFieldIdxDict.Add(CFieldEinheitNachFaktor, IdxEinheitNachFaktor);
            IdxNotiz = reader.GetOrdinal(CFieldNotiz);
            CFieldIdxDict.Add(CFieldNotiz, IdxNotiz);
            IdxZaehlerOffsetChanged = reader.GetOrdinal(CFieldZaehlerOffsetChanged);
            CFieldIdxDict.Add(CFieldZaehlerOffsetChanged, IdxZaehlerOffsetChanged);
            IdxKennzeichnungID = reader.GetOrdinal(CFieldKennzeichnungID);
            CFieldIdxDict.Add(CFieldKennzeichnungID, IdxKennzeichnungID);
            IdxErinnerungID = reader.GetOrdinal(CFieldErinnerungID);
            CFieldIdxDict.Add(CFieldErinnerungID, IdxErinnerungID);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The dictionary doubles as the "ordinals ready" flag, so the first row loaded
            // resolves them from its own reader.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // Writes the fields directly, bypassing the setters. That means no BeginEdit, no
            // notification, no Datum clamping, no string length check, and the cached parents stay
            // as they were.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _ableseID, IdxAbleseID);
            preader.SetValue(ref _zaehlerID, IdxZaehlerID);
            preader.SetValue(ref _datum, IdxDatum);
            preader.SetValue(ref _zaehlerstand, IdxZaehlerstand);
            preader.SetValue(ref _verbrauch, IdxVerbrauch);
            preader.SetValue(ref _versorgerablese, IdxVersorgerablese);
            preader.SetValue(ref _zaehlerOffset, IdxZaehlerOffset);
            preader.SetValue(ref _zaehlerAnzeige, IdxZaehlerAnzeige);
            preader.SetValue(ref _useFaktor, IdxUseFaktor);
            preader.SetValue(ref _einheitNachFaktor, IdxEinheitNachFaktor);
            preader.SetValue(ref _notiz, IdxNotiz);
            preader.SetValue(ref _zaehlerOffsetChanged, IdxZaehlerOffsetChanged);
            preader.SetValue(ref _kennzeichnungID, IdxKennzeichnungID);
            preader.SetValue(ref _erinnerungID, IdxErinnerungID);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        public override void AddToRepository()
        {
            // Nothing happens without a unit of work or when no repository is returned for
            // VdSwhDaten.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<VdSwhDaten>();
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
            base.UpdateNavPropsOnDelete();
            // Each assignment runs a navigation setter. The row leaves that parent's collection,
            // and because _settingFK is false here, the matching key becomes null. If the getter
            // already yields null, for example without a unit of work and with nothing cached, the
            // key stays as it is.
            Erinnerung = null;
            Kennzeichnung = null;
            VdSwhZaehler = null;
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            // Only parent links are produced, and only for keys that have a value. For any type
            // other than Parents or All, the list comes back empty.
            var result = new List<ILinkedEntity>();
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                if (ErinnerungID.HasValue)
                {
                    // Reading Erinnerung here may load the parent through the repository. Without
                    // a unit of work, Entity can be null while Id is set.
                    result.Add(new LinkedEntity { Entity = Erinnerung, IsSet = false, Name = "Erinnerung", Id = ErinnerungID, IdName = CFieldErinnerungID });
                }
                if (KennzeichnungID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Kennzeichnung, IsSet = false, Name = "Kennzeichnung", Id = KennzeichnungID, IdName = CFieldKennzeichnungID });
                }
                if (ZaehlerID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = VdSwhZaehler, IsSet = false, Name = "VdSwhZaehler", Id = ZaehlerID, IdName = CFieldZaehlerID });
                }
            }
            return result;
        }

        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
        }

        #endregion Methods
    }
    #endregion
}
