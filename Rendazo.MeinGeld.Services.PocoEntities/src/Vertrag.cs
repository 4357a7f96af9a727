/*
 * Maps one row of the Vertrag table onto a change-tracked object and keeps its relations to other
 * entities in step. Scalar setters follow one pattern: skip an equal value, call BeginEdit,
 * enforce the length or date range, store the value, and raise OnPropertyChanged. Five parent
 * references (Erinnerung, Kennzeichnung, Vertragstyp, Vertragsgeber, Vertragsnehmer) each pair
 * with a key property. Setting a key drops a cached parent with another id; setting a parent runs
 * a Fixup that moves this contract between the parents' child sets and copies the parent's id into
 * the key; the shared _settingFK flag keeps the two paths from undoing each other. Five child sets
 * load lazily from repositories and set or clear each item's Vertrag as items are added or
 * removed, while static ordinals from the first reader drive row loading and the static Preload
 * methods fill both sides of the child relations in bulk.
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
    /// POCO-Klasse der Tabelle Vertrag.
    /// </summary>
    public partial class Vertrag : VertragBase, IVertragPlain
    {
        #region Fields

        /// <summary>
        /// Backing field of the key. On a new entity, a value of 0 or below makes the VertragID
        /// getter assign one through GetNextId.
        /// </summary>
        private int _vertragID;
        public const int CBezeichnungMaxLength = 255;
        private string _bezeichnung;
        /// <summary>
        /// Non-nullable, so until a reader or setter stores a date it holds default(DateTime),
        /// which is DateTime.MinValue. The setter clamps every value into the PocoBase range.
        /// </summary>
        private DateTime _vertragsabschluss;
        private DateTime _vertragsbeginn;
        private DateTime? _vertragsende;
        /// <summary>
        /// Required key of the Vertragstyp parent. The value 0 stands for no type: the Vertragstyp
        /// getter only queries for values above 0, and FixupVertragstyp writes 0 when the type is
        /// cleared.
        /// </summary>
        private int _vertragstypID;
        public const int CVertragsnummerMaxLength = 255;
        private string _vertragsnummer;
        public const int CKundennummerMaxLength = 255;
        private string _kundennummer;
        /// <summary>
        /// Plain flag with no link to the renewal fields in this class; the setter only tracks the
        /// change.
        /// </summary>
        private bool _automatischeVerlaengerung;
        private DateTime? _naechsteVerlaengerung;
        private int? _verlaengerungIntervall;
        private int? _verlaengerungIntervallTyp;
        /// <summary>
        /// Optional parent key. Null means no Erinnerung, and the Erinnerung getter then returns
        /// null whenever a unit of work is present.
        /// </summary>
        private int? _erinnerungID;
        private int? _kennzeichnungID;
        /// <summary>
        /// The only text column here above 255 characters; Notiz allows 4000.
        /// </summary>
        public const int CNotizMaxLength = 4000;
        private string _notiz;
        private DateTime? _gekuendigtAm;
        private int? _kuendigungsfrist;
        private int? _kuendigungsfristIntervall;
        private int? _kuendigungsfristTyp;
        /// <summary>
        /// Row version bytes, exchanged with the base class as a ulong through GetRowVersion and
        /// SetRowVersion.
        /// </summary>
        private byte[] _sSMA_TimeStamp;
        /// <summary>
        /// Optional parent keys for two Adresse references. Each has its own lock flag and its own
        /// child set on Adresse (VertragsgeberSet and VertragsnehmerSet).
        /// </summary>
        private int? _vertragsgeberID;
        private int? _vertragsnehmerID;

        /// <summary>
        /// Column names used as BeginEdit keys, notification names and reader.GetOrdinal lookups.
        /// They must match the query's column names exactly.
        /// </summary>
        public const string CFieldVertragID = "VertragID";
        public const string CFieldBezeichnung = "Bezeichnung";
        public const string CFieldVertragsabschluss = "Vertragsabschluss";
        public const string CFieldVertragsbeginn = "Vertragsbeginn";
        public const string CFieldVertragsende = "Vertragsende";
        public const string CFieldVertragstypID = "VertragstypID";
        public const string CFieldVertragsnummer = "Vertragsnummer";
        public const string CFieldKundennummer = "Kundennummer";
        public const string CFieldAutomatischeVerlaengerung = "AutomatischeVerlaengerung";
        public const string CFieldNaechsteVerlaengerung = "NaechsteVerlaengerung";
        public const string CFieldVerlaengerungIntervall = "VerlaengerungIntervall";
        public const string CFieldVerlaengerungIntervallTyp = "VerlaengerungIntervallTyp";
        public const string CFieldErinnerungID = "ErinnerungID";
        public const string CFieldKennzeichnungID = "KennzeichnungID";
        public const string CFieldNotiz = "Notiz";
        public const string CFieldGekuendigtAm = "GekuendigtAm";
        public const string CFieldKuendigungsfrist = "Kuendigungsfrist";
        public const string CFieldKuendigungsfristIntervall = "KuendigungsfristIntervall";
        public const string CFieldKuendigungsfristTyp = "KuendigungsfristTyp";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        public const string CFieldVertragsgeberID = "VertragsgeberID";
        public const string CFieldVertragsnehmerID = "VertragsnehmerID";
        #endregion Fields

        #region PocoBase-Implementierung

        /// <summary>
        /// Uses the field, so the check itself never generates an id. A loaded contract always
        /// counts as having one; a new contract counts only once its field is above zero.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _vertragID > 0;
        }

        /// <summary>
        /// Reads through the property, so on a new contract without an id this assigns one through
        /// GetNextId.
        /// </summary>
        public override int GetId()
        {
            return VertragID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        [XmlIgnore, DataMember]
        public virtual int VertragID
        {
            get
            {
                // Generation applies only to new entities. A loaded row with id 0 keeps 0, and a
                // stored value above zero is returned unchanged on every later read.
                if (_vertragID <= 0 && IsNew)
                {
                    _vertragID = GetNextId(_vertragID);
                }
                return _vertragID;
            }
            set
            {
                // Equal values return early without an edit or a notification.
                if (_vertragID != value)
                {
                    BeginEdit<Vertrag>(CFieldVertragID);
                    _vertragID = value;
                    OnPropertyChanged(null, CFieldVertragID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Bezeichnung
        {
            get { return _bezeichnung; }
            set
            {
                // Ordinal string comparison, so null and "" differ and a change only in letter
                // case counts as a change.
                if (_bezeichnung != value)
                {
                    BeginEdit<Vertrag>(CFieldBezeichnung);
                    // The value is passed by ref, so CheckStringLength may replace it before it is
                    // stored. The equality test above saw the unchecked input.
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
            // Uses exceptOnCut false: an over-long name is shortened and stored, and the method
            // returns true.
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
            // Shortens the text to 255 characters and sets cut when the input was longer; a
            // 300-character name yields cut true.
            var t = Utils.CutStringToLength(newContent, CBezeichnungMaxLength, out cut);
            // Throws before Bezeichnung is assigned, so a rejected name leaves the old value and
            // opens no edit.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBezeichnung,
                    MaxLength = CBezeichnungMaxLength
                };
            }
            // Assigns through the setter, so the shortened text still passes the equality test,
            // BeginEdit, the length check and the notification.
            Bezeichnung = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual DateTime Vertragsabschluss
        {
            get { return _vertragsabschluss; }
            set
            {
                // The comparison uses the unclamped value, so an out-of-range date is tested for
                // change before it is moved into range.
                if (_vertragsabschluss != value)
                {
                    BeginEdit<Vertrag>(CFieldVertragsabschluss);
                    // No null case here, because the type is not nullable. A date before
                    // MinPocoDate becomes MinPocoDate, and one after MaxPocoDate becomes
                    // MaxPocoDate.
                    if (value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _vertragsabschluss = value;
                    OnPropertyChanged(null, CFieldVertragsabschluss);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual DateTime Vertragsbeginn
        {
            get { return _vertragsbeginn; }
            set
            {
                if (_vertragsbeginn != value)
                {
                    BeginEdit<Vertrag>(CFieldVertragsbeginn);
                    // Same clamping as Vertragsabschluss, into the PocoBase date range.
                    if (value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _vertragsbeginn = value;
                    OnPropertyChanged(null, CFieldVertragsbeginn);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? Vertragsende
        {
            get { return _vertragsende; }
            set
            {
                if (_vertragsende != value)
                {
                    BeginEdit<Vertrag>(CFieldVertragsende);
                    // Null passes both tests and is stored as null; any other date is clamped into
                    // the PocoBase range.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _vertragsende = value;
                    OnPropertyChanged(null, CFieldVertragsende);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int VertragstypID
        {
            get { return _vertragstypID; }
            set
            {
                try
                {
                    // The flag tells the fixup methods that a key setter is running. Example:
                    // VertragstypID goes from 3 to 5 while Vertragstyp with id 3 is loaded.
                    // Vertragstyp = null runs FixupVertragstyp, which removes this contract from
                    // the old type's loaded Vertraege. Because the flag is set, the fixup does not
                    // write 0 into the key, and the field then becomes 5. The next read of
                    // Vertragstyp finds no cached entity and loads id 5.
                    _settingFK = true;
                    if (_vertragstypID != value)
                    {
                        BeginEdit<Vertrag>(CFieldVertragstypID);
                        // A cached parent whose id no longer matches is dropped through the
                        // navigation setter, so the parent's child set is updated. When the fixup
                        // itself sets the key, the getter is locked and returns the new parent,
                        // its id matches, and nothing is dropped.
                        if (Vertragstyp != null && Vertragstyp.GetId() != value)
                        {
                            Vertragstyp = null;
                        }
                        // The key is stored only after the parent reference has been handled, so
                        // the fixup above still sees the old key.
                        _vertragstypID = value;
                        OnPropertyChanged(null, CFieldVertragstypID);
                    }
                }
                finally
                {
                    // Cleared in finally, so an exception from BeginEdit or the fixup does not
                    // leave the flag set and block later clearing of keys.
                    _settingFK = false;
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Vertragsnummer
        {
            get { return _vertragsnummer; }
            set
            {
                if (_vertragsnummer != value)
                {
                    BeginEdit<Vertrag>(CFieldVertragsnummer);
                    // The by-ref length check against CVertragsnummerMaxLength may replace the
                    // value before it is stored.
                    CheckStringLength(CVertragsnummerMaxLength, ref value, CFieldVertragsnummer);
                    _vertragsnummer = value;
                    OnPropertyChanged(null, CFieldVertragsnummer);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Vertragsnummer'
        /// </summary>
        public int VertragsnummerMaxLength
        {
            get { return CVertragsnummerMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Vertragsnummer' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetVertragsnummerSafe(string newContent)
        {
            // Shortens silently; only the return value tells whether text was cut.
            return SetVertragsnummerSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Vertragsnummer' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetVertragsnummerSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Shortens to 255 characters and reports the cut through cut.
            var t = Utils.CutStringToLength(newContent, CVertragsnummerMaxLength, out cut);
            // Throws before assignment, so the old contract number stays when the caller rejects a
            // cut.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldVertragsnummer,
                    MaxLength = CVertragsnummerMaxLength
                };
            }
            // The shortened text still goes through the setter's change tracking.
            Vertragsnummer = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string Kundennummer
        {
            get { return _kundennummer; }
            set
            {
                if (_kundennummer != value)
                {
                    BeginEdit<Vertrag>(CFieldKundennummer);
                    // The by-ref length check against CKundennummerMaxLength may replace the value
                    // before it is stored.
                    CheckStringLength(CKundennummerMaxLength, ref value, CFieldKundennummer);
                    _kundennummer = value;
                    OnPropertyChanged(null, CFieldKundennummer);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Kundennummer'
        /// </summary>
        public int KundennummerMaxLength
        {
            get { return CKundennummerMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kundennummer' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKundennummerSafe(string newContent)
        {
            // Shortens without an exception and returns whether the text was cut.
            return SetKundennummerSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kundennummer' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKundennummerSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Shortens to 255 characters; cut is true only when characters were removed.
            var t = Utils.CutStringToLength(newContent, CKundennummerMaxLength, out cut);
            // Throws before Kundennummer is assigned, so the old value survives.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldKundennummer,
                    MaxLength = CKundennummerMaxLength
                };
            }
            // Assigns through the setter, so notification and edit tracking apply.
            Kundennummer = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual bool AutomatischeVerlaengerung
        {
            get { return _automatischeVerlaengerung; }
            set
            {
                // Only a real change of the flag opens an edit and raises a notification.
                if (_automatischeVerlaengerung != value)
                {
                    BeginEdit<Vertrag>(CFieldAutomatischeVerlaengerung);
                    _automatischeVerlaengerung = value;
                    OnPropertyChanged(null, CFieldAutomatischeVerlaengerung);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? NaechsteVerlaengerung
        {
            get { return _naechsteVerlaengerung; }
            set
            {
                if (_naechsteVerlaengerung != value)
                {
                    BeginEdit<Vertrag>(CFieldNaechsteVerlaengerung);
                    // Null is stored as is; any other date is clamped into the PocoBase range.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _naechsteVerlaengerung = value;
                    OnPropertyChanged(null, CFieldNaechsteVerlaengerung);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? VerlaengerungIntervall
        {
            get { return _verlaengerungIntervall; }
            set
            {
                // Any int or null is accepted; no range is checked here.
                if (_verlaengerungIntervall != value)
                {
                    BeginEdit<Vertrag>(CFieldVerlaengerungIntervall);
                    _verlaengerungIntervall = value;
                    OnPropertyChanged(null, CFieldVerlaengerungIntervall);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? VerlaengerungIntervallTyp
        {
            get { return _verlaengerungIntervallTyp; }
            set
            {
                // Stored as a bare number with no check against any set of allowed values.
                if (_verlaengerungIntervallTyp != value)
                {
                    BeginEdit<Vertrag>(CFieldVerlaengerungIntervallTyp);
                    _verlaengerungIntervallTyp = value;
                    OnPropertyChanged(null, CFieldVerlaengerungIntervallTyp);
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
                    // Set while the key changes so that FixupErinnerung, run by Erinnerung = null
                    // below, does not write null into the key that is being set.
                    _settingFK = true;
                    if (_erinnerungID != value)
                    {
                        BeginEdit<Vertrag>(CFieldErinnerungID);
                        // A loaded Erinnerung whose id differs from the new key is unlinked
                        // through the navigation setter. Reading Erinnerung here can itself query
                        // the repository for the old key first.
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
                    // Reset in finally, so the flag does not stay set after an exception.
                    _settingFK = false;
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
                    // Keeps FixupKennzeichnung from clearing the key while this setter replaces
                    // it.
                    _settingFK = true;
                    if (_kennzeichnungID != value)
                    {
                        BeginEdit<Vertrag>(CFieldKennzeichnungID);
                        // A cached Kennzeichnung with another id is unlinked, which removes this
                        // contract from its loaded Vertraege.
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
                    // Always reset, even when BeginEdit or the fixup throws.
                    _settingFK = false;
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Notiz
        {
            get { return _notiz; }
            set
            {
                if (_notiz != value)
                {
                    BeginEdit<Vertrag>(CFieldNotiz);
                    // Checked against 4000 characters, the longest limit of this entity.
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
            // Shortens silently to 4000 characters and reports the cut through the return value.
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
            // Shortens to CNotizMaxLength (4000); a 5000-character note sets cut to true.
            var t = Utils.CutStringToLength(newContent, CNotizMaxLength, out cut);
            // Throws before assignment, so a rejected note leaves Notiz unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldNotiz,
                    MaxLength = CNotizMaxLength
                };
            }
            // The shortened note goes through the setter's own length check and tracking.
            Notiz = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? GekuendigtAm
        {
            get { return _gekuendigtAm; }
            set
            {
                if (_gekuendigtAm != value)
                {
                    BeginEdit<Vertrag>(CFieldGekuendigtAm);
                    // Null is stored as is; any other date is clamped into the PocoBase range.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _gekuendigtAm = value;
                    OnPropertyChanged(null, CFieldGekuendigtAm);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? Kuendigungsfrist
        {
            get { return _kuendigungsfrist; }
            set
            {
                // No range check; any int or null is stored.
                if (_kuendigungsfrist != value)
                {
                    BeginEdit<Vertrag>(CFieldKuendigungsfrist);
                    _kuendigungsfrist = value;
                    OnPropertyChanged(null, CFieldKuendigungsfrist);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? KuendigungsfristIntervall
        {
            get { return _kuendigungsfristIntervall; }
            set
            {
                // Stored as given, with no validation in this class.
                if (_kuendigungsfristIntervall != value)
                {
                    BeginEdit<Vertrag>(CFieldKuendigungsfristIntervall);
                    _kuendigungsfristIntervall = value;
                    OnPropertyChanged(null, CFieldKuendigungsfristIntervall);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? KuendigungsfristTyp
        {
            get { return _kuendigungsfristTyp; }
            set
            {
                // Stored as given, with no validation in this class.
                if (_kuendigungsfristTyp != value)
                {
                    BeginEdit<Vertrag>(CFieldKuendigungsfristTyp);
                    _kuendigungsfristTyp = value;
                    OnPropertyChanged(null, CFieldKuendigungsfristTyp);
                }
            }
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Compares the bytes rather than the references, so a fresh array with the same
                // content counts as unchanged.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Vertrag>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? VertragsgeberID
        {
            get { return _vertragsgeberID; }
            set
            {
                try
                {
                    // Keeps FixupVertragsgeber from resetting the key to null while the key setter
                    // swaps the reference.
                    _settingFK = true;
                    if (_vertragsgeberID != value)
                    {
                        BeginEdit<Vertrag>(CFieldVertragsgeberID);
                        // A cached Adresse with another id is dropped, which removes this contract
                        // from that address's loaded VertragsgeberSet.
                        if (Vertragsgeber != null && Vertragsgeber.GetId() != value)
                        {
                            Vertragsgeber = null;
                        }
                        _vertragsgeberID = value;
                        OnPropertyChanged(null, CFieldVertragsgeberID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? VertragsnehmerID
        {
            get { return _vertragsnehmerID; }
            set
            {
                try
                {
                    // The same guard for the second Adresse relation, so FixupVertragsnehmer
                    // leaves the key alone.
                    _settingFK = true;
                    if (_vertragsnehmerID != value)
                    {
                        BeginEdit<Vertrag>(CFieldVertragsnehmerID);
                        // A cached Adresse with another id is dropped, which removes this contract
                        // from that address's loaded VertragsnehmerSet.
                        if (Vertragsnehmer != null && Vertragsnehmer.GetId() != value)
                        {
                            Vertragsnehmer = null;
                        }
                        _vertragsnehmerID = value;
                        OnPropertyChanged(null, CFieldVertragsnehmerID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        /// <summary>
        /// One flag shared by all five key setters. It is only true while one of them runs, and the
        /// fixup methods read it to decide whether a cleared reference should clear its key.
        /// </summary>
        private bool _settingFK;

        #region Erinnerung
        /// <summary>
        /// True only while the Erinnerung setter runs. It makes the getter return the field without
        /// syncing it to the key, which still holds the old value at that point.
        /// </summary>
        private bool lockErinnerung;
        /// <summary>
        /// Cached parent. With a unit of work the getter keeps it matched to ErinnerungID; without
        /// one it is returned as stored.
        /// </summary>
        private Erinnerung _erinnerung;

        public virtual Erinnerung Erinnerung
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupErinnerung sees the new value.
                if (!lockErinnerung && UnitOfWork != null)
                {
                    // With a unit of work, a null key always yields null, and any cached entity is
                    // discarded.
                    if (!ErinnerungID.HasValue)
                    {
                        _erinnerung = null;
                    }
                    else if (_erinnerung == null || _erinnerung.GetId() != ErinnerungID.Value)
                    {
                        // Queries the repository only when nothing is cached or the cached id
                        // differs from the key, so repeated reads with an unchanged key do not
                        // query again.
                        _erinnerung = GetRepository<Erinnerung>().GetById(ErinnerungID.Value);
                    }
                }
                return _erinnerung;
            }
            set
            {
                // Reads through the getter, so the current parent is first brought in line with
                // the key, possibly by a repository lookup. The comparison is by reference.
                var currentValue = Erinnerung;
                if (currentValue != value)
                {
                    try
                    {
                        lockErinnerung = true;
                        // The reference has no column of its own, so the edit is opened with an
                        // empty name. When the id changes, the fixup assigns ErinnerungID, and
                        // that setter opens its own edit with CFieldErinnerungID.
                        BeginEdit<Vertrag>(string.Empty);
                        // The field is set before the fixup runs, because FixupErinnerung reads
                        // the new parent through the locked getter.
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

        private void FixupErinnerung(Erinnerung previousValue)
        {
            // The old parent's set is touched only if it is already loaded, so unlinking never
            // loads it just to remove an entry.
            if (previousValue != null && previousValue.VertraegeNotNull)
            {
                previousValue.Vertraege.Remove(this);
            }
            if (Erinnerung != null)
            {
                // The Contains check keeps the contract from being added twice. Reading Vertraege
                // may load the parent's set first.
                if (!Erinnerung.Vertraege.Contains(this))
                {
                    Erinnerung.Vertraege.Add(this);
                }
                if (ErinnerungID != Erinnerung.GetId())
                {
                    // Copies the parent's id into the key. Example: assigning an Erinnerung with
                    // id 7 while ErinnerungID is null sets the key to 7. Because the getter is
                    // locked, the key setter sees the same id and keeps the reference.
                    ErinnerungID = Erinnerung.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Clearing the reference normally clears the key. While a key setter runs,
                // _settingFK is true and this step is skipped, because that setter is about to
                // store the new key itself.
                ErinnerungID = null;
            }
        }
        #endregion Erinnerung

        #region Kennzeichnung
        /// <summary>
        /// True only during the Kennzeichnung setter. The getter then returns the field without
        /// syncing it against KennzeichnungID.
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
                    // A null key gives null as soon as a unit of work is present.
                    if (!KennzeichnungID.HasValue)
                    {
                        _kennzeichnung = null;
                    }
                    else if (_kennzeichnung == null || _kennzeichnung.GetId() != KennzeichnungID.Value)
                    {
                        // Queries the repository only when the cache is empty or holds another id.
                        _kennzeichnung = GetRepository<Kennzeichnung>().GetById(KennzeichnungID.Value);
                    }
                }
                return _kennzeichnung;
            }
            set
            {
                // Reading through the getter syncs the current value with the key before the
                // reference comparison.
                var currentValue = Kennzeichnung;
                if (currentValue != value)
                {
                    try
                    {
                        lockKennzeichnung = true;
                        // The edit is opened with an empty name; a key change made by the fixup
                        // opens its own edit for CFieldKennzeichnungID.
                        BeginEdit<Vertrag>(string.Empty);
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

        private void FixupKennzeichnung(Kennzeichnung previousValue)
        {
            // The old parent's Vertraege is changed only when already loaded.
            if (previousValue != null && previousValue.VertraegeNotNull)
            {
                previousValue.Vertraege.Remove(this);
            }
            if (Kennzeichnung != null)
            {
                if (!Kennzeichnung.Vertraege.Contains(this))
                {
                    // Adds once. Reading Kennzeichnung here returns the new value because the lock
                    // is still set.
                    Kennzeichnung.Vertraege.Add(this);
                }
                if (KennzeichnungID != Kennzeichnung.GetId())
                {
                    // Keeps KennzeichnungID equal to the new parent's id.
                    KennzeichnungID = Kennzeichnung.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Skipped while a key setter runs, so the key being set is not overwritten with
                // null.
                KennzeichnungID = null;
            }
        }
        #endregion Kennzeichnung

        #region Vertragstyp
        /// <summary>
        /// True only during the Vertragstyp setter, so the getter does not resync to the old
        /// VertragstypID.
        /// </summary>
        private bool lockVertragstyp;
        private Vertragstyp _vertragstyp;

        public virtual Vertragstyp Vertragstyp
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupVertragstyp sees the new value.
                if (!lockVertragstyp && UnitOfWork != null)
                {
                    // No HasValue test here, because the key is a plain int.
                    if (_vertragstyp == null || _vertragstyp.GetId() != VertragstypID)
                    {
                        // Only keys above 0 are looked up. A contract with VertragstypID 0 gets
                        // null without a query.
                        _vertragstyp = VertragstypID > 0 ? GetRepository<Vertragstyp>().GetById(VertragstypID) : null;
                    }
                }
                return _vertragstyp;
            }
            set
            {
                // Reads through the getter, which may load the type for the current key before the
                // comparison.
                var currentValue = Vertragstyp;
                if (currentValue != value)
                {
                    try
                    {
                        lockVertragstyp = true;
                        // The edit is opened with an empty name; the key setter opens its own edit
                        // when the id changes.
                        BeginEdit<Vertrag>(string.Empty);
                        _vertragstyp = value;
                        FixupVertragstyp(currentValue);
                        OnPropertyChanged(null, "Vertragstyp");
                    }
                    finally
                    {
                        lockVertragstyp = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public Vertragstyp PreloadVertragstyp
        {
            get { return _vertragstyp; }
            set { _vertragstyp = value; }
        }

        private void FixupVertragstyp(Vertragstyp previousValue)
        {
            // Removes this contract from the old type's Vertraege only if that set is loaded.
            if (previousValue != null && previousValue.VertraegeNotNull)
            {
                previousValue.Vertraege.Remove(this);
            }
            if (Vertragstyp != null)
            {
                if (!Vertragstyp.Vertraege.Contains(this))
                {
                    // Adds the contract to the new type's set once; reading the set may load it.
                    Vertragstyp.Vertraege.Add(this);
                }
                if (VertragstypID != Vertragstyp.GetId())
                {
                    // Copies the new type's id into VertragstypID, which opens its own edit.
                    VertragstypID = Vertragstyp.GetId();
                }
            }
            else if (!_settingFK)
            {
                // The key cannot be null, so clearing the type writes 0, the value the getter
                // treats as no type. This is skipped while a key setter runs.
                VertragstypID = 0;
            }
        }
        #endregion Vertragstyp

        #region Vertragsgeber
        /// <summary>
        /// True only during the Vertragsgeber setter. It keeps the getter from reloading by the old
        /// VertragsgeberID while the fixup runs.
        /// </summary>
        private bool lockVertragsgeber;
        private Adresse _vertragsgeber;

        public virtual Adresse Vertragsgeber
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupVertragsgeber sees the new value.
                if (!lockVertragsgeber && UnitOfWork != null)
                {
                    // A null key gives null whenever a unit of work is present.
                    if (!VertragsgeberID.HasValue)
                    {
                        _vertragsgeber = null;
                    }
                    else if (_vertragsgeber == null || _vertragsgeber.GetId() != VertragsgeberID.Value)
                    {
                        // Looks the address up only when the cache is empty or holds another id.
                        _vertragsgeber = GetRepository<Adresse>().GetById(VertragsgeberID.Value);
                    }
                }
                return _vertragsgeber;
            }
            set
            {
                // Reads through the getter, which syncs to the key before the reference
                // comparison.
                var currentValue = Vertragsgeber;
                if (currentValue != value)
                {
                    try
                    {
                        lockVertragsgeber = true;
                        BeginEdit<Vertrag>(string.Empty);
                        _vertragsgeber = value;
                        FixupVertragsgeber(currentValue);
                        OnPropertyChanged(null, "Vertragsgeber");
                    }
                    finally
                    {
                        lockVertragsgeber = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public Adresse PreloadVertragsgeber
        {
            get { return _vertragsgeber; }
            set { _vertragsgeber = value; }
        }

        private void FixupVertragsgeber(Adresse previousValue)
        {
            // This relation uses VertragsgeberSet on Adresse, not Vertraege. It is changed only
            // when already loaded.
            if (previousValue != null && previousValue.VertragsgeberSetNotNull)
            {
                previousValue.VertragsgeberSet.Remove(this);
            }
            if (Vertragsgeber != null)
            {
                if (!Vertragsgeber.VertragsgeberSet.Contains(this))
                {
                    // Adds once to the new address's VertragsgeberSet; reading the set may load
                    // it.
                    Vertragsgeber.VertragsgeberSet.Add(this);
                }
                if (VertragsgeberID != Vertragsgeber.GetId())
                {
                    // Copies the address id into VertragsgeberID.
                    VertragsgeberID = Vertragsgeber.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Clears the key unless a key setter is running and will store the new key itself.
                VertragsgeberID = null;
            }
        }
        #endregion Vertragsgeber

        #region Vertragsnehmer
        /// <summary>
        /// True only during the Vertragsnehmer setter; the same lock pattern as Vertragsgeber.
        /// </summary>
        private bool lockVertragsnehmer;
        private Adresse _vertragsnehmer;

        public virtual Adresse Vertragsnehmer
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupVertragsnehmer sees the new value.
                if (!lockVertragsnehmer && UnitOfWork != null)
                {
                    // A null key gives null whenever a unit of work is present.
                    if (!VertragsnehmerID.HasValue)
                    {
                        _vertragsnehmer = null;
                    }
                    else if (_vertragsnehmer == null || _vertragsnehmer.GetId() != VertragsnehmerID.Value)
                    {
                        // Uses the same Adresse repository as Vertragsgeber; a query runs only
                        // when the cached id differs from the key.
                        _vertragsnehmer = GetRepository<Adresse>().GetById(VertragsnehmerID.Value);
                    }
                }
                return _vertragsnehmer;
            }
            set
            {
                // Reads through the getter, which syncs to the key before the reference
                // comparison.
                var currentValue = Vertragsnehmer;
                if (currentValue != value)
                {
                    try
                    {
                        lockVertragsnehmer = true;
                        BeginEdit<Vertrag>(string.Empty);
                        _vertragsnehmer = value;
                        FixupVertragsnehmer(currentValue);
                        OnPropertyChanged(null, "Vertragsnehmer");
                    }
                    finally
                    {
                        lockVertragsnehmer = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public Adresse PreloadVertragsnehmer
        {
            get { return _vertragsnehmer; }
            set { _vertragsnehmer = value; }
        }

        private void FixupVertragsnehmer(Adresse previousValue)
        {
            // Updates the old address's VertragsnehmerSet only when it is loaded.
            if (previousValue != null && previousValue.VertragsnehmerSetNotNull)
            {
                previousValue.VertragsnehmerSet.Remove(this);
            }
            if (Vertragsnehmer != null)
            {
                if (!Vertragsnehmer.VertragsnehmerSet.Contains(this))
                {
                    // Adds once to the new address's VertragsnehmerSet.
                    Vertragsnehmer.VertragsnehmerSet.Add(this);
                }
                if (VertragsnehmerID != Vertragsnehmer.GetId())
                {
                    // Keeps VertragsnehmerID equal to the new address's id.
                    VertragsnehmerID = Vertragsnehmer.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Clears the key unless a key setter is running.
                VertragsnehmerID = null;
            }
        }
        #endregion Vertragsnehmer

        #region BuchungSet
        /// <summary>
        /// Null means not built yet. The getter builds it on first access, and ResetBuchungSet or
        /// RestorePocoState set it back to null.
        /// </summary>
        private FixupCollection<Buchung> _buchungSet;

        public bool BuchungSetNotNull
        {
            // Reports whether the set is built without building it. Callers use this to avoid a
            // repository query.
            get { return _buchungSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'BuchungSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetBuchungSet()
        {
            // The next read of BuchungSet queries the repository again, or returns an empty set
            // when there is no unit of work.
            _buchungSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<Buchung> BuchungSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_buchungSet == null)
                {
                    var list = new FixupCollection<Buchung>();
                    // Without a unit of work the set is built empty and cached. It stays empty,
                    // apart from explicit additions, until it is reset.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Buchung>();
                        if (HasId())
                        {
                            // HasId is true here, so either the contract is loaded or its field is
                            // already above zero. GetId therefore returns the stored id and does
                            // not generate a new one.
                            var id = GetId();
                            // Captures the id in a local, so the query compares against a fixed
                            // number.
                            var listItems = repository.Where(item => item.VertragID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // A new contract without an id matches by reference, which finds only
                            // bookings whose Vertrag is this object.
                            var listItems = repository.Where(item => item.Vertrag == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // The handler is subscribed after Load, so the items loaded here do not reach
                    // FixupBuchungSet through this subscription.
                    list.CollectionChanged += FixupBuchungSet;
                    _buchungSet = list;
                }
                return _buchungSet;
            }
        }

        /// <summary>
        /// Installs a set built from an already loaded list, with no repository query; the static
        /// PreloadBuchungSet calls it through SetNavPropSetFunc.
        /// </summary>
        public void PreloadBuchungSet(List<Buchung> liste)
        {
            var list = new FixupCollection<Buchung>();
            // Unlike the lazy getter, this call passes false as the second argument to Load.
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupBuchungSet;
            _buchungSet = list;
        }

        private void FixupBuchungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Buchung item in e.NewItems)
                {
                    // Every added booking is pointed at this contract through its Vertrag setter.
                    item.Vertrag = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Buchung item in e.OldItems)
                {
                    // A removed booking is cleared only if it still points here, so a booking
                    // already moved to another contract keeps its new link.
                    if (item.Vertrag == this)
                    {
                        item.Vertrag = null;
                    }
                }
            }
        }
        #endregion BuchungSet

        #region DokumentZuordnungSet
        /// <summary>
        /// Lazily built set of DokumentZuordnung rows. Null means not loaded, and the reset methods
        /// and RestorePocoState set it back to null.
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
            _dokumentZuordnungSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<DokumentZuordnung> DokumentZuordnungSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_dokumentZuordnungSet == null)
                {
                    var list = new FixupCollection<DokumentZuordnung>();
                    // Without a unit of work the cached set starts empty until reset.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DokumentZuordnung>();
                        if (HasId())
                        {
                            var id = GetId();
                            // Loaded contract: matches rows by the stored VertragID. The id is
                            // captured in a local first.
                            var listItems = repository.Where(item => item.VertragID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // New contract without an id: matches by object reference only.
                            var listItems = repository.Where(item => item.Vertrag == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Subscribed after Load, so the loaded rows are not re-linked by the handler.
                    list.CollectionChanged += FixupDokumentZuordnungSet;
                    _dokumentZuordnungSet = list;
                }
                return _dokumentZuordnungSet;
            }
        }

        public void PreloadDokumentZuordnungSet(List<DokumentZuordnung> liste)
        {
            var list = new FixupCollection<DokumentZuordnung>();
            // Passes false as the second argument where the lazy getter passes true.
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupDokumentZuordnungSet;
            _dokumentZuordnungSet = list;
        }

        private void FixupDokumentZuordnungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DokumentZuordnung item in e.NewItems)
                {
                    // Each added assignment is linked to this contract.
                    item.Vertrag = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (DokumentZuordnung item in e.OldItems)
                {
                    // Only assignments still linked here are cleared on removal.
                    if (item.Vertrag == this)
                    {
                        item.Vertrag = null;
                    }
                }
            }
        }
        #endregion DokumentZuordnungSet

        #region VertragKeywords
        /// <summary>
        /// Lazily built keyword values of the contract. The keyword code in the other part of this
        /// class reads and changes the values through VertragKeywords.
        /// </summary>
        private FixupCollection<VertragKeyword> _vertragKeywords;

        public bool VertragKeywordsNotNull
        {
            get { return _vertragKeywords != null; }
        }

        /// <summary>
        /// Löscht die Menge 'VertragKeywords'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetVertragKeywords()
        {
            _vertragKeywords = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<VertragKeyword> VertragKeywords
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_vertragKeywords == null)
                {
                    var list = new FixupCollection<VertragKeyword>();
                    // Without a unit of work the set starts empty and is cached.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<VertragKeyword>();
                        if (HasId())
                        {
                            var id = GetId();
                            // Loaded contract: the keyword rows are selected by VertragID.
                            var listItems = repository.Where(item => item.VertragID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // A new contract finds only unsaved keyword rows whose Vertrag is this
                            // object.
                            var listItems = repository.Where(item => item.Vertrag == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Subscribed after Load, so later additions and removals keep each keyword's
                    // Vertrag in step.
                    list.CollectionChanged += FixupVertragKeywords;
                    _vertragKeywords = list;
                }
                return _vertragKeywords;
            }
        }

        public void PreloadVertragKeywords(List<VertragKeyword> liste)
        {
            var list = new FixupCollection<VertragKeyword>();
            // Passes false as the second argument to Load, unlike the lazy getter.
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupVertragKeywords;
            _vertragKeywords = list;
        }

        private void FixupVertragKeywords(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VertragKeyword item in e.NewItems)
                {
                    // Each added keyword value points back to this contract.
                    item.Vertrag = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (VertragKeyword item in e.OldItems)
                {
                    // A keyword value is cleared only if it still points here.
                    if (item.Vertrag == this)
                    {
                        item.Vertrag = null;
                    }
                }
            }
        }
        #endregion VertragKeywords

        #region VertragZuordnungSet
        /// <summary>
        /// Lazily built set of VertragZuordnung rows that reference this contract.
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
            _vertragZuordnungSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<VertragZuordnung> VertragZuordnungSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_vertragZuordnungSet == null)
                {
                    var list = new FixupCollection<VertragZuordnung>();
                    // Without a unit of work the set starts empty and is cached until reset.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<VertragZuordnung>();
                        if (HasId())
                        {
                            var id = GetId();
                            // The rows are selected by the fixed id captured just above.
                            var listItems = repository.Where(item => item.VertragID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // Reference match for a contract that has no id yet.
                            var listItems = repository.Where(item => item.Vertrag == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Subscribed after the initial Load.
                    list.CollectionChanged += FixupVertragZuordnungSet;
                    _vertragZuordnungSet = list;
                }
                return _vertragZuordnungSet;
            }
        }

        public void PreloadVertragZuordnungSet(List<VertragZuordnung> liste)
        {
            var list = new FixupCollection<VertragZuordnung>();
            // Passes false as the second argument to Load, unlike the lazy getter.
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupVertragZuordnungSet;
            _vertragZuordnungSet = list;
        }

        private void FixupVertragZuordnungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VertragZuordnung item in e.NewItems)
                {
                    // Links each added assignment to this contract.
                    item.Vertrag = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (VertragZuordnung item in e.OldItems)
                {
                    // Unlinks only assignments that still point here.
                    if (item.Vertrag == this)
                    {
                        item.Vertrag = null;
                    }
                }
            }
        }
        #endregion VertragZuordnungSet

        #region TerminSet
        /// <summary>
        /// Lazily built set of Termin rows that reference this contract.
        /// </summary>
        private FixupCollection<Termin> _terminSet;

        public bool TerminSetNotNull
        {
            get { return _terminSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'TerminSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetTerminSet()
        {
            _terminSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<Termin> TerminSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_terminSet == null)
                {
                    var list = new FixupCollection<Termin>();
                    // Without a unit of work the set starts empty and is cached until reset.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Termin>();
                        if (HasId())
                        {
                            var id = GetId();
                            // The rows are selected by the fixed id captured just above.
                            var listItems = repository.Where(item => item.VertragID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // Reference match for a contract that has no id yet.
                            var listItems = repository.Where(item => item.Vertrag == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Subscribed after the initial Load.
                    list.CollectionChanged += FixupTerminSet;
                    _terminSet = list;
                }
                return _terminSet;
            }
        }

        public void PreloadTerminSet(List<Termin> liste)
        {
            var list = new FixupCollection<Termin>();
            // Passes false as the second argument to Load, unlike the lazy getter.
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupTerminSet;
            _terminSet = list;
        }

        private void FixupTerminSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Termin item in e.NewItems)
                {
                    // Links each added appointment to this contract.
                    item.Vertrag = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Termin item in e.OldItems)
                {
                    // Unlinks only appointments that still point here.
                    if (item.Vertrag == this)
                    {
                        item.Vertrag = null;
                    }
                }
            }
        }
        #endregion TerminSet
        #endregion Navigation Properties

        #region Methods

        /// <summary>
        /// Gives the base class a new object of the concrete type Vertrag.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new Vertrag();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // After the base restore, the cached parents and child sets may not match the restored
            // keys, so all ten caches are dropped. With a unit of work the next access rebuilds
            // them from the repositories; without one, the parent getters return null and the sets
            // come back empty.
            _erinnerung = null;
            _kennzeichnung = null;
            _vertragstyp = null;
            _vertragsgeber = null;
            _vertragsnehmer = null;
            _buchungSet = null;
            _dokumentZuordnungSet = null;
            _vertragKeywords = null;
            _vertragZuordnungSet = null;
            _terminSet = null;
        }

        /// <summary>
        /// Hands the base class the row version as a number converted from the SSMA_TimeStamp
        /// bytes.
        /// </summary>
        protected override ulong GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        /// <summary>
        /// Goes through the property: a different version opens an edit and raises a notification,
        /// while an equal byte sequence is ignored.
        /// </summary>
        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            // Each current parent resets the set that lists its contracts. Reading the parents
            // through their getters may first query the repository for them.
            base.ResetDependendSets();
            if (Erinnerung != null) Erinnerung.ResetVertraege();
            if (Kennzeichnung != null) Kennzeichnung.ResetVertraege();
            if (Vertragstyp != null) Vertragstyp.ResetVertraege();
            if (Vertragsgeber != null) Vertragsgeber.ResetVertragsgeberSet();
            if (Vertragsnehmer != null) Vertragsnehmer.ResetVertragsnehmerSet();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than Vertrag throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            // Fields are copied directly, bypassing the setters: no edits, checks or notifications
            // on the destination. Cached parents and child sets are not copied, and the byte array
            // is shared by reference.
            var p = destination as Vertrag;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            p._vertragID = _vertragID;
            p._bezeichnung = _bezeichnung;
            p._vertragsabschluss = _vertragsabschluss;
            p._vertragsbeginn = _vertragsbeginn;
            p._vertragsende = _vertragsende;
            p._vertragstypID = _vertragstypID;
            p._vertragsnummer = _vertragsnummer;
            p._kundennummer = _kundennummer;
            p._automatischeVerlaengerung = _automatischeVerlaengerung;
            p._naechsteVerlaengerung = _naechsteVerlaengerung;
            p._verlaengerungIntervall = _verlaengerungIntervall;
            p._verlaengerungIntervallTyp = _verlaengerungIntervallTyp;
            p._erinnerungID = _erinnerungID;
            p._kennzeichnungID = _kennzeichnungID;
            p._notiz = _notiz;
            p._gekuendigtAm = _gekuendigtAm;
            p._kuendigungsfrist = _kuendigungsfrist;
            p._kuendigungsfristIntervall = _kuendigungsfristIntervall;
            p._kuendigungsfristTyp = _kuendigungsfristTyp;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
            p._vertragsgeberID = _vertragsgeberID;
            p._vertragsnehmerID = _vertragsnehmerID;
        }

        /// <summary>
        /// Column ordinals shared by all Vertrag instances, filled once from the first reader.
        /// </summary>
        public static int IdxVertragID { get; private set; }
        public static int IdxBezeichnung { get; private set; }
        public static int IdxVertragsabschluss { get; private set; }
        public static int IdxVertragsbeginn { get; private set; }
        public static int IdxVertragsende { get; private set; }
        public static int IdxVertragstypID { get; private set; }
        public static int IdxVertragsnummer { get; private set; }
        public static int IdxKundennummer { get; private set; }
        public static int IdxAutomatischeVerlaengerung { get; private set; }
        public static int IdxNaechsteVerlaengerung { get; private set; }
        public static int IdxVerlaengerungIntervall { get; private set; }
        public static int IdxVerlaengerungIntervallTyp { get; private set; }
        public static int IdxErinnerungID { get; private set; }
        public static int IdxKennzeichnungID { get; private set; }
        public static int IdxNotiz { get; private set; }
        public static int IdxGekuendigtAm { get; private set; }
        public static int IdxKuendigungsfrist { get; private set; }
        public static int IdxKuendigungsfristIntervall { get; private set; }
        public static int IdxKuendigungsfristTyp { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static int IdxVertragsgeberID { get; private set; }
        public static int IdxVertragsnehmerID { get; private set; }

        /// <summary>
        /// Maps column names to ordinals. Null means not read yet or reset by the cleanup callback.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Only the first reader fixes the ordinals, so later queries must return these columns
            // at the same positions.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registers a callback that sets the dictionary back to null, which makes the next
            // load read the ordinals again; the Idx properties are then overwritten.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            // reader.GetOrdinal throws when a listed column is missing from the result.
            IdxVertragID = reader.GetOrdinal(CFieldVertragID);
            CFieldIdxDict.Add(CFieldVertragID, IdxVertragID);
            IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
            CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
            IdxVertragsabschluss = reader.GetOrdinal(CFieldVertragsabschluss);
            CFieldIdxDict.Add(CFieldVertragsabschluss, IdxVertragsabschluss);
            IdxVertragsbeginn = reader.GetOrdinal(CFieldVertragsbeginn);
            CFieldIdxDict.Add(CFieldVertragsbeginn, IdxVertragsbeginn);
            IdxVertragsende = reader.GetOrdinal(CFieldVertragsende);
            CFieldIdxDict.Add(CFieldVertragsende, IdxVertragsende);
            IdxVertragstypID = reader.GetOrdinal(CFieldVertragstypID);
            CFieldIdxDict.Add(CFieldVertragstypID, IdxVertragstypID);
            IdxVertragsnummer = reader.GetOrdinal(CFieldVertragsnummer);
            CFieldIdxDict.Add(CFieldVertragsnummer, IdxVertragsnummer);
            IdxKundennummer = reader.GetOrdinal(CFieldKundennummer);
            CFieldIdxDict.Add(CFieldKundennummer, IdxKundennummer);
            IdxAutomatischeVerlaengerung = reader.GetOrdinal(CFieldAutomatischeVerlaengerung);
            CFieldIdxDict.Add(CFieldAutomatischeVerlaengerung, IdxAutomatischeVerlaengerung);
            IdxNaechsteVerlaengerung = reader.GetOrdinal(CFieldNaechsteVerlaengerung);
            CFieldIdxDict.Add(CFieldNaechsteVerlaengerung, IdxNaechsteVerlaengerung);
            IdxVerlaengerungIntervall = reader.GetOrdinal(CFieldVerlaengerungIntervall);
            CFieldIdxDict.Add(CFieldVerlaengerungIntervall, IdxVerlaengerungIntervall);
            IdxVerlaengerungIntervallTyp = reader.GetOrdinal(CFieldVerlaengerungIntervallTyp);
            CFieldIdxDict.Add(CFieldVerlaengerungIntervallTyp, IdxVerlaengerungIntervallTyp);
            IdxErinnerungID = reader.GetOrdinal(CFieldErinnerungID);
            CFieldIdxDict.Add(CFieldErinnerungID, IdxErinnerungID);
            IdxKennzeichnungID = reader.GetOrdinal(CFieldKennzeichnungID);
            CFieldIdxDict.Add(CFieldKennzeichnungID, IdxKennzeichnungID);
            IdxNotiz = reader.GetOrdinal(CFieldNotiz);
            CFieldIdxDict.Add(CFieldNotiz, IdxNotiz);
            IdxGekuendigtAm = reader.GetOrdinal(CFieldGekuendigtAm);
            CFieldIdxDict.Add(CFieldGekuendigtAm, IdxGekuendigtAm);
            IdxKuendigungsfrist = reader.GetOrdinal(CFieldKuendigungsfrist);
            CFieldIdxDict.Add(CFieldKuendigungsfrist, IdxKuendigungsfrist);
            IdxKuendigungsfristIntervall = reader.GetOrdinal(CFieldKuendigungsfristIntervall);
            CFieldIdxDict.Add(CFieldKuendigungsfristIntervall, IdxKuendigungsfristIntervall);
            IdxKuendigungsfristTyp = reader.GetOrdinal(CFieldKuendigungsfristTyp);
            CFieldIdxDict.Add(CFieldKuendigungsfristTyp, IdxKuendigungsfristTyp);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
            IdxVertragsgeberID = reader.GetOrdinal(CFieldVertragsgeberID);
            CFieldIdxDict.Add(CFieldVertragsgeberID, IdxVertragsgeberID);
            IdxVertragsnehmerID = reader.GetOrdinal(CFieldVertragsnehmerID);
            CFieldIdxDict.Add(CFieldVertragsnehmerID, IdxVertragsnehmerID);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The first load fills the static ordinals before any field is read.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // Writes each field by ref at its cached ordinal, bypassing the setters. Loading
            // therefore does no clamping, length checks, fixups or notifications, and it leaves
            // any cached parents untouched.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _vertragID, IdxVertragID);
            preader.SetValue(ref _bezeichnung, IdxBezeichnung);
            preader.SetValue(ref _vertragsabschluss, IdxVertragsabschluss);
            preader.SetValue(ref _vertragsbeginn, IdxVertragsbeginn);
            preader.SetValue(ref _vertragsende, IdxVertragsende);
            preader.SetValue(ref _vertragstypID, IdxVertragstypID);
            preader.SetValue(ref _vertragsnummer, IdxVertragsnummer);
            preader.SetValue(ref _kundennummer, IdxKundennummer);
            preader.SetValue(ref _automatischeVerlaengerung, IdxAutomatischeVerlaengerung);
            preader.SetValue(ref _naechsteVerlaengerung, IdxNaechsteVerlaengerung);
            preader.SetValue(ref _verlaengerungIntervall, IdxVerlaengerungIntervall);
            preader.SetValue(ref _verlaengerungIntervallTyp, IdxVerlaengerungIntervallTyp);
            preader.SetValue(ref _erinnerungID, IdxErinnerungID);
            preader.SetValue(ref _kennzeichnungID, IdxKennzeichnungID);
            preader.SetValue(ref _notiz, IdxNotiz);
            preader.SetValue(ref _gekuendigtAm, IdxGekuendigtAm);
            preader.SetValue(ref _kuendigungsfrist, IdxKuendigungsfrist);
            preader.SetValue(ref _kuendigungsfristIntervall, IdxKuendigungsfristIntervall);
            preader.SetValue(ref _kuendigungsfristTyp, IdxKuendigungsfristTyp);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
            preader.SetValue(ref _vertragsgeberID, IdxVertragsgeberID);
            preader.SetValue(ref _vertragsnehmerID, IdxVertragsnehmerID);
        }

        public override void AddToRepository()
        {
            // Does nothing without a unit of work or when no repository is returned.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<Vertrag>();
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
            // Each parent setter runs its fixup with _settingFK false. This removes the contract
            // from the parent's loaded set and clears the key: the nullable keys become null and
            // VertragstypID becomes 0.
            Erinnerung = null;
            Kennzeichnung = null;
            Vertragstyp = null;
            Vertragsgeber = null;
            Vertragsnehmer = null;
            // Only sets that are already built are emptied, so deleting does not query the
            // repository just to load them.
            if (BuchungSetNotNull)
            {
                // ToList takes a snapshot because the set is changed inside the loop.
                foreach (var item in BuchungSet.ToList())
                {
                    BuchungSet.Remove(item);
                }
            }
            if (DokumentZuordnungSetNotNull)
            {
                foreach (var item in DokumentZuordnungSet.ToList())
                {
                    DokumentZuordnungSet.Remove(item);
                }
            }
            if (VertragKeywordsNotNull)
            {
                foreach (var item in VertragKeywords.ToList())
                {
                    VertragKeywords.Remove(item);
                }
            }
            if (VertragZuordnungSetNotNull)
            {
                foreach (var item in VertragZuordnungSet.ToList())
                {
                    VertragZuordnungSet.Remove(item);
                }
            }
            if (TerminSetNotNull)
            {
                foreach (var item in TerminSet.ToList())
                {
                    TerminSet.Remove(item);
                }
            }
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            // A parent is listed when its key is set, not when the reference is loaded. Reading
            // the reference may query the repository; without a unit of work Entity can be null
            // while Id is set.
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                if (ErinnerungID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Erinnerung, IsSet = false, Name = "Erinnerung", Id = ErinnerungID, IdName = CFieldErinnerungID });
                }
                if (KennzeichnungID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Kennzeichnung, IsSet = false, Name = "Kennzeichnung", Id = KennzeichnungID, IdName = CFieldKennzeichnungID });
                }
                // The required type counts as present only above 0, matching the getter's rule.
                if (VertragstypID > 0)
                {
                    result.Add(new LinkedEntity { Entity = Vertragstyp, IsSet = false, Name = "Vertragstyp", Id = VertragstypID, IdName = CFieldVertragstypID });
                }
                if (VertragsgeberID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Vertragsgeber, IsSet = false, Name = "Vertragsgeber", Id = VertragsgeberID, IdName = CFieldVertragsgeberID });
                }
                if (VertragsnehmerID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Vertragsnehmer, IsSet = false, Name = "Vertragsnehmer", Id = VertragsnehmerID, IdName = CFieldVertragsnehmerID });
                }
            }
            if (type == LinkedEntityType.Children || type == LinkedEntityType.All)
            {
                // With skipNullSets true an unbuilt set is skipped. With false, reading the
                // property builds it, which may query the repository.
                if (_buchungSet != null || !skipNullSets)
                {
                    foreach (var item in BuchungSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "BuchungSet" });
                    }
                }
                if (_dokumentZuordnungSet != null || !skipNullSets)
                {
                    foreach (var item in DokumentZuordnungSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "DokumentZuordnungSet" });
                    }
                }
                if (_vertragKeywords != null || !skipNullSets)
                {
                    foreach (var item in VertragKeywords)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "VertragKeywords" });
                    }
                }
                if (_vertragZuordnungSet != null || !skipNullSets)
                {
                    foreach (var item in VertragZuordnungSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "VertragZuordnungSet" });
                    }
                }
                if (_terminSet != null || !skipNullSets)
                {
                    foreach (var item in TerminSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "TerminSet" });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads all Vertrag and Buchung rows once and links both sides of 'BuchungSet' without further queries.
        /// </summary>
        public static int PreloadBuchungSet(IUnitOfWork unitOfWork)
        {
            // The static method shares its name with the instance method that takes a
            // List<Buchung>; the lambda below calls the instance overload. EqualFunc and
            // GreaterFunc compare the master's id with the detail's nullable VertragID, and both
            // return false when that key is null.
            return new PreloadDataAndNavProps<Vertrag, Buchung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Vertrag",
                NameDetail = "Buchung",
                NameOfSet = "BuchungSet",
                DetailMasterKey = detail => detail.VertragID,
                EqualFunc = (master, detail) => master.GetId() == detail.VertragID,
                GreaterFunc = (master, detail) => master.GetId() > detail.VertragID,
                DetailMasterKeyNotNull = detail => detail.VertragID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVertrag = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadBuchungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Vertrag and DokumentZuordnung rows once and links both sides of 'DokumentZuordnungSet' without further queries.
        /// </summary>
        public static int PreloadDokumentZuordnungSet(IUnitOfWork unitOfWork)
        {
            // Same bulk link for DokumentZuordnung: details are matched by VertragID, and each
            // side is set through its Preload member rather than the tracked setters.
            return new PreloadDataAndNavProps<Vertrag, DokumentZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Vertrag",
                NameDetail = "DokumentZuordnung",
                NameOfSet = "DokumentZuordnungSet",
                DetailMasterKey = detail => detail.VertragID,
                EqualFunc = (master, detail) => master.GetId() == detail.VertragID,
                GreaterFunc = (master, detail) => master.GetId() > detail.VertragID,
                DetailMasterKeyNotNull = detail => detail.VertragID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVertrag = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadDokumentZuordnungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Vertrag and VertragKeyword rows once and links both sides of 'VertragKeywords' without further queries.
        /// </summary>
        public static int PreloadVertragKeywords(IUnitOfWork unitOfWork)
        {
            // Bulk link for keyword values: each VertragKeyword gets its Vertrag through
            // PreloadVertrag, and each contract gets its list through PreloadVertragKeywords.
            return new PreloadDataAndNavProps<Vertrag, VertragKeyword, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Vertrag",
                NameDetail = "VertragKeyword",
                NameOfSet = "VertragKeywords",
                DetailMasterKey = detail => detail.VertragID,
                EqualFunc = (master, detail) => master.GetId() == detail.VertragID,
                GreaterFunc = (master, detail) => master.GetId() > detail.VertragID,
                DetailMasterKeyNotNull = detail => detail.VertragID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVertrag = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadVertragKeywords(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Vertrag and VertragZuordnung rows once and links both sides of 'VertragZuordnungSet' without further queries.
        /// </summary>
        public static int PreloadVertragZuordnungSet(IUnitOfWork unitOfWork)
        {
            // Bulk link for VertragZuordnung rows, with the same key functions and Preload setters
            // as the other sets.
            return new PreloadDataAndNavProps<Vertrag, VertragZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Vertrag",
                NameDetail = "VertragZuordnung",
                NameOfSet = "VertragZuordnungSet",
                DetailMasterKey = detail => detail.VertragID,
                EqualFunc = (master, detail) => master.GetId() == detail.VertragID,
                GreaterFunc = (master, detail) => master.GetId() > detail.VertragID,
                DetailMasterKeyNotNull = detail => detail.VertragID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVertrag = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadVertragZuordnungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Vertrag and Termin rows once and links both sides of 'TerminSet' without further queries.
        /// </summary>
        public static int PreloadTerminSet(IUnitOfWork unitOfWork)
        {
            // Bulk link for Termin rows, with the same key functions and Preload setters as the
            // other sets.
            return new PreloadDataAndNavProps<Vertrag, Termin, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Vertrag",
                NameDetail = "Termin",
                NameOfSet = "TerminSet",
                DetailMasterKey = detail => detail.VertragID,
                EqualFunc = (master, detail) => master.GetId() == detail.VertragID,
                GreaterFunc = (master, detail) => master.GetId() > detail.VertragID,
                DetailMasterKeyNotNull = detail => detail.VertragID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVertrag = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadTerminSet(details),
            }.PreloadNavigationProperties();
        }

        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            // Runs the five bulk loads in a fixed order and discards their return values. Each
            // call sets up its own PreloadDataAndNavProps instance.
            PreloadBuchungSet(unitOfWork);
            PreloadDokumentZuordnungSet(unitOfWork);
            PreloadVertragKeywords(unitOfWork);
            PreloadVertragZuordnungSet(unitOfWork);
            PreloadTerminSet(unitOfWork);
        }

        #endregion Methods
    }
    #endregion
}
