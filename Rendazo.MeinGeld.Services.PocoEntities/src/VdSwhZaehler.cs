/*
 * Maps one row of the VdSwhZaehler table onto a change-tracked object. Each scalar setter ignores
 * a value equal to the current one. Otherwise it calls BeginEdit with the column name, stores the
 * value (strings after CheckStringLength against their 255-character limit) and raises
 * OnPropertyChanged. Four child sets are kept in FixupCollection fields, where null means not
 * loaded. They are filled lazily from the unit of work's repository, filled directly by the
 * Preload methods, or dropped by the Reset methods and RestorePocoState, and change handlers keep
 * each child's VdSwhZaehler reference matching the set it is in. Reader loading uses static column
 * ordinals built once from the first DbDataReader and cleared through CleanupList.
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
    /// POCO-Klasse der Tabelle VdSwhZaehler.
    /// </summary>
    public partial class VdSwhZaehler : VdSwhZaehlerBase, IVdSwhZaehlerPlain
    {
        #region Fields

        /// <summary>
        /// Key backing field; on a new entity a value of 0 or less means no id yet, and the
        /// ZaehlerId getter then assigns one.
        /// </summary>
        private int _zaehlerId;
        private int? _oldID;
        private int? _zaehlerTyp;
        /// <summary>
        /// Each max-length constant is used in three places: by CheckStringLength in the setter, by
        /// the matching Set...Safe method, and by the ...MaxLength instance property.
        /// </summary>
        public const int CBeschreibungMaxLength = 255;
        private string _beschreibung;
        public const int CEinheitMaxLength = 255;
        private string _einheit;
        public const int CEinheitNachFaktorMaxLength = 255;
        private string _einheitNachFaktor;
        private int? _personenzahl;
        public const int CPlzMaxLength = 255;
        private string _plz;
        private int? _gebaeudeArt;
        private int? _baujahr;
        private int? _flaeche;
        private int? _nutzungsArt;
        /// <summary>
        /// Raw bytes behind GetRowVersion and SetRowVersion; the setter compares them by content,
        /// not by reference.
        /// </summary>
        private byte[] _sSMA_TimeStamp;
        private bool _inactive;
        public const int CZaehlernummerMaxLength = 255;
        private string _zaehlernummer;

        /// <summary>
        /// Each name serves as the BeginEdit and OnPropertyChanged key and as the column name
        /// looked up with GetOrdinal in InitFieldIdxDict, so renaming one changes all three uses.
        /// </summary>
        public const string CFieldZaehlerId = "ZaehlerId";
        public const string CFieldOldID = "OldID";
        public const string CFieldZaehlerTyp = "ZaehlerTyp";
        public const string CFieldBeschreibung = "Beschreibung";
        public const string CFieldEinheit = "Einheit";
        public const string CFieldEinheitNachFaktor = "EinheitNachFaktor";
        public const string CFieldPersonenzahl = "Personenzahl";
        public const string CFieldPlz = "Plz";
        public const string CFieldGebaeudeArt = "GebaeudeArt";
        public const string CFieldBaujahr = "Baujahr";
        public const string CFieldFlaeche = "Flaeche";
        public const string CFieldNutzungsArt = "NutzungsArt";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        public const string CFieldInactive = "Inactive";
        public const string CFieldZaehlernummer = "Zaehlernummer";
        #endregion Fields

        #region PocoBase-Implementierung

        /// <summary>
        /// Reads the field, not the property, so unlike GetId it never triggers id generation.
        /// Example: a new entity with _zaehlerId 0 returns false, and the navigation getters then
        /// match children by reference instead of by key. A loaded entity returns true even when
        /// its id is 0.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _zaehlerId > 0;
        }

        /// <summary>
        /// Goes through the ZaehlerId getter, so calling it on a new entity without an id assigns
        /// one via GetNextId as a side effect.
        /// </summary>
        public override int GetId()
        {
            return ZaehlerId;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        /// <summary>
        /// XmlIgnore with DataMember keeps the value out of XmlSerializer output but includes it in
        /// data-contract serialization; every scalar property except SSMA_TimeStamp uses this pair.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int ZaehlerId
        {
            get
            {
                // Reading the id of a new entity whose id is 0 or less stores GetNextId's result
                // in the field directly, without BeginEdit or a change notification. Later reads
                // return that stored value, so the id stays stable. Entities that are not new
                // return their loaded value unchanged.
                if (_zaehlerId <= 0 && IsNew)
                {
                    _zaehlerId = GetNextId(_zaehlerId);
                }
                return _zaehlerId;
            }
            set
            {
                // Pattern used by every scalar setter: an equal value returns without any call;
                // otherwise BeginEdit runs before the field changes and OnPropertyChanged after,
                // with the column constant as the name.
                if (_zaehlerId != value)
                {
                    BeginEdit<VdSwhZaehler>(CFieldZaehlerId);
                    _zaehlerId = value;
                    OnPropertyChanged(null, CFieldZaehlerId);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? OldID
        {
            get { return _oldID; }
            set
            {
                // The lifted != on int? treats two nulls as equal and null versus a number as
                // different, so assigning null twice records only one edit.
                if (_oldID != value)
                {
                    BeginEdit<VdSwhZaehler>(CFieldOldID);
                    _oldID = value;
                    OnPropertyChanged(null, CFieldOldID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? ZaehlerTyp
        {
            get { return _zaehlerTyp; }
            set
            {
                // Same nullable edit pattern as OldID; nothing here limits the range of the
                // number.
                if (_zaehlerTyp != value)
                {
                    BeginEdit<VdSwhZaehler>(CFieldZaehlerTyp);
                    _zaehlerTyp = value;
                    OnPropertyChanged(null, CFieldZaehlerTyp);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Beschreibung
        {
            get { return _beschreibung; }
            set
            {
                // String != compares content, so assigning an equal but different string instance
                // is ignored. CheckStringLength runs after BeginEdit and receives the value by
                // ref, so the stored text is whatever it leaves there.
                if (_beschreibung != value)
                {
                    BeginEdit<VdSwhZaehler>(CFieldBeschreibung);
                    CheckStringLength(CBeschreibungMaxLength, ref value, CFieldBeschreibung);
                    _beschreibung = value;
                    OnPropertyChanged(null, CFieldBeschreibung);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Beschreibung'
        /// </summary>
        public int BeschreibungMaxLength
        {
            // Instance access to the constant for callers that only hold an object.
            get { return CBeschreibungMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Beschreibung' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBeschreibungSafe(string newContent)
        {
            // Passes exceptOnCut false, so overlong text is shortened and stored without an
            // exception.
            return SetBeschreibungSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Beschreibung' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBeschreibungSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // CutStringToLength returns the possibly shortened text and reports through cut
            // whether shortening happened. Example: 300 characters with the 255 limit give cut
            // true. With exceptOnCut true the exception is thrown before anything is assigned, so
            // Beschreibung keeps its old value.
            var t = Utils.CutStringToLength(newContent, CBeschreibungMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBeschreibung,
                    MaxLength = CBeschreibungMaxLength
                };
            }
            // Assigns through the property rather than the field, so the usual change tracking and
            // equality check apply to the shortened text.
            Beschreibung = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string Einheit
        {
            get { return _einheit; }
            set
            {
                if (_einheit != value)
                {
                    BeginEdit<VdSwhZaehler>(CFieldEinheit);
                    // Same length handling as Beschreibung, against CEinheitMaxLength.
                    CheckStringLength(CEinheitMaxLength, ref value, CFieldEinheit);
                    _einheit = value;
                    OnPropertyChanged(null, CFieldEinheit);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Einheit'
        /// </summary>
        public int EinheitMaxLength
        {
            get { return CEinheitMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Einheit' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetEinheitSafe(string newContent)
        {
            // Overload that never throws; shortening is reported only through the return value.
            return SetEinheitSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Einheit' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetEinheitSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Throws before any assignment when cut and exceptOnCut are both true, leaving Einheit
            // unchanged.
            var t = Utils.CutStringToLength(newContent, CEinheitMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldEinheit,
                    MaxLength = CEinheitMaxLength
                };
            }
            // The property setter still runs CheckStringLength, but the text is already within the
            // limit at this point.
            Einheit = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string EinheitNachFaktor
        {
            get { return _einheitNachFaktor; }
            set
            {
                if (_einheitNachFaktor != value)
                {
                    BeginEdit<VdSwhZaehler>(CFieldEinheitNachFaktor);
                    // Same length handling as Beschreibung, against CEinheitNachFaktorMaxLength.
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
            // Overload that never throws; shortening is reported only through the return value.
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
            // The exception carries the column name and limit and is raised before
            // EinheitNachFaktor changes.
            var t = Utils.CutStringToLength(newContent, CEinheitNachFaktorMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldEinheitNachFaktor,
                    MaxLength = CEinheitNachFaktorMaxLength
                };
            }
            // Assigned through the property, so change tracking records the shortened text.
            EinheitNachFaktor = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual int? Personenzahl
        {
            get { return _personenzahl; }
            set
            {
                if (_personenzahl != value)
                {
                    // Plain nullable field with the standard edit pattern; no range check is
                    // applied.
                    BeginEdit<VdSwhZaehler>(CFieldPersonenzahl);
                    _personenzahl = value;
                    OnPropertyChanged(null, CFieldPersonenzahl);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Plz
        {
            get { return _plz; }
            set
            {
                if (_plz != value)
                {
                    BeginEdit<VdSwhZaehler>(CFieldPlz);
                    // The postal code is handled as free text up to 255 characters; no format
                    // check happens here.
                    CheckStringLength(CPlzMaxLength, ref value, CFieldPlz);
                    _plz = value;
                    OnPropertyChanged(null, CFieldPlz);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Plz'
        /// </summary>
        public int PlzMaxLength
        {
            get { return CPlzMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Plz' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetPlzSafe(string newContent)
        {
            // Overload that never throws; shortening is reported only through the return value.
            return SetPlzSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Plz' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetPlzSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // With exceptOnCut true, overlong input throws and Plz keeps its previous value.
            var t = Utils.CutStringToLength(newContent, CPlzMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldPlz,
                    MaxLength = CPlzMaxLength
                };
            }
            // Assigned through the property, so the edit is tracked like a normal assignment.
            Plz = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual int? GebaeudeArt
        {
            get { return _gebaeudeArt; }
            set
            {
                if (_gebaeudeArt != value)
                {
                    // GebaeudeArt, Baujahr, Flaeche and NutzungsArt all use the plain nullable
                    // edit pattern with no validation.
                    BeginEdit<VdSwhZaehler>(CFieldGebaeudeArt);
                    _gebaeudeArt = value;
                    OnPropertyChanged(null, CFieldGebaeudeArt);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? Baujahr
        {
            get { return _baujahr; }
            set
            {
                if (_baujahr != value)
                {
                    BeginEdit<VdSwhZaehler>(CFieldBaujahr);
                    _baujahr = value;
                    OnPropertyChanged(null, CFieldBaujahr);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? Flaeche
        {
            get { return _flaeche; }
            set
            {
                if (_flaeche != value)
                {
                    BeginEdit<VdSwhZaehler>(CFieldFlaeche);
                    _flaeche = value;
                    OnPropertyChanged(null, CFieldFlaeche);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? NutzungsArt
        {
            get { return _nutzungsArt; }
            set
            {
                if (_nutzungsArt != value)
                {
                    BeginEdit<VdSwhZaehler>(CFieldNutzungsArt);
                    _nutzungsArt = value;
                    OnPropertyChanged(null, CFieldNutzungsArt);
                }
            }
        }

        /// <summary>
        /// Unlike the other scalars, this property has no XmlIgnore or DataMember attribute.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // StructuralEqualityComparer compares arrays element by element, so a new array
                // with the same bytes is not treated as a change, and two nulls count as equal.
                // The array reference passed in is stored as is.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<VdSwhZaehler>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual bool Inactive
        {
            get { return _inactive; }
            set
            {
                // A bool has no null state, so only a real flip from false to true or back records
                // an edit.
                if (_inactive != value)
                {
                    BeginEdit<VdSwhZaehler>(CFieldInactive);
                    _inactive = value;
                    OnPropertyChanged(null, CFieldInactive);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Zaehlernummer
        {
            get { return _zaehlernummer; }
            set
            {
                if (_zaehlernummer != value)
                {
                    BeginEdit<VdSwhZaehler>(CFieldZaehlernummer);
                    // Same length handling as the other strings, against CZaehlernummerMaxLength.
                    CheckStringLength(CZaehlernummerMaxLength, ref value, CFieldZaehlernummer);
                    _zaehlernummer = value;
                    OnPropertyChanged(null, CFieldZaehlernummer);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Zaehlernummer'
        /// </summary>
        public int ZaehlernummerMaxLength
        {
            get { return CZaehlernummerMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Zaehlernummer' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetZaehlernummerSafe(string newContent)
        {
            // Overload that never throws; shortening is reported only through the return value.
            return SetZaehlernummerSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Zaehlernummer' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetZaehlernummerSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Throws before assignment when cutting is forbidden, so Zaehlernummer is left
            // unchanged.
            var t = Utils.CutStringToLength(newContent, CZaehlernummerMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldZaehlernummer,
                    MaxLength = CZaehlernummerMaxLength
                };
            }
            // Assigned through the property, so BeginEdit and the notification run unless the text
            // is unchanged.
            Zaehlernummer = t;
            return cut;
        }
        #endregion Scalar Properties

        #region Navigation Properties

        #region VdSwhDatens
        /// <summary>
        /// Null means the set has not been built yet; the getter, PreloadVdSwhDatens and the Reset
        /// and Restore methods are the only writers.
        /// </summary>
        private FixupCollection<VdSwhDaten> _vdSwhDatens;

        /// <summary>
        /// Lets callers check whether the set is loaded without triggering the repository query in
        /// the getter.
        /// </summary>
        public bool VdSwhDatensNotNull
        {
            get { return _vdSwhDatens != null; }
        }

        /// <summary>
        /// Löscht die Menge 'VdSwhDatens'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetVdSwhDatens()
        {
            // Only drops the cached collection; items already handed out keep their VdSwhZaehler
            // references.
            _vdSwhDatens = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<VdSwhDaten> VdSwhDatens
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                // Without a unit of work, an empty collection is built and cached. It stays cached
                // until Reset or RestorePocoState, so attaching a unit of work later does not load
                // the children on its own.
                if (_vdSwhDatens == null)
                {
                    var list = new FixupCollection<VdSwhDaten>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<VdSwhDaten>();
                        if (HasId())
                        {
                            var id = GetId();
                            // The id is copied into a local before the lambda; rows are matched on
                            // their ZaehlerID foreign key.
                            var listItems = repository.Where(item => item.ZaehlerID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // A new entity without an id can only be matched by object identity,
                            // through each row's VdSwhZaehler reference.
                            var listItems = repository.Where(item => item.VdSwhZaehler == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Subscribed after Load, so notifications raised during Load reach no fixup
                    // handler.
                    list.CollectionChanged += FixupVdSwhDatens;
                    _vdSwhDatens = list;
                }
                return _vdSwhDatens;
            }
        }

        /// <summary>
        /// Replaces any cached set with the given list without querying. The static
        /// PreloadVdSwhDatens passes grouped rows here and sets the back references itself through
        /// SetNavPropFunc. Load gets false as its second argument here, where the getter passes
        /// true.
        /// </summary>
        public void PreloadVdSwhDatens(List<VdSwhDaten> liste)
        {
            var list = new FixupCollection<VdSwhDaten>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupVdSwhDatens;
            _vdSwhDatens = list;
        }

        /// <summary>
        /// Added items are pointed at this entity. A removed item is cleared only if it still
        /// points here, so an item already moved to another VdSwhZaehler keeps its new parent.
        /// </summary>
        private void FixupVdSwhDatens(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VdSwhDaten item in e.NewItems)
                {
                    item.VdSwhZaehler = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (VdSwhDaten item in e.OldItems)
                {
                    if (item.VdSwhZaehler == this)
                    {
                        item.VdSwhZaehler = null;
                    }
                }
            }
        }
        #endregion VdSwhDatens

        #region VdSwhGrundwerts
        /// <summary>
        /// Same lazy-set scheme as _vdSwhDatens, for VdSwhGrundwert rows.
        /// </summary>
        private FixupCollection<VdSwhGrundwert> _vdSwhGrundwerts;

        public bool VdSwhGrundwertsNotNull
        {
            get { return _vdSwhGrundwerts != null; }
        }

        /// <summary>
        /// Löscht die Menge 'VdSwhGrundwerts'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetVdSwhGrundwerts()
        {
            // Forces the next VdSwhGrundwerts read to rebuild the set.
            _vdSwhGrundwerts = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<VdSwhGrundwert> VdSwhGrundwerts
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                // An empty set is cached when there is no unit of work, as with VdSwhDatens.
                if (_vdSwhGrundwerts == null)
                {
                    var list = new FixupCollection<VdSwhGrundwert>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<VdSwhGrundwert>();
                        if (HasId())
                        {
                            var id = GetId();
                            // Matches VdSwhGrundwert rows on their ZaehlerID column.
                            var listItems = repository.Where(item => item.ZaehlerID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // The reference match used for new entities without an id.
                            var listItems = repository.Where(item => item.VdSwhZaehler == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupVdSwhGrundwerts;
                    _vdSwhGrundwerts = list;
                }
                return _vdSwhGrundwerts;
            }
        }

        /// <summary>
        /// Installs preloaded rows without a query; back references are set by the static preload.
        /// </summary>
        public void PreloadVdSwhGrundwerts(List<VdSwhGrundwert> liste)
        {
            var list = new FixupCollection<VdSwhGrundwert>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupVdSwhGrundwerts;
            _vdSwhGrundwerts = list;
        }

        /// <summary>
        /// Keeps VdSwhGrundwert.VdSwhZaehler matching membership, clearing it only when it still
        /// points here.
        /// </summary>
        private void FixupVdSwhGrundwerts(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VdSwhGrundwert item in e.NewItems)
                {
                    item.VdSwhZaehler = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (VdSwhGrundwert item in e.OldItems)
                {
                    if (item.VdSwhZaehler == this)
                    {
                        item.VdSwhZaehler = null;
                    }
                }
            }
        }
        #endregion VdSwhGrundwerts

        #region DokumentZuordnungSet
        /// <summary>
        /// Lazy set of DokumentZuordnung rows; unlike the two sets above, these link through
        /// VerbraucherID.
        /// </summary>
        private FixupCollection<DokumentZuordnung> _dokumentZuordnungSet;

        public bool DokumentZuordnungSetNotNull
        {
            get { return _dokumentZuordnungSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'DokumentZuordnungSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetDokumentZuordnungSet()
        {
            // Forces the next DokumentZuordnungSet read to rebuild the set.
            _dokumentZuordnungSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<DokumentZuordnung> DokumentZuordnungSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                // An empty set is cached when there is no unit of work, as with the other sets.
                if (_dokumentZuordnungSet == null)
                {
                    var list = new FixupCollection<DokumentZuordnung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DokumentZuordnung>();
                        if (HasId())
                        {
                            var id = GetId();
                            // The foreign key here is VerbraucherID, compared with this entity's
                            // id.
                            var listItems = repository.Where(item => item.VerbraucherID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // New entities are matched by their VdSwhZaehler reference instead of
                            // a key.
                            var listItems = repository.Where(item => item.VdSwhZaehler == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupDokumentZuordnungSet;
                    _dokumentZuordnungSet = list;
                }
                return _dokumentZuordnungSet;
            }
        }

        /// <summary>
        /// Installs preloaded DokumentZuordnung rows without a query.
        /// </summary>
        public void PreloadDokumentZuordnungSet(List<DokumentZuordnung> liste)
        {
            var list = new FixupCollection<DokumentZuordnung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupDokumentZuordnungSet;
            _dokumentZuordnungSet = list;
        }

        /// <summary>
        /// Sets or clears DokumentZuordnung.VdSwhZaehler as items enter or leave the set.
        /// </summary>
        private void FixupDokumentZuordnungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DokumentZuordnung item in e.NewItems)
                {
                    item.VdSwhZaehler = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (DokumentZuordnung item in e.OldItems)
                {
                    if (item.VdSwhZaehler == this)
                    {
                        item.VdSwhZaehler = null;
                    }
                }
            }
        }
        #endregion DokumentZuordnungSet

        #region VertragZuordnungSet
        /// <summary>
        /// Lazy set of VertragZuordnung rows, also linked through VerbraucherID.
        /// </summary>
        private FixupCollection<VertragZuordnung> _vertragZuordnungSet;

        public bool VertragZuordnungSetNotNull
        {
            get { return _vertragZuordnungSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'VertragZuordnungSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetVertragZuordnungSet()
        {
            // Forces the next VertragZuordnungSet read to rebuild the set.
            _vertragZuordnungSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<VertragZuordnung> VertragZuordnungSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                // An empty set is cached when there is no unit of work, as with the other sets.
                if (_vertragZuordnungSet == null)
                {
                    var list = new FixupCollection<VertragZuordnung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<VertragZuordnung>();
                        if (HasId())
                        {
                            var id = GetId();
                            // Matches on VerbraucherID, the same key column used for
                            // DokumentZuordnung.
                            var listItems = repository.Where(item => item.VerbraucherID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // New entities are matched by their VdSwhZaehler reference instead of
                            // a key.
                            var listItems = repository.Where(item => item.VdSwhZaehler == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupVertragZuordnungSet;
                    _vertragZuordnungSet = list;
                }
                return _vertragZuordnungSet;
            }
        }

        /// <summary>
        /// Installs preloaded VertragZuordnung rows without a query.
        /// </summary>
        public void PreloadVertragZuordnungSet(List<VertragZuordnung> liste)
        {
            var list = new FixupCollection<VertragZuordnung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupVertragZuordnungSet;
            _vertragZuordnungSet = list;
        }

        /// <summary>
        /// Sets or clears VertragZuordnung.VdSwhZaehler as items enter or leave the set.
        /// </summary>
        private void FixupVertragZuordnungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VertragZuordnung item in e.NewItems)
                {
                    item.VdSwhZaehler = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (VertragZuordnung item in e.OldItems)
                {
                    if (item.VdSwhZaehler == this)
                    {
                        item.VdSwhZaehler = null;
                    }
                }
            }
        }
        #endregion VertragZuordnungSet
        #endregion Navigation Properties

        #region Methods

        /// <summary>
        /// Lets the base class create a fresh instance of this concrete type.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new VdSwhZaehler();
        }

        /// <summary>
        /// After the base restores state, all four child sets are dropped so the next access
        /// reloads them against the restored values instead of keeping stale children.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            _vdSwhDatens = null;
            _vdSwhGrundwerts = null;
            _dokumentZuordnungSet = null;
            _vertragZuordnungSet = null;
        }

        /// <summary>
        /// The row version is the SSMA_TimeStamp bytes converted to a ulong by the base helper.
        /// </summary>
        protected override ulong GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Writes through the property, so a changed version goes through BeginEdit and a
            // change notification, while identical bytes are ignored.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            // Only the base behaviour runs; the four child sets here stay cached.
            base.ResetDependendSets();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than VdSwhZaehler throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            // The as cast yields null for any other type, and that null is turned into the
            // exception.
            var p = destination as VdSwhZaehler;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            // Fields are written directly, so the destination gets no BeginEdit or change
            // notifications. The timestamp array is shared, not copied, and child sets are not
            // copied at all.
            p._zaehlerId = _zaehlerId;
            p._oldID = _oldID;
            p._zaehlerTyp = _zaehlerTyp;
            p._beschreibung = _beschreibung;
            p._einheit = _einheit;
            p._einheitNachFaktor = _einheitNachFaktor;
            p._personenzahl = _personenzahl;
            p._plz = _plz;
            p._gebaeudeArt = _gebaeudeArt;
            p._baujahr = _baujahr;
            p._flaeche = _flaeche;
            p._nutzungsArt = _nutzungsArt;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
            p._inactive = _inactive;
            p._zaehlernummer = _zaehlernummer;
        }

        /// <summary>
        /// Column ordinals taken from the first reader seen and shared by all instances. Every
        /// later reader must return these columns at the same positions, because the ordinals are
        /// not looked up again.
        /// </summary>
        public static int IdxZaehlerId { get; private set; }
        public static int IdxOldID { get; private set; }
        public static int IdxZaehlerTyp { get; private set; }
        public static int IdxBeschreibung { get; private set; }
        public static int IdxEinheit { get; private set; }
        public static int IdxEinheitNachFaktor { get; private set; }
        public static int IdxPersonenzahl { get; private set; }
        public static int IdxPlz { get; private set; }
        public static int IdxGebaeudeArt { get; private set; }
        public static int IdxBaujahr { get; private set; }
        public static int IdxFlaeche { get; private set; }
        public static int IdxNutzungsArt { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static int IdxInactive { get; private set; }
        public static int IdxZaehlernummer { get; private set; }

        /// <summary>
        /// Null until the first load; it doubles as the flag that tells whether the ordinals have
        /// been resolved.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Once built, later calls return at once and do not even check the reader.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registers a reset to null so a later cleanup forces the ordinals to be resolved
            // again from the next reader.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            // GetOrdinal looks each column up by its name constant; each ordinal goes both to its
            // Idx property and into the dictionary.
            IdxZaehlerId = reader.GetOrdinal(CFieldZaehlerId);
            CFieldIdxDict.Add(CFieldZaehlerId, IdxZaehlerId);
            IdxOldID = reader.GetOrdinal(CFieldOldID);
            CFieldIdxDict.Add(CFieldOldID, IdxOldID);
            IdxZaehlerTyp = reader.GetOrdinal(CFieldZaehlerTyp);
            CFieldIdxDict.Add(CFieldZaehlerTyp, IdxZaehlerTyp);
            IdxBeschreibung = reader.GetOrdinal(CFieldBeschreibung);
            CFieldIdxDict.Add(CFieldBeschreibung, IdxBeschreibung);
            IdxEinheit = reader.GetOrdinal(CFieldEinheit);
            CFieldIdxDict.Add(CFieldEinheit, IdxEinheit);
            IdxEinheitNachFaktor = reader.GetOrdinal(CFieldEinheitNachFaktor);
            CFieldIdxDict.Add(CFieldEinheitNachFaktor, IdxEinheitNachFaktor);
            IdxPersonenzahl = reader.GetOrdinal(CFieldPersonenzahl);
            CFieldIdxDict.Add(CFieldPersonenzahl, IdxPersonenzahl);
            IdxPlz = reader.GetOrdinal(CFieldPlz);
            CFieldIdxDict.Add(CFieldPlz, IdxPlz);
            IdxGebaeudeArt = reader.GetOrdinal(CFieldGebaeudeArt);
            CFieldIdxDict.Add(CFieldGebaeudeArt, IdxGebaeudeArt);
            IdxBaujahr = reader.GetOrdinal(CFieldBaujahr);
            CFieldIdxDict.Add(CFieldBaujahr, IdxBaujahr);
            IdxFlaeche = reader.GetOrdinal(CFieldFlaeche);
            CFieldIdxDict.Add(CFieldFlaeche, IdxFlaeche);
            IdxNutzungsArt = reader.GetOrdinal(CFieldNutzungsArt);
            CFieldIdxDict.Add(CFieldNutzungsArt, IdxNutzungsArt);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
            IdxInactive = reader.GetOrdinal(CFieldInactive);
            CFieldIdxDict.Add(CFieldInactive, IdxInactive);
            IdxZaehlernummer = reader.GetOrdinal(CFieldZaehlernummer);
            CFieldIdxDict.Add(CFieldZaehlernummer, IdxZaehlernummer);
        }

        /// <summary>
        /// Resolves ordinals on first use, then copies each column straight into its backing field.
        /// This bypasses the setters, so no BeginEdit, no length check and no notifications happen,
        /// and the child sets are left untouched.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // Each SetValue call pairs a field with its column ordinal; all fifteen columns are
            // read.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _zaehlerId, IdxZaehlerId);
            preader.SetValue(ref _oldID, IdxOldID);
            preader.SetValue(ref _zaehlerTyp, IdxZaehlerTyp);
            preader.SetValue(ref _beschreibung, IdxBeschreibung);
            preader.SetValue(ref _einheit, IdxEinheit);
            preader.SetValue(ref _einheitNachFaktor, IdxEinheitNachFaktor);
            preader.SetValue(ref _personenzahl, IdxPersonenzahl);
            preader.SetValue(ref _plz, IdxPlz);
            preader.SetValue(ref _gebaeudeArt, IdxGebaeudeArt);
            preader.SetValue(ref _baujahr, IdxBaujahr);
            preader.SetValue(ref _flaeche, IdxFlaeche);
            preader.SetValue(ref _nutzungsArt, IdxNutzungsArt);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
            preader.SetValue(ref _inactive, IdxInactive);
            preader.SetValue(ref _zaehlernummer, IdxZaehlernummer);
        }

        /// <summary>
        /// Does nothing when there is no unit of work or the repository lookup returns null.
        /// </summary>
        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                var repository = GetRepository<VdSwhZaehler>();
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
            // The base runs first. Each set is then emptied only if it is already loaded, so
            // deleting never triggers a child query. Iterating a ToList snapshot avoids changing
            // the collection while it is enumerated, and each Remove fires the fixup handler that
            // clears the child's VdSwhZaehler.
            base.UpdateNavPropsOnDelete();
            if (VdSwhDatensNotNull)
            {
                foreach (var item in VdSwhDatens.ToList())
                {
                    VdSwhDatens.Remove(item);
                }
            }
            if (VdSwhGrundwertsNotNull)
            {
                foreach (var item in VdSwhGrundwerts.ToList())
                {
                    VdSwhGrundwerts.Remove(item);
                }
            }
            if (DokumentZuordnungSetNotNull)
            {
                foreach (var item in DokumentZuordnungSet.ToList())
                {
                    DokumentZuordnungSet.Remove(item);
                }
            }
            if (VertragZuordnungSetNotNull)
            {
                foreach (var item in VertragZuordnungSet.ToList())
                {
                    VertragZuordnungSet.Remove(item);
                }
            }
        }

        /// <summary>
        /// Only the Children and All cases add entries; any other type returns an empty list here.
        /// When skipNullSets is false, an unloaded set is read through its getter and so may be
        /// loaded from the repository. Example: with all four sets unloaded and skipNullSets true,
        /// the result is empty without any query.
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            if (type == LinkedEntityType.Children || type == LinkedEntityType.All)
            {
                if (_vdSwhDatens != null || !skipNullSets)
                {
                    foreach (var item in VdSwhDatens)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "VdSwhDatens" });
                    }
                }
                if (_vdSwhGrundwerts != null || !skipNullSets)
                {
                    foreach (var item in VdSwhGrundwerts)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "VdSwhGrundwerts" });
                    }
                }
                if (_dokumentZuordnungSet != null || !skipNullSets)
                {
                    foreach (var item in DokumentZuordnungSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "DokumentZuordnungSet" });
                    }
                }
                if (_vertragZuordnungSet != null || !skipNullSets)
                {
                    foreach (var item in VertragZuordnungSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "VertragZuordnungSet" });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads all VdSwhZaehler and VdSwhDaten rows once and links both sides of 'VdSwhDatens' without further queries.
        /// </summary>
        public static int PreloadVdSwhDatens(IUnitOfWork unitOfWork)
        {
            // The key type is int? because ZaehlerID is nullable. The helper receives key
            // accessors, equality and ordering comparisons, and two callbacks: one sets the
            // detail's parent through PreloadVdSwhZaehler, and the other hands each master its
            // detail list through the instance PreloadVdSwhDatens. The helper's integer result is
            // returned unchanged.
            return new PreloadDataAndNavProps<VdSwhZaehler, VdSwhDaten, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "VdSwhZaehler",
                NameDetail = "VdSwhDaten",
                NameOfSet = "VdSwhDatens",
                DetailMasterKey = detail => detail.ZaehlerID,
                EqualFunc = (master, detail) => master.GetId() == detail.ZaehlerID,
                GreaterFunc = (master, detail) => master.GetId() > detail.ZaehlerID,
                DetailMasterKeyNotNull = detail => detail.ZaehlerID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVdSwhZaehler = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadVdSwhDatens(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all VdSwhZaehler and VdSwhGrundwert rows once and links both sides of 'VdSwhGrundwerts' without further queries.
        /// </summary>
        public static int PreloadVdSwhGrundwerts(IUnitOfWork unitOfWork)
        {
            // Same setup as PreloadVdSwhDatens, with VdSwhGrundwert details keyed by ZaehlerID.
            return new PreloadDataAndNavProps<VdSwhZaehler, VdSwhGrundwert, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "VdSwhZaehler",
                NameDetail = "VdSwhGrundwert",
                NameOfSet = "VdSwhGrundwerts",
                DetailMasterKey = detail => detail.ZaehlerID,
                EqualFunc = (master, detail) => master.GetId() == detail.ZaehlerID,
                GreaterFunc = (master, detail) => master.GetId() > detail.ZaehlerID,
                DetailMasterKeyNotNull = detail => detail.ZaehlerID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVdSwhZaehler = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadVdSwhGrundwerts(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all VdSwhZaehler and DokumentZuordnung rows once and links both sides of 'DokumentZuordnungSet' without further queries.
        /// </summary>
        public static int PreloadDokumentZuordnungSet(IUnitOfWork unitOfWork)
        {
            // Same setup as the other preloads, but the details are keyed by VerbraucherID.
            return new PreloadDataAndNavProps<VdSwhZaehler, DokumentZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "VdSwhZaehler",
                NameDetail = "DokumentZuordnung",
                NameOfSet = "DokumentZuordnungSet",
                DetailMasterKey = detail => detail.VerbraucherID,
                EqualFunc = (master, detail) => master.GetId() == detail.VerbraucherID,
                GreaterFunc = (master, detail) => master.GetId() > detail.VerbraucherID,
                DetailMasterKeyNotNull = detail => detail.VerbraucherID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVdSwhZaehler = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadDokumentZuordnungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all VdSwhZaehler and VertragZuordnung rows once and links both sides of 'VertragZuordnungSet' without further queries.
        /// </summary>
        public static int PreloadVertragZuordnungSet(IUnitOfWork unitOfWork)
        {
            // Same setup as PreloadDokumentZuordnungSet, with VertragZuordnung details keyed by
            // VerbraucherID.
            return new PreloadDataAndNavProps<VdSwhZaehler, VertragZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "VdSwhZaehler",
                NameDetail = "VertragZuordnung",
                NameOfSet = "VertragZuordnungSet",
                DetailMasterKey = detail => detail.VerbraucherID,
                EqualFunc = (master, detail) => master.GetId() == detail.VerbraucherID,
                GreaterFunc = (master, detail) => master.GetId() > detail.VerbraucherID,
                DetailMasterKeyNotNull = detail => detail.VerbraucherID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVdSwhZaehler = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadVertragZuordnungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Runs the four preloads one after another, each as a separate helper call; their returned
        /// counts are discarded.
        /// </summary>
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            PreloadVdSwhDatens(unitOfWork);
            PreloadVdSwhGrundwerts(unitOfWork);
            PreloadDokumentZuordnungSet(unitOfWork);
            PreloadVertragZuordnungSet(unitOfWork);
        }

        #endregion Methods
    }
    #endregion
}
