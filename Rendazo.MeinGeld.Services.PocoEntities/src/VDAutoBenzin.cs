/*
 * Holds one row of the VDAutoBenzin table as a change-tracked object. Every scalar property setter
 * skips values equal to the stored one, calls BeginEdit before writing the field and
 * OnPropertyChanged after it. The reader load, CopyTo and the Preload properties write the backing
 * fields directly and bypass all of that. Column ordinals are resolved once, from the first
 * reader, and kept in static members shared by all instances. Three parent links, Buchung,
 * Erinnerung and Kennzeichnung, each pair a nullable foreign-key id with a cached parent object,
 * and setting either side keeps the other side and the parent's child set in step.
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
    /// POCO-Klasse der Tabelle VDAutoBenzin.
    /// </summary>
    public partial class VDAutoBenzin : VDAutoBenzinBase, IVDAutoBenzinPlain
    {
        #region Fields

        /// <summary>
        /// A value of zero or less on a new entity means no id has been assigned yet; the
        /// VDAutoBenzinID getter then fills it in lazily.
        /// </summary>
        private int _vDAutoBenzinID;
        private DateTime? _kaufdatum;
        private decimal? _kilometerGesamt;
        private decimal? _tageskilometer;
        private decimal? _liter;
        private decimal? _preis;
        private int? _autoTypID;
        private decimal? _literPro100;
        private decimal? _gesamteur;
        /// <summary>
        /// This limit is used by the Notiz setter, through CheckStringLength, and by SetNotizSafe;
        /// the Tankstelle, Kategorie and Bezeichnung limits below are used the same way for their
        /// columns.
        /// </summary>
        public const int CNotizMaxLength = 4000;
        private string _notiz;
        private decimal? _preisKm;
        private bool? _vollgetankt;
        private int? _buchungID;
        private int? _tankstelleID;
        public const int CTankstelleMaxLength = 255;
        private string _tankstelle;
        private int? _kraftstoffArt;
        private int? _kennzeichnungID;
        private int? _erinnerungID;
        private bool? _uploaded;
        /// <summary>
        /// Row-version bytes. The setter compares them by content, and GetRowVersion and
        /// SetRowVersion convert them to and from a ulong.
        /// </summary>
        private byte[] _sSMA_TimeStamp;
        private int? _dokumentID;
        public const int CKategorieMaxLength = 255;
        private string _kategorie;
        public const int CBezeichnungMaxLength = 255;
        private string _bezeichnung;
        private int? _adresseID;

        /// <summary>
        /// Each name serves three roles: the column name passed to GetOrdinal, the key in
        /// CFieldIdxDict, and the property name handed to BeginEdit and OnPropertyChanged. Changing
        /// one string therefore changes all three.
        /// </summary>
        public const string CFieldVDAutoBenzinID = "VDAutoBenzinID";
        public const string CFieldKaufdatum = "Kaufdatum";
        public const string CFieldKilometerGesamt = "KilometerGesamt";
        public const string CFieldTageskilometer = "Tageskilometer";
        public const string CFieldLiter = "Liter";
        public const string CFieldPreis = "Preis";
        public const string CFieldAutoTypID = "AutoTypID";
        /// <summary>
        /// The lowercase spelling is the name that both the loader and change notification use;
        /// altering its case changes the column name GetOrdinal looks up.
        /// </summary>
        public const string CFieldliterPro100 = "literPro100";
        public const string CFieldgesamteur = "gesamteur";
        public const string CFieldNotiz = "Notiz";
        public const string CFieldPreisKm = "PreisKm";
        public const string CFieldVollgetankt = "Vollgetankt";
        public const string CFieldBuchungID = "BuchungID";
        public const string CFieldTankstelleID = "TankstelleID";
        public const string CFieldTankstelle = "Tankstelle";
        public const string CFieldKraftstoffArt = "KraftstoffArt";
        public const string CFieldKennzeichnungID = "KennzeichnungID";
        public const string CFieldErinnerungID = "ErinnerungID";
        public const string CFieldUploaded = "Uploaded";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        public const string CFieldDokumentID = "DokumentID";
        public const string CFieldKategorie = "Kategorie";
        public const string CFieldBezeichnung = "Bezeichnung";
        public const string CFieldAdresseID = "AdresseID";
        #endregion Fields

        #region PocoBase-Implementierung

        /// <summary>
        /// Reads the field, not the property, so calling HasId on a new entity never triggers id
        /// assignment. A loaded entity counts as having an id even if the field is zero; a new one
        /// counts only once a positive id is present.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _vDAutoBenzinID > 0;
        }

        /// <summary>
        /// Goes through the property, so on a new entity without a positive id this call itself
        /// fetches an id via GetNextId and stores it.
        /// </summary>
        public override int GetId()
        {
            return VDAutoBenzinID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        /// <summary>
        /// XmlIgnore keeps the property out of XmlSerializer output, while DataMember includes it
        /// in data-contract serialization; the other scalar properties carry the same pair.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int VDAutoBenzinID
        {
            get
            {
                // Only a new entity with no positive id asks GetNextId. The result is kept in the
                // field, so later reads return the same id instead of asking again.
                if (_vDAutoBenzinID <= 0 && IsNew)
                {
                    _vDAutoBenzinID = GetNextId(_vDAutoBenzinID);
                }
                return _vDAutoBenzinID;
            }
            set
            {
                // The inequality check keeps a write of the same id from starting an edit or
                // raising a change notification; every setter below follows this pattern.
                if (_vDAutoBenzinID != value)
                {
                    // BeginEdit runs before the field changes, so whatever it records still sees
                    // the old value.
                    BeginEdit<VDAutoBenzin>(CFieldVDAutoBenzinID);
                    _vDAutoBenzinID = value;
                    OnPropertyChanged(null, CFieldVDAutoBenzinID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? Kaufdatum
        {
            get { return _kaufdatum; }
            set
            {
                if (_kaufdatum != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldKaufdatum);
                    // Out-of-range dates are clamped rather than rejected: a date before
                    // MinPocoDate is stored as MinPocoDate and one after MaxPocoDate as
                    // MaxPocoDate, while null passes through unchanged.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _kaufdatum = value;
                    OnPropertyChanged(null, CFieldKaufdatum);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? KilometerGesamt
        {
            get { return _kilometerGesamt; }
            set
            {
                // This is a lifted comparison on decimal?: null equals null, and null against any
                // number counts as a change. Setting null over 12.5 therefore starts an edit.
                if (_kilometerGesamt != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldKilometerGesamt);
                    _kilometerGesamt = value;
                    OnPropertyChanged(null, CFieldKilometerGesamt);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Tageskilometer
        {
            get { return _tageskilometer; }
            set
            {
                if (_tageskilometer != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldTageskilometer);
                    _tageskilometer = value;
                    OnPropertyChanged(null, CFieldTageskilometer);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Liter
        {
            get { return _liter; }
            set
            {
                if (_liter != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldLiter);
                    _liter = value;
                    OnPropertyChanged(null, CFieldLiter);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Preis
        {
            get { return _preis; }
            set
            {
                if (_preis != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldPreis);
                    _preis = value;
                    OnPropertyChanged(null, CFieldPreis);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? AutoTypID
        {
            get { return _autoTypID; }
            set
            {
                if (_autoTypID != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldAutoTypID);
                    _autoTypID = value;
                    OnPropertyChanged(null, CFieldAutoTypID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? literPro100
        {
            get { return _literPro100; }
            set
            {
                if (_literPro100 != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldliterPro100);
                    _literPro100 = value;
                    OnPropertyChanged(null, CFieldliterPro100);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? gesamteur
        {
            get { return _gesamteur; }
            set
            {
                if (_gesamteur != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldgesamteur);
                    _gesamteur = value;
                    OnPropertyChanged(null, CFieldgesamteur);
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
                    BeginEdit<VDAutoBenzin>(CFieldNotiz);
                    // value is passed by ref, so whatever CheckStringLength leaves in it is what
                    // gets stored and notified.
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
            // By default the shortened text is kept instead of throwing.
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
            // t is the text CutStringToLength returns for the 4000-character limit, and cut
            // reports whether the text had to be shortened; for a 4100-character note cut is true.
            var t = Utils.CutStringToLength(newContent, CNotizMaxLength, out cut);
            // The throw happens before the assignment, so with exceptOnCut a too-long text leaves
            // the stored Notiz unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldNotiz,
                    MaxLength = CNotizMaxLength
                };
            }
            // Assigns through the property, so the equality check, edit tracking, length check and
            // change notification still apply.
            Notiz = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual decimal? PreisKm
        {
            get { return _preisKm; }
            set
            {
                if (_preisKm != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldPreisKm);
                    _preisKm = value;
                    OnPropertyChanged(null, CFieldPreisKm);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual bool? Vollgetankt
        {
            get { return _vollgetankt; }
            set
            {
                if (_vollgetankt != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldVollgetankt);
                    _vollgetankt = value;
                    OnPropertyChanged(null, CFieldVollgetankt);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? BuchungID
        {
            get { return _buchungID; }
            set
            {
                // _settingFK stays raised for the whole setter and is lowered in finally. This
                // stops FixupBuchung, reached through the Buchung = null below, from writing
                // BuchungID back to null while the new id is being set.
                try
                {
                    _settingFK = true;
                    if (_buchungID != value)
                    {
                        BeginEdit<VDAutoBenzin>(CFieldBuchungID);
                        // Reading Buchung here may load the parent for the old id from the
                        // repository when a unit of work is attached. A parent whose id differs
                        // from the new value is unlinked. Under lifted comparison a null value
                        // always differs, so changing BuchungID from 5 to null drops a loaded
                        // parent with id 5.
                        if (Buchung != null && Buchung.GetId() != value)
                        {
                            // Goes through the Buchung setter, whose fixup removes this entry from
                            // the old parent's VDAutoBenzinSet.
                            Buchung = null;
                        }
                        _buchungID = value;
                        OnPropertyChanged(null, CFieldBuchungID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? TankstelleID
        {
            get { return _tankstelleID; }
            set
            {
                if (_tankstelleID != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldTankstelleID);
                    _tankstelleID = value;
                    OnPropertyChanged(null, CFieldTankstelleID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Tankstelle
        {
            get { return _tankstelle; }
            set
            {
                if (_tankstelle != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldTankstelle);
                    // Uses the same by-ref length check as Notiz, against the 255-character limit.
                    CheckStringLength(CTankstelleMaxLength, ref value, CFieldTankstelle);
                    _tankstelle = value;
                    OnPropertyChanged(null, CFieldTankstelle);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Tankstelle'
        /// </summary>
        public int TankstelleMaxLength
        {
            get { return CTankstelleMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Tankstelle' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetTankstelleSafe(string newContent)
        {
            return SetTankstelleSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Tankstelle' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetTankstelleSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Follows the same cut-then-maybe-throw sequence as SetNotizSafe, with a 255-character
            // limit; a 300-character name yields cut true.
            var t = Utils.CutStringToLength(newContent, CTankstelleMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldTankstelle,
                    MaxLength = CTankstelleMaxLength
                };
            }
            Tankstelle = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual int? KraftstoffArt
        {
            get { return _kraftstoffArt; }
            set
            {
                if (_kraftstoffArt != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldKraftstoffArt);
                    _kraftstoffArt = value;
                    OnPropertyChanged(null, CFieldKraftstoffArt);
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
                    _settingFK = true;
                    // Uses the same guard as BuchungID: FixupKennzeichnung, reached when the
                    // loaded parent no longer matches, must not null out the id being written.
                    if (_kennzeichnungID != value)
                    {
                        BeginEdit<VDAutoBenzin>(CFieldKennzeichnungID);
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
                    // Uses the same guard as BuchungID, so FixupErinnerung leaves the incoming
                    // ErinnerungID alone when the old parent is unlinked.
                    _settingFK = true;
                    if (_erinnerungID != value)
                    {
                        BeginEdit<VDAutoBenzin>(CFieldErinnerungID);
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

        [XmlIgnore, DataMember]
        public virtual bool? Uploaded
        {
            get { return _uploaded; }
            set
            {
                if (_uploaded != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldUploaded);
                    _uploaded = value;
                    OnPropertyChanged(null, CFieldUploaded);
                }
            }
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Arrays are compared by content, because != on byte[] compares references. Two
                // separate arrays holding the same bytes count as equal and start no edit, and
                // null equals null.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<VDAutoBenzin>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? DokumentID
        {
            get { return _dokumentID; }
            set
            {
                if (_dokumentID != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldDokumentID);
                    _dokumentID = value;
                    OnPropertyChanged(null, CFieldDokumentID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Kategorie
        {
            get { return _kategorie; }
            set
            {
                if (_kategorie != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldKategorie);
                    // Uses the same by-ref length check, against CKategorieMaxLength.
                    CheckStringLength(CKategorieMaxLength, ref value, CFieldKategorie);
                    _kategorie = value;
                    OnPropertyChanged(null, CFieldKategorie);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Kategorie'
        /// </summary>
        public int KategorieMaxLength
        {
            get { return CKategorieMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kategorie' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKategorieSafe(string newContent)
        {
            return SetKategorieSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kategorie' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKategorieSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Follows the same sequence as SetNotizSafe, with the 255-character limit for
            // Kategorie.
            var t = Utils.CutStringToLength(newContent, CKategorieMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldKategorie,
                    MaxLength = CKategorieMaxLength
                };
            }
            Kategorie = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string Bezeichnung
        {
            get { return _bezeichnung; }
            set
            {
                if (_bezeichnung != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldBezeichnung);
                    // Uses the same by-ref length check, against CBezeichnungMaxLength.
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
            // Follows the same sequence as SetNotizSafe, with the 255-character limit for
            // Bezeichnung.
            var t = Utils.CutStringToLength(newContent, CBezeichnungMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBezeichnung,
                    MaxLength = CBezeichnungMaxLength
                };
            }
            Bezeichnung = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual int? AdresseID
        {
            get { return _adresseID; }
            set
            {
                if (_adresseID != value)
                {
                    BeginEdit<VDAutoBenzin>(CFieldAdresseID);
                    _adresseID = value;
                    OnPropertyChanged(null, CFieldAdresseID);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        /// <summary>
        /// This flag is shared by the three foreign-key setters. While one of them runs, the
        /// matching Fixup method skips its branch that would set the id to null.
        /// </summary>
        private bool _settingFK;

        #region Buchung
        /// <summary>
        /// While this is true, the Buchung getter returns the cached field without consulting the
        /// repository; only the Buchung setter raises it.
        /// </summary>
        private bool lockBuchung;
        /// <summary>
        /// The cached parent may lag behind BuchungID; when a unit of work is present, the getter
        /// reconciles the two on each read.
        /// </summary>
        private Buchung _buchung;

        public virtual Buchung Buchung
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupBuchung sees the new value.
                if (!lockBuchung && UnitOfWork != null)
                {
                    // No id means no parent, so the cache is cleared even if something was
                    // preloaded into it.
                    if (!BuchungID.HasValue)
                    {
                        _buchung = null;
                    }
                    else if (_buchung == null || _buchung.GetId() != BuchungID.Value)
                    {
                        // When the cache is empty or points at another id, the parent is fetched
                        // by the current id. For example, BuchungID 7 with a cached parent of id 3
                        // replaces the cache with the repository's result for 7, whatever GetById
                        // returns.
                        _buchung = GetRepository<Buchung>().GetById(BuchungID.Value);
                    }
                }
                // Without a unit of work the cache is returned untouched, so only the Preload
                // property or the setter can fill it.
                return _buchung;
            }
            set
            {
                // The getter may load the current parent first, so the comparison and FixupBuchung
                // see the actual previous parent rather than an empty cache.
                var currentValue = Buchung;
                // This is a reference comparison; assigning the same object again does nothing.
                if (currentValue != value)
                {
                    try
                    {
                        // The lock must be set before the field is written. During FixupBuchung,
                        // BuchungID still holds the old id, and an unlocked getter would see the
                        // mismatch and reload the old parent, undoing the assignment.
                        lockBuchung = true;
                        // An empty field name is passed for the navigation change; the id change
                        // that follows is tracked under CFieldBuchungID by its own setter.
                        BeginEdit<VDAutoBenzin>(string.Empty);
                        _buchung = value;
                        FixupBuchung(currentValue);
                        OnPropertyChanged(null, "Buchung");
                    }
                    finally
                    {
                        lockBuchung = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public Buchung PreloadBuchung
        {
            // A value put here survives a later Buchung read with a unit of work only if its
            // GetId() equals BuchungID; otherwise the getter replaces it by fetching BuchungID.
            get { return _buchung; }
            set { _buchung = value; }
        }

        private void FixupBuchung(Buchung previousValue)
        {
            // The previous parent's set is touched only when VDAutoBenzinSetNotNull reports it
            // present.
            if (previousValue != null && previousValue.VDAutoBenzinSetNotNull)
            {
                previousValue.VDAutoBenzinSet.Remove(this);
            }
            if (Buchung != null)
            {
                // The Contains check keeps this entry from being added twice.
                if (!Buchung.VDAutoBenzinSet.Contains(this))
                {
                    Buchung.VDAutoBenzinSet.Add(this);
                }
                // Syncs the id through the BuchungID setter. For example, assigning a parent with
                // id 12 to an entry with BuchungID 4 sets BuchungID to 12. Inside that setter the
                // locked getter returns the new parent, whose id matches 12, so the entry is not
                // unlinked again.
                if (BuchungID != Buchung.GetId())
                {
                    BuchungID = Buchung.GetId();
                }
            }
            else if (!_settingFK)
            {
                // This runs when Buchung was set to null directly. It is skipped when the
                // BuchungID setter caused the unlink, since that setter writes the new id itself.
                BuchungID = null;
            }
        }
        #endregion Buchung

        #region Erinnerung
        /// <summary>
        /// Plays the same role for Erinnerung as lockBuchung does for Buchung: while raised, the
        /// getter hands back the field without a repository lookup.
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
                    if (!ErinnerungID.HasValue)
                    {
                        _erinnerung = null;
                    }
                    else if (_erinnerung == null || _erinnerung.GetId() != ErinnerungID.Value)
                    {
                        // Fetches by the current ErinnerungID when the cache is empty or holds a
                        // parent with another id.
                        _erinnerung = GetRepository<Erinnerung>().GetById(ErinnerungID.Value);
                    }
                }
                return _erinnerung;
            }
            set
            {
                // The current parent is read, and possibly loaded, before comparing, so
                // FixupErinnerung receives the real previous parent.
                var currentValue = Erinnerung;
                if (currentValue != value)
                {
                    try
                    {
                        // Without this lock, FixupErinnerung would read the getter while
                        // ErinnerungID still holds the old id and reload the old parent.
                        lockErinnerung = true;
                        BeginEdit<VDAutoBenzin>(string.Empty);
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
            // A preloaded value is kept by the getter only while its id matches ErinnerungID.
            get { return _erinnerung; }
            set { _erinnerung = value; }
        }

        private void FixupErinnerung(Erinnerung previousValue)
        {
            // Erinnerung's child collection is VDAutoBenzins, not VDAutoBenzinSet as on the other
            // two parents; it is touched only when VDAutoBenzinsNotNull reports it present.
            if (previousValue != null && previousValue.VDAutoBenzinsNotNull)
            {
                previousValue.VDAutoBenzins.Remove(this);
            }
            if (Erinnerung != null)
            {
                if (!Erinnerung.VDAutoBenzins.Contains(this))
                {
                    Erinnerung.VDAutoBenzins.Add(this);
                }
                if (ErinnerungID != Erinnerung.GetId())
                {
                    // The ErinnerungID setter finds the locked getter already returning the new
                    // parent with the matching id, so it only stores the id.
                    ErinnerungID = Erinnerung.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Clears the id only for a direct null assignment, not when the ErinnerungID
                // setter triggered the unlink.
                ErinnerungID = null;
            }
        }
        #endregion Erinnerung

        #region Kennzeichnung
        /// <summary>
        /// Plays the same role for Kennzeichnung as lockBuchung does for Buchung.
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
                    if (!KennzeichnungID.HasValue)
                    {
                        _kennzeichnung = null;
                    }
                    else if (_kennzeichnung == null || _kennzeichnung.GetId() != KennzeichnungID.Value)
                    {
                        // Fetches by the current KennzeichnungID when the cache is empty or
                        // mismatched.
                        _kennzeichnung = GetRepository<Kennzeichnung>().GetById(KennzeichnungID.Value);
                    }
                }
                return _kennzeichnung;
            }
            set
            {
                var currentValue = Kennzeichnung;
                if (currentValue != value)
                {
                    try
                    {
                        // The lock keeps FixupKennzeichnung from reloading the old parent through
                        // the getter while KennzeichnungID is still the old id.
                        lockKennzeichnung = true;
                        BeginEdit<VDAutoBenzin>(string.Empty);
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
            // A preloaded value is kept by the getter only while its id matches KennzeichnungID.
            get { return _kennzeichnung; }
            set { _kennzeichnung = value; }
        }

        private void FixupKennzeichnung(Kennzeichnung previousValue)
        {
            // The previous parent's VDAutoBenzinSet is changed only when VDAutoBenzinSetNotNull
            // reports it present.
            if (previousValue != null && previousValue.VDAutoBenzinSetNotNull)
            {
                previousValue.VDAutoBenzinSet.Remove(this);
            }
            if (Kennzeichnung != null)
            {
                if (!Kennzeichnung.VDAutoBenzinSet.Contains(this))
                {
                    Kennzeichnung.VDAutoBenzinSet.Add(this);
                }
                if (KennzeichnungID != Kennzeichnung.GetId())
                {
                    // Syncs KennzeichnungID to the new parent's id through the setter, which finds
                    // the ids equal and leaves the parent linked.
                    KennzeichnungID = Kennzeichnung.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Clears the id only for a direct null assignment, not when the KennzeichnungID
                // setter triggered the unlink.
                KennzeichnungID = null;
            }
        }
        #endregion Kennzeichnung
        #endregion Navigation Properties

        #region Methods

        /// <summary>
        /// Supplies the base class with a new, empty instance of this exact type.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new VDAutoBenzin();
        }

        /// <summary>
        /// After the base restore the cached parents are dropped. With a unit of work, the next
        /// read of each navigation property then fetches the parent for the restored id.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            _buchung = null;
            _erinnerung = null;
            _kennzeichnung = null;
        }

        protected override ulong GetRowVersion()
        {
            // The SSMA_TimeStamp bytes are turned into a ulong by ConvertByteArrayToUInt64; what a
            // null array yields is up to that method.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Writes through the property, so the content comparison starts no edit when the
            // converted bytes match the current ones.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // Each check reads the navigation getter, which may load the parent from the
            // repository before its child set is reset.
            if (Buchung != null) Buchung.ResetVDAutoBenzinSet();
            if (Erinnerung != null) Erinnerung.ResetVDAutoBenzins();
            if (Kennzeichnung != null) Kennzeichnung.ResetVDAutoBenzinSet();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than VDAutoBenzin throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            var p = destination as VDAutoBenzin;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            // Fields are written directly, bypassing the setters: the destination gets no edit
            // tracking, date clamping, length check or notification. SSMA_TimeStamp shares the
            // same array instance, and the cached parents and flags are not copied.
            p._vDAutoBenzinID = _vDAutoBenzinID;
            p._kaufdatum = _kaufdatum;
            p._kilometerGesamt = _kilometerGesamt;
            p._tageskilometer = _tageskilometer;
            p._liter = _liter;
            p._preis = _preis;
            p._autoTypID = _autoTypID;
            p._literPro100 = _literPro100;
            p._gesamteur = _gesamteur;
            p._notiz = _notiz;
            p._preisKm = _preisKm;
            p._vollgetankt = _vollgetankt;
            p._buchungID = _buchungID;
            p._tankstelleID = _tankstelleID;
            p._tankstelle = _tankstelle;
            p._kraftstoffArt = _kraftstoffArt;
            p._kennzeichnungID = _kennzeichnungID;
            p._erinnerungID = _erinnerungID;
            p._uploaded = _uploaded;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
            p._dokumentID = _dokumentID;
            p._kategorie = _kategorie;
            p._bezeichnung = _bezeichnung;
            p._adresseID = _adresseID;
        }

        /// <summary>
        /// These are static, so one set of ordinals is shared by every instance; each holds zero
        /// until InitFieldIdxDict runs.
        /// </summary>
        public static int IdxVDAutoBenzinID { get; private set; }
        public static int IdxKaufdatum { get; private set; }
        public static int IdxKilometerGesamt { get; private set; }
        public static int IdxTageskilometer { get; private set; }
        public static int IdxLiter { get; private set; }
        public static int IdxPreis { get; private set; }
        public static int IdxAutoTypID { get; private set; }
        public static int IdxliterPro100 { get; private set; }
        public static int Idxgesamteur { get; private set; }
        public static int IdxNotiz { get; private set; }
        public static int IdxPreisKm { get; private set; }
        public static int IdxVollgetankt { get; private set; }
        public static int IdxBuchungID { get; private set; }
        public static int IdxTankstelleID { get; private set; }
        public static int IdxTankstelle { get; private set; }
        public static int IdxKraftstoffArt { get; private set; }
        public static int IdxKennzeichnungID { get; private set; }
        public static int IdxErinnerungID { get; private set; }
        public static int IdxUploaded { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static int IdxDokumentID { get; private set; }
        public static int IdxKategorie { get; private set; }
        public static int IdxBezeichnung { get; private set; }
        public static int IdxAdresseID { get; private set; }

        /// <summary>
        /// Stays null until the first load; a non-null map is what marks the ordinals as
        /// initialized.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Only the first reader's column layout is mapped. Later readers must return the
            // columns at the same positions, since their ordinals are never re-read.
            if (CFieldIdxDict != null)
            {
                return;
            }
            // A null reader throws only on the first call; once the map exists, the early return
            // above comes first.
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registers an action that nulls the map again, so after the cleanup list runs, the
            // next load rebuilds the ordinals from a fresh reader.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            // GetOrdinal resolves each column by name; a column missing from the reader's result
            // makes it throw IndexOutOfRangeException.
            IdxVDAutoBenzinID = reader.GetOrdinal(CFieldVDAutoBenzinID);
            CFieldIdxDict.Add(CFieldVDAutoBenzinID, IdxVDAutoBenzinID);
            IdxKaufdatum = reader.GetOrdinal(CFieldKaufdatum);
            CFieldIdxDict.Add(CFieldKaufdatum, IdxKaufdatum);
            IdxKilometerGesamt = reader.GetOrdinal(CFieldKilometerGesamt);
            CFieldIdxDict.Add(CFieldKilometerGesamt, IdxKilometerGesamt);
            IdxTageskilometer = reader.GetOrdinal(CFieldTageskilometer);
            CFieldIdxDict.Add(CFieldTageskilometer, IdxTageskilometer);
            IdxLiter = reader.GetOrdinal(CFieldLiter);
            CFieldIdxDict.Add(CFieldLiter, IdxLiter);
            IdxPreis = reader.GetOrdinal(CFieldPreis);
            CFieldIdxDict.Add(CFieldPreis, IdxPreis);
            IdxAutoTypID = reader.GetOrdinal(CFieldAutoTypID);
            CFieldIdxDict.Add(CFieldAutoTypID, IdxAutoTypID);
            IdxliterPro100 = reader.GetOrdinal(CFieldliterPro100);
            CFieldIdxDict.Add(CFieldliterPro100, IdxliterPro100);
            Idxgesamteur = reader.GetOrdinal(CFieldgesamteur);
            CFieldIdxDict.Add(CFieldgesamteur, Idxgesamteur);
            IdxNotiz = reader.GetOrdinal(CFieldNotiz);
            CFieldIdxDict.Add(CFieldNotiz, IdxNotiz);
            IdxPreisKm = reader.GetOrdinal(CFieldPreisKm);
            CFieldIdxDict.Add(CFieldPreisKm, IdxPreisKm);
            IdxVollgetankt = reader.GetOrdinal(CFieldVollgetankt);
            CFieldIdxDict.Add(CFieldVollgetankt, IdxVollgetankt);
            IdxBuchungID = reader.GetOrdinal(CFieldBuchungID);
            CFieldIdxDict.Add(CFieldBuchungID, IdxBuchungID);
            IdxTankstelleID = reader.GetOrdinal(CFieldTankstelleID);
            CFieldIdxDict.Add(CFieldTankstelleID, IdxTankstelleID);
            IdxTankstelle = reader.GetOrdinal(CFieldTankstelle);
            CFieldIdxDict.Add(CFieldTankstelle, IdxTankstelle);
            IdxKraftstoffArt = reader.GetOrdinal(CFieldKraftstoffArt);
            CFieldIdxDict.Add(CFieldKraftstoffArt, IdxKraftstoffArt);
            IdxKennzeichnungID = reader.GetOrdinal(CFieldKennzeichnungID);
            CFieldIdxDict.Add(CFieldKennzeichnungID, IdxKennzeichnungID);
            IdxErinnerungID = reader.GetOrdinal(CFieldErinnerungID);
            CFieldIdxDict.Add(CFieldErinnerungID, IdxErinnerungID);
            IdxUploaded = reader.GetOrdinal(CFieldUploaded);
            CFieldIdxDict.Add(CFieldUploaded, IdxUploaded);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
            IdxDokumentID = reader.GetOrdinal(CFieldDokumentID);
            CFieldIdxDict.Add(CFieldDokumentID, IdxDokumentID);
            IdxKategorie = reader.GetOrdinal(CFieldKategorie);
            CFieldIdxDict.Add(CFieldKategorie, IdxKategorie);
            IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
            CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
            IdxAdresseID = reader.GetOrdinal(CFieldAdresseID);
            CFieldIdxDict.Add(CFieldAdresseID, IdxAdresseID);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The map is built on the first load, and the reader being loaded supplies the
            // ordinals.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // Values go straight into the backing fields through PocoDataReader. Loading therefore
            // raises no edits or notifications, does not clamp dates or check lengths, and leaves
            // the navigation caches as they are.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _vDAutoBenzinID, IdxVDAutoBenzinID);
            preader.SetValue(ref _kaufdatum, IdxKaufdatum);
            preader.SetValue(ref _kilometerGesamt, IdxKilometerGesamt);
            preader.SetValue(ref _tageskilometer, IdxTageskilometer);
            preader.SetValue(ref _liter, IdxLiter);
            preader.SetValue(ref _preis, IdxPreis);
            preader.SetValue(ref _autoTypID, IdxAutoTypID);
            preader.SetValue(ref _literPro100, IdxliterPro100);
            preader.SetValue(ref _gesamteur, Idxgesamteur);
            preader.SetValue(ref _notiz, IdxNotiz);
            preader.SetValue(ref _preisKm, IdxPreisKm);
            preader.SetValue(ref _vollgetankt, IdxVollgetankt);
            preader.SetValue(ref _buchungID, IdxBuchungID);
            preader.SetValue(ref _tankstelleID, IdxTankstelleID);
            preader.SetValue(ref _tankstelle, IdxTankstelle);
            preader.SetValue(ref _kraftstoffArt, IdxKraftstoffArt);
            preader.SetValue(ref _kennzeichnungID, IdxKennzeichnungID);
            preader.SetValue(ref _erinnerungID, IdxErinnerungID);
            preader.SetValue(ref _uploaded, IdxUploaded);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
            preader.SetValue(ref _dokumentID, IdxDokumentID);
            preader.SetValue(ref _kategorie, IdxKategorie);
            preader.SetValue(ref _bezeichnung, IdxBezeichnung);
            preader.SetValue(ref _adresseID, IdxAdresseID);
        }

        public override void AddToRepository()
        {
            // Without a unit of work, or when it supplies no repository, the call does nothing.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<VDAutoBenzin>();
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
            // Each null assignment goes through the navigation setter. If a parent was cached or
            // could be fetched, its fixup removes this entry from that parent's set and, since
            // _settingFK is false here, sets the matching id to null.
            Buchung = null;
            Erinnerung = null;
            Kennzeichnung = null;
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            // Only parents are reported; any other LinkedEntityType yields an empty list.
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                // Presence is decided by the id, not the object. With BuchungID 9 and no unit of
                // work or cache, the entry is still added with Entity null and Id 9; with a unit
                // of work, reading Buchung here may load the parent.
                if (BuchungID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Buchung, IsSet = false, Name = "Buchung", Id = BuchungID, IdName = CFieldBuchungID });
                }
                if (ErinnerungID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Erinnerung, IsSet = false, Name = "Erinnerung", Id = ErinnerungID, IdName = CFieldErinnerungID });
                }
                if (KennzeichnungID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Kennzeichnung, IsSet = false, Name = "Kennzeichnung", Id = KennzeichnungID, IdName = CFieldKennzeichnungID });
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
