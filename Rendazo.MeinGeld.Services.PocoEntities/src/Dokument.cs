/*
 * Maps one row of the Dokument table to an object whose setters guard against unchanged values,
 * check text lengths, clamp dates and raise change notifications. Three parent references
 * (DokumentArt, Erinnerung, Kennzeichnung) are cached beside their ID columns, and the Fixup
 * methods, together with the shared _settingFK flag, keep each ID, its reference and the parent's
 * reverse set in step. Four child sets load lazily from the unit of work's repositories and link
 * added or removed items back through CollectionChanged handlers. Rows are read by column ordinals
 * cached in static members, and static Preload methods fill references and sets in bulk.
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
    /// POCO-Klasse der Tabelle Dokument.
    /// </summary>
    public partial class Dokument : DokumentBase, IDokumentPlain
    {
        #region Fields

        /// <summary>
        /// Backing field of DokumentID. A new entity holds zero or less here until the DokumentID
        /// getter first asks GetNextId for an id and stores it.
        /// </summary>
        private int _dokumentID;
        /// <summary>
        /// Each C...MaxLength constant is the column limit handed both to CheckStringLength in the
        /// setter and to Utils.CutStringToLength in the matching Set...Safe method, so changing one
        /// limit changes both paths.
        /// </summary>
        public const int CNameMaxLength = 255;
        private string _name;
        public const int CDateinameMaxLength = 255;
        private string _dateiname;
        public const int CDateiPfadMaxLength = 255;
        private string _dateiPfad;
        public const int CDateiExtMaxLength = 255;
        private string _dateiExt;
        public const int CServerNameMaxLength = 255;
        private string _serverName;
        /// <summary>
        /// The four nullable dates are kept inside PocoBase.MinPocoDate..PocoBase.MaxPocoDate by
        /// their setters; null is stored as null.
        /// </summary>
        private DateTime? _datum;
        private DateTime? _erfasst;
        private DateTime? _geaendert;
        private DateTime? _geloescht;
        /// <summary>
        /// A plain nullable int: unlike the DateTime fields, the setter applies no range check.
        /// </summary>
        private int? _dateiDatum;
        private bool? _original;
        /// <summary>
        /// Notiz allows 4000 characters; every other text column here is limited to 255.
        /// </summary>
        public const int CNotizMaxLength = 4000;
        private string _notiz;
        /// <summary>
        /// Foreign keys. Each pairs with a cached reference further down, and the setters and Fixup
        /// methods keep both sides equal.
        /// </summary>
        private int? _dokumentArtID;
        private int? _kennzeichnungID;
        private int? _erinnerungID;
        private bool? _missing;
        /// <summary>
        /// Row version bytes; GetRowVersion and SetRowVersion convert them to and from a ulong.
        /// </summary>
        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// These names serve as column names for reader.GetOrdinal, as property names in
        /// OnPropertyChanged and as keys for BeginEdit, so each must match its database column
        /// exactly.
        /// </summary>
        public const string CFieldDokumentID = "DokumentID";
        public const string CFieldName = "Name";
        public const string CFieldDateiname = "Dateiname";
        public const string CFieldDateiPfad = "DateiPfad";
        public const string CFieldDateiExt = "DateiExt";
        public const string CFieldServerName = "ServerName";
        public const string CFieldDatum = "Datum";
        public const string CFieldErfasst = "Erfasst";
        public const string CFieldGeaendert = "Geaendert";
        public const string CFieldGeloescht = "Geloescht";
        public const string CFieldDateiDatum = "DateiDatum";
        public const string CFieldOriginal = "Original";
        public const string CFieldNotiz = "Notiz";
        public const string CFieldDokumentArtID = "DokumentArtID";
        public const string CFieldKennzeichnungID = "KennzeichnungID";
        public const string CFieldErinnerungID = "ErinnerungID";
        public const string CFieldMissing = "Missing";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Fields

        #region PocoBase-Implementierung

        /// <summary>
        /// True for every entity that is not new, and for a new one once it holds a positive id. It
        /// reads the field rather than DokumentID, so asking does not make the getter hand out an
        /// id; a new entity with _dokumentID 0 answers false, and the child-set getters then match
        /// rows by reference instead of by id.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _dokumentID > 0;
        }

        /// <summary>
        /// Goes through the DokumentID property, so on a new entity without an id this call assigns
        /// one via GetNextId as a side effect.
        /// </summary>
        public override int GetId()
        {
            return DokumentID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        [XmlIgnore, DataMember]
        public virtual int DokumentID
        {
            get
            {
                // Only a new entity without a positive id gets one. The result is stored, so every
                // later read returns the same id instead of asking again; the current value is
                // passed in to GetNextId.
                if (_dokumentID <= 0 && IsNew)
                {
                    _dokumentID = GetNextId(_dokumentID);
                }
                return _dokumentID;
            }
            set
            {
                // Assigning the value already held does nothing: no BeginEdit and no notification.
                // Every scalar setter below follows this guard.
                if (_dokumentID != value)
                {
                    // BeginEdit is called while the field still holds the old value, before
                    // anything is changed.
                    BeginEdit<Dokument>(CFieldDokumentID);
                    _dokumentID = value;
                    OnPropertyChanged(null, CFieldDokumentID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    BeginEdit<Dokument>(CFieldName);
                    // The value is passed by ref, so CheckStringLength can replace it before it is
                    // stored; the change guard above compared the value as it was given.
                    CheckStringLength(CNameMaxLength, ref value, CFieldName);
                    _name = value;
                    OnPropertyChanged(null, CFieldName);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Name'
        /// </summary>
        public int NameMaxLength
        {
            get { return CNameMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Name' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNameSafe(string newContent)
        {
            // Uses exceptOnCut false, so an overlong text is cut and stored, and the caller only
            // learns of it from the returned flag.
            return SetNameSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Name' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNameSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // cut tells whether newContent had to be shortened to fit CNameMaxLength; t is the
            // text that will be stored.
            var t = Utils.CutStringToLength(newContent, CNameMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                // Thrown before anything is assigned, so with exceptOnCut true an overlong text
                // leaves Name as it was.
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldName,
                    MaxLength = CNameMaxLength
                };
            }
            // Assigned through the property, so the change guard, BeginEdit and the change
            // notification still run for the cut text.
            Name = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string Dateiname
        {
            get { return _dateiname; }
            set
            {
                if (_dateiname != value)
                {
                    // Same sequence as Name: edit start, length check by ref, store, notify.
                    BeginEdit<Dokument>(CFieldDateiname);
                    CheckStringLength(CDateinameMaxLength, ref value, CFieldDateiname);
                    _dateiname = value;
                    OnPropertyChanged(null, CFieldDateiname);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Dateiname'
        /// </summary>
        public int DateinameMaxLength
        {
            get { return CDateinameMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Dateiname' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetDateinameSafe(string newContent)
        {
            // Same as SetNameSafe, with CDateinameMaxLength as the limit.
            return SetDateinameSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Dateiname' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetDateinameSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // cut reports whether the new file name had to be shortened to CDateinameMaxLength
            // characters.
            var t = Utils.CutStringToLength(newContent, CDateinameMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                // Throws before Dateiname changes, so the old file name stays in place.
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldDateiname,
                    MaxLength = CDateinameMaxLength
                };
            }
            Dateiname = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string DateiPfad
        {
            get { return _dateiPfad; }
            set
            {
                if (_dateiPfad != value)
                {
                    // Same sequence as Name, with the DateiPfad column limit.
                    BeginEdit<Dokument>(CFieldDateiPfad);
                    CheckStringLength(CDateiPfadMaxLength, ref value, CFieldDateiPfad);
                    _dateiPfad = value;
                    OnPropertyChanged(null, CFieldDateiPfad);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'DateiPfad'
        /// </summary>
        public int DateiPfadMaxLength
        {
            get { return CDateiPfadMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'DateiPfad' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetDateiPfadSafe(string newContent)
        {
            return SetDateiPfadSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'DateiPfad' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetDateiPfadSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // cut reports whether the path had to be shortened to CDateiPfadMaxLength characters.
            var t = Utils.CutStringToLength(newContent, CDateiPfadMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                // Throws before assignment; DateiPfad keeps its old value.
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldDateiPfad,
                    MaxLength = CDateiPfadMaxLength
                };
            }
            DateiPfad = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string DateiExt
        {
            get { return _dateiExt; }
            set
            {
                if (_dateiExt != value)
                {
                    // Same sequence as Name, with the DateiExt column limit.
                    BeginEdit<Dokument>(CFieldDateiExt);
                    CheckStringLength(CDateiExtMaxLength, ref value, CFieldDateiExt);
                    _dateiExt = value;
                    OnPropertyChanged(null, CFieldDateiExt);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'DateiExt'
        /// </summary>
        public int DateiExtMaxLength
        {
            get { return CDateiExtMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'DateiExt' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetDateiExtSafe(string newContent)
        {
            return SetDateiExtSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'DateiExt' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetDateiExtSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // cut reports whether the extension had to be shortened to CDateiExtMaxLength
            // characters.
            var t = Utils.CutStringToLength(newContent, CDateiExtMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldDateiExt,
                    MaxLength = CDateiExtMaxLength
                };
            }
            DateiExt = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string ServerName
        {
            get { return _serverName; }
            set
            {
                if (_serverName != value)
                {
                    // Same sequence as Name, with the ServerName column limit.
                    BeginEdit<Dokument>(CFieldServerName);
                    CheckStringLength(CServerNameMaxLength, ref value, CFieldServerName);
                    _serverName = value;
                    OnPropertyChanged(null, CFieldServerName);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'ServerName'
        /// </summary>
        public int ServerNameMaxLength
        {
            get { return CServerNameMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'ServerName' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetServerNameSafe(string newContent)
        {
            return SetServerNameSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'ServerName' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetServerNameSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // cut reports whether the server name had to be shortened to CServerNameMaxLength
            // characters.
            var t = Utils.CutStringToLength(newContent, CServerNameMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldServerName,
                    MaxLength = CServerNameMaxLength
                };
            }
            ServerName = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? Datum
        {
            get { return _datum; }
            set
            {
                if (_datum != value)
                {
                    BeginEdit<Dokument>(CFieldDatum);
                    // Clamps a date outside the range the entity accepts: a date before
                    // PocoBase.MinPocoDate is stored as MinPocoDate, one after MaxPocoDate as
                    // MaxPocoDate, and null passes through unchanged. Erfasst, Geaendert and
                    // Geloescht use the same clamp.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    // Stores the clamped value, not the value originally assigned.
                    _datum = value;
                    OnPropertyChanged(null, CFieldDatum);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? Erfasst
        {
            get { return _erfasst; }
            set
            {
                if (_erfasst != value)
                {
                    // Same order as Datum: BeginEdit first, then the clamp, then store and notify.
                    BeginEdit<Dokument>(CFieldErfasst);
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _erfasst = value;
                    OnPropertyChanged(null, CFieldErfasst);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? Geaendert
        {
            get { return _geaendert; }
            set
            {
                if (_geaendert != value)
                {
                    // Same clamp as Datum applies to this timestamp.
                    BeginEdit<Dokument>(CFieldGeaendert);
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _geaendert = value;
                    OnPropertyChanged(null, CFieldGeaendert);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? Geloescht
        {
            get { return _geloescht; }
            set
            {
                if (_geloescht != value)
                {
                    // Same clamp as Datum applies to this timestamp.
                    BeginEdit<Dokument>(CFieldGeloescht);
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _geloescht = value;
                    OnPropertyChanged(null, CFieldGeloescht);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? DateiDatum
        {
            get { return _dateiDatum; }
            set
            {
                if (_dateiDatum != value)
                {
                    // Stored exactly as given; only the change guard applies.
                    BeginEdit<Dokument>(CFieldDateiDatum);
                    _dateiDatum = value;
                    OnPropertyChanged(null, CFieldDateiDatum);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual bool? Original
        {
            get { return _original; }
            set
            {
                if (_original != value)
                {
                    // Nullable flag; stored as given after the change guard.
                    BeginEdit<Dokument>(CFieldOriginal);
                    _original = value;
                    OnPropertyChanged(null, CFieldOriginal);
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
                    BeginEdit<Dokument>(CFieldNotiz);
                    // The only text column with a 4000-character limit.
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
            // cut reports whether the note had to be shortened to CNotizMaxLength characters.
            var t = Utils.CutStringToLength(newContent, CNotizMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                // Throws before Notiz changes, leaving the old note in place.
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldNotiz,
                    MaxLength = CNotizMaxLength
                };
            }
            Notiz = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual int? DokumentArtID
        {
            get { return _dokumentArtID; }
            set
            {
                try
                {
                    // The flag stays set while DokumentArt is cleared below, so FixupDokumentArt
                    // does not write null back into DokumentArtID while this setter is storing the
                    // new id.
                    _settingFK = true;
                    if (_dokumentArtID != value)
                    {
                        BeginEdit<Dokument>(CFieldDokumentArtID);
                        // Reading DokumentArt here may load the old parent from the repository by
                        // the old id. A loaded parent whose id differs from the new value,
                        // including a null value, is dropped. Example: id changes from 3 to 5
                        // while DokumentArt with id 3 is cached; the reference is cleared and this
                        // document leaves that parent's set, then _dokumentArtID becomes 5 and the
                        // next read of DokumentArt loads id 5.
                        if (DokumentArt != null && DokumentArt.GetId() != value)
                        {
                            DokumentArt = null;
                        }
                        _dokumentArtID = value;
                        OnPropertyChanged(null, CFieldDokumentArtID);
                    }
                }
                finally
                {
                    // Reset in finally, so the flag is cleared even if the edit or fixup throws;
                    // otherwise a later clearing of the reference would keep the old ID.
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
                    // Same guard as in DokumentArtID; clearing Kennzeichnung below must not null
                    // the id being set.
                    _settingFK = true;
                    if (_kennzeichnungID != value)
                    {
                        BeginEdit<Dokument>(CFieldKennzeichnungID);
                        // Drops a loaded Kennzeichnung whose id no longer matches, so the getter
                        // loads the right one next time.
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
                    // Same guard as in DokumentArtID; clearing Erinnerung below must not null the
                    // id being set.
                    _settingFK = true;
                    if (_erinnerungID != value)
                    {
                        BeginEdit<Dokument>(CFieldErinnerungID);
                        // Drops a loaded Erinnerung whose id no longer matches, so the getter
                        // loads the right one next time.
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
        public virtual bool? Missing
        {
            get { return _missing; }
            set
            {
                if (_missing != value)
                {
                    // Nullable flag with only the change guard; no other rule applies.
                    BeginEdit<Dokument>(CFieldMissing);
                    _missing = value;
                    OnPropertyChanged(null, CFieldMissing);
                }
            }
        }

        /// <summary>
        /// No XmlIgnore or DataMember attribute here, unlike the other scalar properties.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Compares the byte contents, not the array references, so a new array with the
                // same bytes counts as unchanged and records no edit.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Dokument>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        /// <summary>
        /// One flag shared by all three FK setters. It is true only while one of them runs, and it
        /// tells the Fixup methods not to null the ID when the matching reference is cleared from
        /// inside that setter.
        /// </summary>
        private bool _settingFK;

        #region DokumentArt
        /// <summary>
        /// True only while the DokumentArt setter runs; the getter then returns the field without
        /// reloading from the repository.
        /// </summary>
        private bool lockDokumentArt;
        private DokumentArt _dokumentArt;

        public virtual DokumentArt DokumentArt
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupDokumentArt sees the new value.
                if (!lockDokumentArt && UnitOfWork != null)
                {
                    // With no id, any cached reference is dropped, so a parent stays unlinked once
                    // DokumentArtID is set to null.
                    if (!DokumentArtID.HasValue)
                    {
                        _dokumentArt = null;
                    }
                    else if (_dokumentArt == null || _dokumentArt.GetId() != DokumentArtID.Value)
                    {
                        // Loads when nothing is cached or the cache holds another id. Example:
                        // DokumentArtID is 7 and the cache holds id 5, so GetById(7) replaces it.
                        // Without a unit of work the field is returned unchanged.
                        _dokumentArt = GetRepository<DokumentArt>().GetById(DokumentArtID.Value);
                    }
                }
                return _dokumentArt;
            }
            set
            {
                // Read through the getter so the previous parent matches the current
                // DokumentArtID; FixupDokumentArt needs it to remove this document from that
                // parent's set.
                var currentValue = DokumentArt;
                // Reference comparison; assigning the parent already set records no edit and runs
                // no fixup.
                if (currentValue != value)
                {
                    try
                    {
                        lockDokumentArt = true;
                        // The reference change is recorded under an empty name; the ID change
                        // inside the fixup records its own edit under CFieldDokumentArtID.
                        BeginEdit<Dokument>(string.Empty);
                        _dokumentArt = value;
                        // Must follow the field assignment, because the fixup reads DokumentArt to
                        // find the new parent; the lock keeps that read from reloading the old one
                        // by the old id.
                        FixupDokumentArt(currentValue);
                        OnPropertyChanged(null, "DokumentArt");
                    }
                    finally
                    {
                        // Cleared in finally, so after an exception the getter goes back to
                        // loading by id.
                        lockDokumentArt = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public DokumentArt PreloadDokumentArt
        {
            get { return _dokumentArt; }
            set { _dokumentArt = value; }
        }

        /// <summary>
        /// Keeps the reverse set and the ID in step after the reference changed. Example: moving
        /// from parent A (id 2) to B (id 4) removes this from A.Dokuments, adds it to B.Dokuments
        /// and sets DokumentArtID to 4; inside that ID setter DokumentArt is B and B.GetId() equals
        /// 4, so B is kept.
        /// </summary>
        private void FixupDokumentArt(DokumentArt previousValue)
        {
            // Only a set already loaded on the old parent is touched; an unloaded set is not
            // loaded just to remove one entry.
            if (previousValue != null && previousValue.DokumentsNotNull)
            {
                previousValue.Dokuments.Remove(this);
            }
            if (DokumentArt != null)
            {
                // The Contains check keeps this document from appearing twice in the parent's set.
                if (!DokumentArt.Dokuments.Contains(this))
                {
                    DokumentArt.Dokuments.Add(this);
                }
                if (DokumentArtID != DokumentArt.GetId())
                {
                    // Written through the property, so the ID change gets its own edit and
                    // notification.
                    DokumentArtID = DokumentArt.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Reached only when the reference was cleared directly; when the DokumentArtID
                // setter cleared it, _settingFK is set and the new id stays.
                DokumentArtID = null;
            }
        }
        #endregion DokumentArt

        #region Erinnerung
        /// <summary>
        /// True only while the Erinnerung setter runs; the getter then skips the repository lookup.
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
                    // With no ErinnerungID, any cached reference is dropped.
                    if (!ErinnerungID.HasValue)
                    {
                        _erinnerung = null;
                    }
                    else if (_erinnerung == null || _erinnerung.GetId() != ErinnerungID.Value)
                    {
                        // Loads when nothing is cached or the cached entity has another id than
                        // ErinnerungID.
                        _erinnerung = GetRepository<Erinnerung>().GetById(ErinnerungID.Value);
                    }
                }
                return _erinnerung;
            }
            set
            {
                // Read through the getter so the previous parent matches the current ErinnerungID
                // and can be passed to the fixup.
                var currentValue = Erinnerung;
                if (currentValue != value)
                {
                    try
                    {
                        lockErinnerung = true;
                        BeginEdit<Dokument>(string.Empty);
                        _erinnerung = value;
                        // Runs after the field is set, with the lock held, so the fixup sees the
                        // new parent rather than one reloaded by the old id.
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
        /// Same steps as FixupDokumentArt: leave the old parent's Dokuments, join the new one's,
        /// and keep ErinnerungID equal to its id.
        /// </summary>
        private void FixupErinnerung(Erinnerung previousValue)
        {
            // Skips an old parent whose set was never loaded, so no query is made just to remove
            // this document.
            if (previousValue != null && previousValue.DokumentsNotNull)
            {
                previousValue.Dokuments.Remove(this);
            }
            if (Erinnerung != null)
            {
                if (!Erinnerung.Dokuments.Contains(this))
                {
                    Erinnerung.Dokuments.Add(this);
                }
                if (ErinnerungID != Erinnerung.GetId())
                {
                    // Through the property, so the ID change is recorded and notified on its own.
                    ErinnerungID = Erinnerung.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Only when Erinnerung was cleared directly; not while the ErinnerungID setter
                // runs.
                ErinnerungID = null;
            }
        }
        #endregion Erinnerung

        #region Kennzeichnung
        /// <summary>
        /// True only while the Kennzeichnung setter runs; the getter then returns the field as is.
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
                    // With no KennzeichnungID, any cached reference is dropped.
                    if (!KennzeichnungID.HasValue)
                    {
                        _kennzeichnung = null;
                    }
                    else if (_kennzeichnung == null || _kennzeichnung.GetId() != KennzeichnungID.Value)
                    {
                        // Loads when nothing is cached or the cached entity has another id than
                        // KennzeichnungID.
                        _kennzeichnung = GetRepository<Kennzeichnung>().GetById(KennzeichnungID.Value);
                    }
                }
                return _kennzeichnung;
            }
            set
            {
                // Read through the getter so the previous parent matches the current
                // KennzeichnungID.
                var currentValue = Kennzeichnung;
                if (currentValue != value)
                {
                    try
                    {
                        lockKennzeichnung = true;
                        BeginEdit<Dokument>(string.Empty);
                        _kennzeichnung = value;
                        // Runs after the field is set, with the lock held, so the fixup sees the
                        // new parent.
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
        /// Same steps as FixupDokumentArt, except that the reverse set on Kennzeichnung is
        /// DokumentSet rather than Dokuments.
        /// </summary>
        private void FixupKennzeichnung(Kennzeichnung previousValue)
        {
            // Skips an old parent whose DokumentSet was never loaded.
            if (previousValue != null && previousValue.DokumentSetNotNull)
            {
                previousValue.DokumentSet.Remove(this);
            }
            if (Kennzeichnung != null)
            {
                if (!Kennzeichnung.DokumentSet.Contains(this))
                {
                    Kennzeichnung.DokumentSet.Add(this);
                }
                if (KennzeichnungID != Kennzeichnung.GetId())
                {
                    // Through the property, so the ID change is recorded and notified on its own.
                    KennzeichnungID = Kennzeichnung.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Only when Kennzeichnung was cleared directly; not while the KennzeichnungID
                // setter runs.
                KennzeichnungID = null;
            }
        }
        #endregion Kennzeichnung

        #region DokumentKeywords
        /// <summary>
        /// Null until the first read of DokumentKeywords or a preload, and again after
        /// ResetDokumentKeywords.
        /// </summary>
        private FixupCollection<DokumentKeyword> _dokumentKeywords;

        /// <summary>
        /// Lets callers check whether the set is loaded without triggering the repository query the
        /// getter would run.
        /// </summary>
        public bool DokumentKeywordsNotNull
        {
            get { return _dokumentKeywords != null; }
        }

        /// <summary>
        /// Löscht die Menge 'DokumentKeywords'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetDokumentKeywords()
        {
            // The next read of DokumentKeywords queries the repository again and attaches a new
            // handler to the new list.
            _dokumentKeywords = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<DokumentKeyword> DokumentKeywords
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_dokumentKeywords == null)
                {
                    var list = new FixupCollection<DokumentKeyword>();
                    // Without a unit of work the set stays empty but is still cached, so later
                    // reads do not query.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DokumentKeyword>();
                        if (HasId())
                        {
                            // The id is fetched once into a local, so the query compares each
                            // row's DokumentID with a fixed value.
                            var id = GetId();
                            var listItems = repository.Where(item => item.DokumentID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // A new entity has no id the rows could hold yet, so unsaved rows are
                            // matched by their reference to this instance.
                            var listItems = repository.Where(item => item.Dokument == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Attached after Load, so only later changes made through the collection reach
                    // FixupDokumentKeywords.
                    list.CollectionChanged += FixupDokumentKeywords;
                    _dokumentKeywords = list;
                }
                return _dokumentKeywords;
            }
        }

        /// <summary>
        /// Installs the given list as the set without any query; the static PreloadDokumentKeywords
        /// passes each master's details here through SetNavPropSetFunc. The second Load argument is
        /// false here, where the lazy getter passes true.
        /// </summary>
        public void PreloadDokumentKeywords(List<DokumentKeyword> liste)
        {
            var list = new FixupCollection<DokumentKeyword>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupDokumentKeywords;
            _dokumentKeywords = list;
        }

        /// <summary>
        /// Keeps each item's Dokument link in step with membership of this set.
        /// </summary>
        private void FixupDokumentKeywords(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DokumentKeyword item in e.NewItems)
                {
                    // Every added item is pointed at this document, even if it pointed at another
                    // before.
                    item.Dokument = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (DokumentKeyword item in e.OldItems)
                {
                    // An item is unlinked only if it still points here; one already moved to
                    // another Dokument keeps its new link.
                    if (item.Dokument == this)
                    {
                        item.Dokument = null;
                    }
                }
            }
        }
        #endregion DokumentKeywords

        #region DokumentInOrdners
        /// <summary>
        /// Null until the first read of DokumentInOrdners or a preload, and again after
        /// ResetDokumentInOrdners.
        /// </summary>
        private FixupCollection<DokumentInOrdner> _dokumentInOrdners;

        public bool DokumentInOrdnersNotNull
        {
            // Lets callers check whether the set is loaded without running the query.
            get { return _dokumentInOrdners != null; }
        }

        /// <summary>
        /// Löscht die Menge 'DokumentInOrdners'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetDokumentInOrdners()
        {
            // The next read queries the repository again and builds a new list.
            _dokumentInOrdners = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<DokumentInOrdner> DokumentInOrdners
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_dokumentInOrdners == null)
                {
                    var list = new FixupCollection<DokumentInOrdner>();
                    // Without a unit of work the set stays empty but is cached.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DokumentInOrdner>();
                        if (HasId())
                        {
                            // The id is fetched once, so the query compares each row's DokumentID
                            // with a fixed value.
                            var id = GetId();
                            var listItems = repository.Where(item => item.DokumentID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // Unsaved rows are matched by their reference to this instance, as a
                            // new entity has no id yet.
                            var listItems = repository.Where(item => item.Dokument == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Attached after Load, so only later changes reach FixupDokumentInOrdners.
                    list.CollectionChanged += FixupDokumentInOrdners;
                    _dokumentInOrdners = list;
                }
                return _dokumentInOrdners;
            }
        }

        /// <summary>
        /// Installs the given list without any query; the static PreloadDokumentInOrdners passes
        /// each master's details here.
        /// </summary>
        public void PreloadDokumentInOrdners(List<DokumentInOrdner> liste)
        {
            var list = new FixupCollection<DokumentInOrdner>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupDokumentInOrdners;
            _dokumentInOrdners = list;
        }

        private void FixupDokumentInOrdners(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DokumentInOrdner item in e.NewItems)
                {
                    // Each added folder entry is pointed at this document.
                    item.Dokument = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (DokumentInOrdner item in e.OldItems)
                {
                    // Unlinks a removed entry only while it still points here.
                    if (item.Dokument == this)
                    {
                        item.Dokument = null;
                    }
                }
            }
        }
        #endregion DokumentInOrdners

        #region DokumentZuordnungs
        /// <summary>
        /// Rows of DokumentZuordnung whose DokumentID points to this document; DokumentZuordnungSet
        /// below holds the rows whose DokumentFKID does.
        /// </summary>
        private FixupCollection<DokumentZuordnung> _dokumentZuordnungs;

        public bool DokumentZuordnungsNotNull
        {
            // Lets callers check whether the set is loaded without running the query.
            get { return _dokumentZuordnungs != null; }
        }

        /// <summary>
        /// Löscht die Menge 'DokumentZuordnungs'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetDokumentZuordnungs()
        {
            // The next read queries the repository again and builds a new list.
            _dokumentZuordnungs = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<DokumentZuordnung> DokumentZuordnungs
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_dokumentZuordnungs == null)
                {
                    var list = new FixupCollection<DokumentZuordnung>();
                    // Without a unit of work the set stays empty but is cached.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DokumentZuordnung>();
                        if (HasId())
                        {
                            var id = GetId();
                            // Matches rows by DokumentID, the first of the two links from
                            // DokumentZuordnung to Dokument.
                            var listItems = repository.Where(item => item.DokumentID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // Unsaved rows are matched through their Dokument reference.
                            var listItems = repository.Where(item => item.Dokument == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Attached after Load, so only later changes reach FixupDokumentZuordnungs.
                    list.CollectionChanged += FixupDokumentZuordnungs;
                    _dokumentZuordnungs = list;
                }
                return _dokumentZuordnungs;
            }
        }

        /// <summary>
        /// Installs the given list without any query; the static PreloadDokumentZuordnungs passes
        /// each master's details here.
        /// </summary>
        public void PreloadDokumentZuordnungs(List<DokumentZuordnung> liste)
        {
            var list = new FixupCollection<DokumentZuordnung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupDokumentZuordnungs;
            _dokumentZuordnungs = list;
        }

        private void FixupDokumentZuordnungs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DokumentZuordnung item in e.NewItems)
                {
                    // Sets the Dokument side of the assignment; DokumentVerknuepfung is left
                    // untouched.
                    item.Dokument = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (DokumentZuordnung item in e.OldItems)
                {
                    // Unlinks a removed assignment only while its Dokument still points here.
                    if (item.Dokument == this)
                    {
                        item.Dokument = null;
                    }
                }
            }
        }
        #endregion DokumentZuordnungs

        #region DokumentZuordnungSet
        /// <summary>
        /// Rows of DokumentZuordnung whose DokumentFKID points to this document; one assignment row
        /// can sit in one document's DokumentZuordnungs and in another's DokumentZuordnungSet.
        /// </summary>
        private FixupCollection<DokumentZuordnung> _dokumentZuordnungSet;

        public bool DokumentZuordnungSetNotNull
        {
            // Lets callers check whether the set is loaded without running the query.
            get { return _dokumentZuordnungSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'DokumentZuordnungSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetDokumentZuordnungSet()
        {
            // The next read queries the repository again and builds a new list.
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
                    // Without a unit of work the set stays empty but is cached.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DokumentZuordnung>();
                        if (HasId())
                        {
                            var id = GetId();
                            // Matches rows by DokumentFKID rather than DokumentID.
                            var listItems = repository.Where(item => item.DokumentFKID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // Unsaved rows are matched through their DokumentVerknuepfung
                            // reference, not Dokument.
                            var listItems = repository.Where(item => item.DokumentVerknuepfung == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Attached after Load, so only later changes reach FixupDokumentZuordnungSet.
                    list.CollectionChanged += FixupDokumentZuordnungSet;
                    _dokumentZuordnungSet = list;
                }
                return _dokumentZuordnungSet;
            }
        }

        /// <summary>
        /// Installs the given list without any query; the static PreloadDokumentZuordnungSet passes
        /// each master's details here.
        /// </summary>
        public void PreloadDokumentZuordnungSet(List<DokumentZuordnung> liste)
        {
            var list = new FixupCollection<DokumentZuordnung>();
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
                    // Sets the DokumentVerknuepfung side, so a row added here joins this set
                    // without changing its Dokument link.
                    item.DokumentVerknuepfung = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (DokumentZuordnung item in e.OldItems)
                {
                    // Unlinks a removed row only while its DokumentVerknuepfung still points here.
                    if (item.DokumentVerknuepfung == this)
                    {
                        item.DokumentVerknuepfung = null;
                    }
                }
            }
        }
        #endregion DokumentZuordnungSet
        #endregion Navigation Properties

        #region Methods

        protected override PocoBase CreatePoco()
        {
            // Returns a blank Dokument with none of this instance's values.
            return new Dokument();
        }

        public override void RestorePocoState()
        {
            // After the base restore, the cached parents and sets are dropped so they are read
            // again from the restored IDs on next access instead of showing the old links.
            base.RestorePocoState();
            _dokumentArt = null;
            _erinnerung = null;
            _kennzeichnung = null;
            _dokumentKeywords = null;
            _dokumentInOrdners = null;
            _dokumentZuordnungs = null;
            _dokumentZuordnungSet = null;
        }

        protected override ulong GetRowVersion()
        {
            // Packs the timestamp bytes into a ulong for the base class.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Goes through the property, so a row version that differs in content is recorded as
            // an edit and notified.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // Reading a parent can load it from the repository by its ID. Each parent's reverse
            // set is then reset, so it is rebuilt on next access.
            if (DokumentArt != null) DokumentArt.ResetDokuments();
            if (Erinnerung != null) Erinnerung.ResetDokuments();
            if (Kennzeichnung != null) Kennzeichnung.ResetDokumentSet();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than Dokument throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            var p = destination as Dokument;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            // Fields are copied directly, so no setter runs on the destination: no edit, length
            // check, date clamp or notification. Cached parents and child sets are not copied, and
            // the timestamp array is shared by reference, not duplicated.
            p._dokumentID = _dokumentID;
            p._name = _name;
            p._dateiname = _dateiname;
            p._dateiPfad = _dateiPfad;
            p._dateiExt = _dateiExt;
            p._serverName = _serverName;
            p._datum = _datum;
            p._erfasst = _erfasst;
            p._geaendert = _geaendert;
            p._geloescht = _geloescht;
            p._dateiDatum = _dateiDatum;
            p._original = _original;
            p._notiz = _notiz;
            p._dokumentArtID = _dokumentArtID;
            p._kennzeichnungID = _kennzeichnungID;
            p._erinnerungID = _erinnerungID;
            p._missing = _missing;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// Column ordinals, static and shared by every Dokument; InitFieldIdxDict fills them from
        /// the first reader it gets.
        /// </summary>
        public static int IdxDokumentID { get; private set; }
        public static int IdxName { get; private set; }
        public static int IdxDateiname { get; private set; }
        public static int IdxDateiPfad { get; private set; }
        public static int IdxDateiExt { get; private set; }
        public static int IdxServerName { get; private set; }
        public static int IdxDatum { get; private set; }
        public static int IdxErfasst { get; private set; }
        public static int IdxGeaendert { get; private set; }
        public static int IdxGeloescht { get; private set; }
        public static int IdxDateiDatum { get; private set; }
        public static int IdxOriginal { get; private set; }
        public static int IdxNotiz { get; private set; }
        public static int IdxDokumentArtID { get; private set; }
        public static int IdxKennzeichnungID { get; private set; }
        public static int IdxErinnerungID { get; private set; }
        public static int IdxMissing { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        /// <summary>
        /// Column name to ordinal map; null until the first row is read, and null again after its
        /// cleanup action has run.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Once built, the ordinals are reused for every later reader, so every reader must
            // return the columns in the same order as the first one.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                // Reached only while no map exists yet; a null reader then cannot supply the
                // ordinals.
                throw new ArgumentNullException("reader");
            }

            // Registers an action that sets the map back to null; after it runs, the next read
            // builds the ordinals again from its reader.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            // GetOrdinal throws if the reader has no column of this name, so each CField constant
            // must appear in the query's result.
            IdxDokumentID = reader.GetOrdinal(CFieldDokumentID);
            CFieldIdxDict.Add(CFieldDokumentID, IdxDokumentID);
            IdxName = reader.GetOrdinal(CFieldName);
            CFieldIdxDict.Add(CFieldName, IdxName);
            IdxDateiname = reader.GetOrdinal(CFieldDateiname);
            CFieldIdxDict.Add(CFieldDateiname, IdxDateiname);
            IdxDateiPfad = reader.GetOrdinal(CFieldDateiPfad);
            CFieldIdxDict.Add(CFieldDateiPfad, IdxDateiPfad);
            IdxDateiExt = reader.GetOrdinal(CFieldDateiExt);
            CFieldIdxDict.Add(CFieldDateiExt, IdxDateiExt);
            IdxServerName = reader.GetOrdinal(CFieldServerName);
            CFieldIdxDict.Add(CFieldServerName, IdxServerName);
            IdxDatum = reader.GetOrdinal(CFieldDatum);
            CFieldIdxDict.Add(CFieldDatum, IdxDatum);
            IdxErfasst = reader.GetOrdinal(CFieldErfasst);
            CFieldIdxDict.Add(CFieldErfasst, IdxErfasst);
            IdxGeaendert = reader.GetOrdinal(CFieldGeaendert);
            CFieldIdxDict.Add(CFieldGeaendert, IdxGeaendert);
            IdxGeloescht = reader.GetOrdinal(CFieldGeloescht);
            CFieldIdxDict.Add(CFieldGeloescht, IdxGeloescht);
            IdxDateiDatum = reader.GetOrdinal(CFieldDateiDatum);
            CFieldIdxDict.Add(CFieldDateiDatum, IdxDateiDatum);
            IdxOriginal = reader.GetOrdinal(CFieldOriginal);
            CFieldIdxDict.Add(CFieldOriginal, IdxOriginal);
            IdxNotiz = reader.GetOrdinal(CFieldNotiz);
            CFieldIdxDict.Add(CFieldNotiz, IdxNotiz);
            IdxDokumentArtID = reader.GetOrdinal(CFieldDokumentArtID);
            CFieldIdxDict.Add(CFieldDokumentArtID, IdxDokumentArtID);
            IdxKennzeichnungID = reader.GetOrdinal(CFieldKennzeichnungID);
            CFieldIdxDict.Add(CFieldKennzeichnungID, IdxKennzeichnungID);
            IdxErinnerungID = reader.GetOrdinal(CFieldErinnerungID);
            CFieldIdxDict.Add(CFieldErinnerungID, IdxErinnerungID);
            IdxMissing = reader.GetOrdinal(CFieldMissing);
            CFieldIdxDict.Add(CFieldMissing, IdxMissing);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// Makes sure the ordinals exist before the first row is read.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            var preader = new PocoDataReader(reader);
            // Fields are filled directly by ref, so no setter runs: loading records no edits,
            // raises no notifications and applies no length check or date clamp.
            preader.SetValue(ref _dokumentID, IdxDokumentID);
            preader.SetValue(ref _name, IdxName);
            preader.SetValue(ref _dateiname, IdxDateiname);
            preader.SetValue(ref _dateiPfad, IdxDateiPfad);
            preader.SetValue(ref _dateiExt, IdxDateiExt);
            preader.SetValue(ref _serverName, IdxServerName);
            preader.SetValue(ref _datum, IdxDatum);
            preader.SetValue(ref _erfasst, IdxErfasst);
            preader.SetValue(ref _geaendert, IdxGeaendert);
            preader.SetValue(ref _geloescht, IdxGeloescht);
            preader.SetValue(ref _dateiDatum, IdxDateiDatum);
            preader.SetValue(ref _original, IdxOriginal);
            preader.SetValue(ref _notiz, IdxNotiz);
            preader.SetValue(ref _dokumentArtID, IdxDokumentArtID);
            preader.SetValue(ref _kennzeichnungID, IdxKennzeichnungID);
            preader.SetValue(ref _erinnerungID, IdxErinnerungID);
            preader.SetValue(ref _missing, IdxMissing);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        public override void AddToRepository()
        {
            // Without a unit of work, or if no repository is returned, the entity is not
            // registered and nothing else happens.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<Dokument>();
                if (repository != null)
                {
                    repository.Add(this);
                }
            }
        }

        /// <summary>
        /// Deletes the document's assignments, the assignments pointing to it, its keyword values and its folder
        /// entries together with it. ToList takes a copy, as each Delete takes the entry out of its set.
        /// </summary>
        protected override void DoBeforeDelete()
        {
            // The base step runs before the dependent rows are deleted.
            base.DoBeforeDelete();
            // Concat covers both assignment relations; reading each set loads it from the
            // repository first if it was not loaded yet.
            foreach (var item in DokumentZuordnungs.Concat(DokumentZuordnungSet).ToList())
            {
                GetRepository<DokumentZuordnung>().Delete(item);
            }
            foreach (var item in DokumentKeywords.ToList())
            {
                // Keyword values are deleted through their own repository rather than just taken
                // out of the set.
                GetRepository<DokumentKeyword>().Delete(item);
            }
            foreach (var item in DokumentInOrdners.ToList())
            {
                // Folder entries go the same way, each deleted through its repository.
                GetRepository<DokumentInOrdner>().Delete(item);
            }
        }

        /// <summary>
        /// Unlinks the parents and empties the loaded sets; each removal clears the link on the other side.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            // Clearing each parent through its setter removes this document from that parent's
            // loaded set, and since _settingFK is not set, the Fixup also nulls the matching ID.
            DokumentArt = null;
            Erinnerung = null;
            Kennzeichnung = null;
            // Only sets already loaded are emptied; a set never loaded is not queried just to be
            // cleared.
            if (DokumentKeywordsNotNull)
            {
                foreach (var item in DokumentKeywords.ToList())
                {
                    // Removing through the collection raises CollectionChanged, so the fixup
                    // handler clears each item's link to this document.
                    DokumentKeywords.Remove(item);
                }
            }
            if (DokumentInOrdnersNotNull)
            {
                foreach (var item in DokumentInOrdners.ToList())
                {
                    DokumentInOrdners.Remove(item);
                }
            }
            if (DokumentZuordnungsNotNull)
            {
                // Each removal clears the row's Dokument link, not its DokumentVerknuepfung.
                foreach (var item in DokumentZuordnungs.ToList())
                {
                    DokumentZuordnungs.Remove(item);
                }
            }
            if (DokumentZuordnungSetNotNull)
            {
                // Each removal clears the row's DokumentVerknuepfung, not its Dokument.
                foreach (var item in DokumentZuordnungSet.ToList())
                {
                    DokumentZuordnungSet.Remove(item);
                }
            }
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            // Parents are listed only when their ID is set; reading DokumentArt and the other
            // references may load them from the repository.
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                if (DokumentArtID.HasValue)
                {
                    // Parent entries carry the ID and its column name; child entries below carry
                    // neither.
                    result.Add(new LinkedEntity { Entity = DokumentArt, IsSet = false, Name = "DokumentArt", Id = DokumentArtID, IdName = CFieldDokumentArtID });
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
            if (type == LinkedEntityType.Children || type == LinkedEntityType.All)
            {
                // With skipNullSets true a set that was never loaded is left out; with false,
                // reading it here loads it from the repository.
                if (_dokumentKeywords != null || !skipNullSets)
                {
                    foreach (var item in DokumentKeywords)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "DokumentKeywords" });
                    }
                }
                if (_dokumentInOrdners != null || !skipNullSets)
                {
                    foreach (var item in DokumentInOrdners)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "DokumentInOrdners" });
                    }
                }
                if (_dokumentZuordnungs != null || !skipNullSets)
                {
                    foreach (var item in DokumentZuordnungs)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "DokumentZuordnungs" });
                    }
                }
                if (_dokumentZuordnungSet != null || !skipNullSets)
                {
                    foreach (var item in DokumentZuordnungSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "DokumentZuordnungSet" });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads all Dokument and DokumentKeyword rows once and links both sides of 'DokumentKeywords' without further queries.
        /// </summary>
        public static int PreloadDokumentKeywords(IUnitOfWork unitOfWork)
        {
            // Configures the generic preload for the DokumentKeywords relation: the detail's
            // DokumentID is the key, EqualFunc and GreaterFunc compare it with a master's id, and
            // details without a DokumentID are told apart by DetailMasterKeyNotNull.
            // SetNavPropFunc fills each detail's cached Dokument and SetNavPropSetFunc installs
            // the master's set without queries. The int returned comes from
            // PreloadNavigationProperties.
            return new PreloadDataAndNavProps<Dokument, DokumentKeyword, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Dokument",
                NameDetail = "DokumentKeyword",
                NameOfSet = "DokumentKeywords",
                DetailMasterKey = detail => detail.DokumentID,
                EqualFunc = (master, detail) => master.GetId() == detail.DokumentID,
                GreaterFunc = (master, detail) => master.GetId() > detail.DokumentID,
                DetailMasterKeyNotNull = detail => detail.DokumentID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadDokument = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadDokumentKeywords(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Dokument and DokumentInOrdner rows once and links both sides of 'DokumentInOrdners' without further queries.
        /// </summary>
        public static int PreloadDokumentInOrdners(IUnitOfWork unitOfWork)
        {
            // Same configuration as PreloadDokumentKeywords, keyed on DokumentInOrdner.DokumentID,
            // filling PreloadDokument on each entry and the DokumentInOrdners set on each master.
            return new PreloadDataAndNavProps<Dokument, DokumentInOrdner, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Dokument",
                NameDetail = "DokumentInOrdner",
                NameOfSet = "DokumentInOrdners",
                DetailMasterKey = detail => detail.DokumentID,
                EqualFunc = (master, detail) => master.GetId() == detail.DokumentID,
                GreaterFunc = (master, detail) => master.GetId() > detail.DokumentID,
                DetailMasterKeyNotNull = detail => detail.DokumentID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadDokument = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadDokumentInOrdners(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Dokument and DokumentZuordnung rows once and links both sides of 'DokumentZuordnungs' without further queries.
        /// </summary>
        public static int PreloadDokumentZuordnungs(IUnitOfWork unitOfWork)
        {
            // Keyed on DokumentZuordnung.DokumentID; fills PreloadDokument on each row and the
            // DokumentZuordnungs set on each master.
            return new PreloadDataAndNavProps<Dokument, DokumentZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Dokument",
                NameDetail = "DokumentZuordnung",
                NameOfSet = "DokumentZuordnungs",
                DetailMasterKey = detail => detail.DokumentID,
                EqualFunc = (master, detail) => master.GetId() == detail.DokumentID,
                GreaterFunc = (master, detail) => master.GetId() > detail.DokumentID,
                DetailMasterKeyNotNull = detail => detail.DokumentID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadDokument = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadDokumentZuordnungs(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Dokument and DokumentZuordnung rows once and links both sides of 'DokumentZuordnungSet' without further queries.
        /// </summary>
        public static int PreloadDokumentZuordnungSet(IUnitOfWork unitOfWork)
        {
            // The same detail type as PreloadDokumentZuordnungs, but keyed on DokumentFKID; it
            // fills PreloadDokumentVerknuepfung on each row and the DokumentZuordnungSet set, so
            // both relations of an assignment row can be preloaded independently.
            return new PreloadDataAndNavProps<Dokument, DokumentZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Dokument",
                NameDetail = "DokumentZuordnung",
                NameOfSet = "DokumentZuordnungSet",
                DetailMasterKey = detail => detail.DokumentFKID,
                EqualFunc = (master, detail) => master.GetId() == detail.DokumentFKID,
                GreaterFunc = (master, detail) => master.GetId() > detail.DokumentFKID,
                DetailMasterKeyNotNull = detail => detail.DokumentFKID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadDokumentVerknuepfung = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadDokumentZuordnungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Runs the four set preloads one after another with the same unit of work; the counts they
        /// return are discarded.
        /// </summary>
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            PreloadDokumentKeywords(unitOfWork);
            PreloadDokumentInOrdners(unitOfWork);
            PreloadDokumentZuordnungs(unitOfWork);
            PreloadDokumentZuordnungSet(unitOfWork);
        }

        #endregion Methods
    }
    #endregion
}
