/*
 * Represents one row of the CarMaVertrag table as an object that tracks its own changes. Each
 * scalar setter ignores a value equal to the current one, calls BeginEdit while the old value is
 * still stored, writes the field, and then calls OnPropertyChanged. Rows are loaded from a
 * DbDataReader through a static map from column name to ordinal, which is built from the first
 * reader and reused until CleanupList resets it. The two parent references, VDAutoTyp and Adresse,
 * are fetched lazily from the unit of work's repositories by their foreign-key IDs, and paired
 * setters and Fixup methods keep each reference and its ID in agreement. The row version travels
 * as the SSMA_TimeStamp byte array, converted to and from ulong.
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
    /// POCO-Klasse der Tabelle CarMaVertrag.
    /// </summary>
    public partial class CarMaVertrag : CarMaVertragBase, ICarMaVertragPlain
    {
        #region Fields

        /// <summary>
        /// Primary key. While the object is new, a value of zero or below means no ID has been
        /// assigned yet, and the VertragID getter then asks GetNextId for one.
        /// </summary>
        private int _vertragID;
        private int? _vDAutoTypID;
        private int? _dokumentID;
        /// <summary>
        /// The column limit is used in three places: the Bezeichnung setter passes it to
        /// CheckStringLength, SetBezeichnungSafe cuts to it, and BezeichnungMaxLength exposes it
        /// per instance.
        /// </summary>
        public const int CBezeichnungMaxLength = 255;
        private string _bezeichnung;
        private int? _adresseID;
        public const int CVersScheinNrMaxLength = 255;
        private string _versScheinNr;
        public const int CVersArtMaxLength = 255;
        private string _versArt;
        private decimal? _selbstbeteiligung;
        private DateTime? _versichertSeit;
        private int? _sFKlasse;
        private decimal? _beitragssatz;
        private decimal? _zuschlagNachlass;
        private decimal? _preis;
        public const int CZahlweiseMaxLength = 255;
        private string _zahlweise;
        /// <summary>
        /// Details allows 4000 characters, while the other four string columns allow 255.
        /// </summary>
        public const int CDetailsMaxLength = 4000;
        private string _details;
        /// <summary>
        /// Row-version bytes. The setter compares them by content, and GetRowVersion and
        /// SetRowVersion convert them to and from ulong.
        /// </summary>
        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// These names are passed to BeginEdit and OnPropertyChanged. InitFieldIdxDict also uses
        /// them with GetOrdinal, so they must match the column names the reader returns.
        /// </summary>
        public const string CFieldVertragID = "VertragID";
        public const string CFieldVDAutoTypID = "VDAutoTypID";
        public const string CFieldDokumentID = "DokumentID";
        public const string CFieldBezeichnung = "Bezeichnung";
        public const string CFieldAdresseID = "AdresseID";
        public const string CFieldVersScheinNr = "VersScheinNr";
        public const string CFieldVersArt = "VersArt";
        public const string CFieldSelbstbeteiligung = "Selbstbeteiligung";
        public const string CFieldVersichertSeit = "VersichertSeit";
        public const string CFieldSFKlasse = "SFKlasse";
        public const string CFieldBeitragssatz = "Beitragssatz";
        public const string CFieldZuschlagNachlass = "ZuschlagNachlass";
        public const string CFieldPreis = "Preis";
        public const string CFieldZahlweise = "Zahlweise";
        public const string CFieldDetails = "Details";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Fields

        #region PocoBase-Implementierung

        /// <summary>
        /// A row loaded from storage (IsNew false) counts as having an ID even when the field is 0.
        /// A new object counts only once a positive ID is stored. This reads the field rather than
        /// the property, so calling HasId never draws a new ID.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _vertragID > 0;
        }

        /// <summary>
        /// This goes through the VertragID property, so on a new object with no ID yet the call
        /// draws one from GetNextId as a side effect.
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
                // The ID is assigned lazily, and only for new objects. For example, a new object
                // with _vertragID 0 stores the result of GetNextId(0) on the first read. Later
                // reads return that stored value without calling again, as long as it is above
                // zero.
                if (_vertragID <= 0 && IsNew)
                {
                    _vertragID = GetNextId(_vertragID);
                }
                return _vertragID;
            }
            set
            {
                // Assigning the same ID does nothing: BeginEdit is not called and no change is
                // raised.
                if (_vertragID != value)
                {
                    BeginEdit<CarMaVertrag>(CFieldVertragID);
                    _vertragID = value;
                    OnPropertyChanged(null, CFieldVertragID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? VDAutoTypID
        {
            get { return _vDAutoTypID; }
            set
            {
                try
                {
                    // The flag stays true while the ID changes. If clearing VDAutoTyp below runs
                    // FixupVDAutoTyp, its else branch then skips writing VDAutoTypID = null back
                    // into this setter. That write would otherwise overwrite the incoming value.
                    _settingFK = true;
                    if (_vDAutoTypID != value)
                    {
                        BeginEdit<CarMaVertrag>(CFieldVDAutoTypID);
                        // Reading VDAutoTyp here may load the parent from the repository using the
                        // old ID. For example, with ID 5 and a loaded parent whose ID is 5,
                        // setting 7 clears the parent and then stores 7. Setting null on a loaded
                        // parent also clears it, because 5 != null.
                        if (VDAutoTyp != null && VDAutoTyp.GetId() != value)
                        {
                            VDAutoTyp = null;
                        }
                        _vDAutoTypID = value;
                        OnPropertyChanged(null, CFieldVDAutoTypID);
                    }
                }
                finally
                {
                    // The flag is reset in finally, so an exception from BeginEdit or from the
                    // nested setter cannot leave Fixup suppressed.
                    _settingFK = false;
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
                    BeginEdit<CarMaVertrag>(CFieldDokumentID);
                    _dokumentID = value;
                    OnPropertyChanged(null, CFieldDokumentID);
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
                    BeginEdit<CarMaVertrag>(CFieldBezeichnung);
                    // The value is passed by ref, so CheckStringLength can change what is stored.
                    // It runs after the equality check, so that check compares the unchecked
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
            // This overload never throws on a cut. It stores the shortened text and reports the
            // cut.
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
            // The out parameter `cut` records whether Utils.CutStringToLength had to shorten the
            // input for the 255-character limit.
            var t = Utils.CutStringToLength(newContent, CBezeichnungMaxLength, out cut);
            // When a throw is requested, it happens before the assignment, so Bezeichnung keeps
            // its previous value.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBezeichnung,
                    MaxLength = CBezeichnungMaxLength
                };
            }
            // The result is assigned through the property, so edit tracking, the length check and
            // notification still apply. If t equals the current value nothing changes, but cut is
            // still returned.
            Bezeichnung = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual int? AdresseID
        {
            get { return _adresseID; }
            set
            {
                try
                {
                    // Same protocol as VDAutoTypID. Here, clearing a mismatched Adresse also
                    // removes this contract from that Adresse's CarMaVertragSet, through
                    // FixupAdresse.
                    _settingFK = true;
                    if (_adresseID != value)
                    {
                        BeginEdit<CarMaVertrag>(CFieldAdresseID);
                        // With AdresseID 3 and a loaded Adresse whose ID is 3, setting 8 (or null)
                        // sets Adresse to null before 8 (or null) is stored in the field.
                        if (Adresse != null && Adresse.GetId() != value)
                        {
                            Adresse = null;
                        }
                        _adresseID = value;
                        OnPropertyChanged(null, CFieldAdresseID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string VersScheinNr
        {
            get { return _versScheinNr; }
            set
            {
                if (_versScheinNr != value)
                {
                    BeginEdit<CarMaVertrag>(CFieldVersScheinNr);
                    // Same length handling as Bezeichnung, with the VersScheinNr limit of 255.
                    CheckStringLength(CVersScheinNrMaxLength, ref value, CFieldVersScheinNr);
                    _versScheinNr = value;
                    OnPropertyChanged(null, CFieldVersScheinNr);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'VersScheinNr'
        /// </summary>
        public int VersScheinNrMaxLength
        {
            get { return CVersScheinNrMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'VersScheinNr' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetVersScheinNrSafe(string newContent)
        {
            return SetVersScheinNrSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'VersScheinNr' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetVersScheinNrSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // The Safe pattern is the same as for Bezeichnung, applied to VersScheinNr.
            var t = Utils.CutStringToLength(newContent, CVersScheinNrMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldVersScheinNr,
                    MaxLength = CVersScheinNrMaxLength
                };
            }
            VersScheinNr = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string VersArt
        {
            get { return _versArt; }
            set
            {
                if (_versArt != value)
                {
                    BeginEdit<CarMaVertrag>(CFieldVersArt);
                    // The VersArt limit of 255 is passed by ref, so the stored text may differ
                    // from the value assigned.
                    CheckStringLength(CVersArtMaxLength, ref value, CFieldVersArt);
                    _versArt = value;
                    OnPropertyChanged(null, CFieldVersArt);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'VersArt'
        /// </summary>
        public int VersArtMaxLength
        {
            get { return CVersArtMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'VersArt' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetVersArtSafe(string newContent)
        {
            return SetVersArtSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'VersArt' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetVersArtSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // The value is cut to the VersArt limit. The throw, if requested, happens before
            // assignment, so nothing is stored.
            var t = Utils.CutStringToLength(newContent, CVersArtMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldVersArt,
                    MaxLength = CVersArtMaxLength
                };
            }
            VersArt = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Selbstbeteiligung
        {
            get { return _selbstbeteiligung; }
            set
            {
                // Null and non-null values are compared with lifted equality, so changing between
                // null and 0 counts as a change.
                if (_selbstbeteiligung != value)
                {
                    BeginEdit<CarMaVertrag>(CFieldSelbstbeteiligung);
                    _selbstbeteiligung = value;
                    OnPropertyChanged(null, CFieldSelbstbeteiligung);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? VersichertSeit
        {
            get { return _versichertSeit; }
            set
            {
                if (_versichertSeit != value)
                {
                    BeginEdit<CarMaVertrag>(CFieldVersichertSeit);
                    // Non-null dates are clamped into the range PocoBase.MinPocoDate to
                    // PocoBase.MaxPocoDate after BeginEdit, and null is stored as is. The equality
                    // check above compares the unclamped input. For example, any date earlier than
                    // MinPocoDate is stored as MinPocoDate.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _versichertSeit = value;
                    OnPropertyChanged(null, CFieldVersichertSeit);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? SFKlasse
        {
            get { return _sFKlasse; }
            set
            {
                if (_sFKlasse != value)
                {
                    // No range is enforced for SFKlasse: any int or null is stored.
                    BeginEdit<CarMaVertrag>(CFieldSFKlasse);
                    _sFKlasse = value;
                    OnPropertyChanged(null, CFieldSFKlasse);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Beitragssatz
        {
            get { return _beitragssatz; }
            set
            {
                if (_beitragssatz != value)
                {
                    // As with the other decimal columns, the value is stored exactly as given,
                    // with no scaling or rounding.
                    BeginEdit<CarMaVertrag>(CFieldBeitragssatz);
                    _beitragssatz = value;
                    OnPropertyChanged(null, CFieldBeitragssatz);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? ZuschlagNachlass
        {
            get { return _zuschlagNachlass; }
            set
            {
                if (_zuschlagNachlass != value)
                {
                    BeginEdit<CarMaVertrag>(CFieldZuschlagNachlass);
                    _zuschlagNachlass = value;
                    OnPropertyChanged(null, CFieldZuschlagNachlass);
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
                    BeginEdit<CarMaVertrag>(CFieldPreis);
                    _preis = value;
                    OnPropertyChanged(null, CFieldPreis);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Zahlweise
        {
            get { return _zahlweise; }
            set
            {
                if (_zahlweise != value)
                {
                    BeginEdit<CarMaVertrag>(CFieldZahlweise);
                    // The Zahlweise text goes through CheckStringLength with the 255 limit before
                    // storing.
                    CheckStringLength(CZahlweiseMaxLength, ref value, CFieldZahlweise);
                    _zahlweise = value;
                    OnPropertyChanged(null, CFieldZahlweise);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Zahlweise'
        /// </summary>
        public int ZahlweiseMaxLength
        {
            get { return CZahlweiseMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Zahlweise' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetZahlweiseSafe(string newContent)
        {
            return SetZahlweiseSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Zahlweise' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetZahlweiseSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // The value is cut to the Zahlweise limit. A throw on a cut leaves Zahlweise
            // unchanged.
            var t = Utils.CutStringToLength(newContent, CZahlweiseMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldZahlweise,
                    MaxLength = CZahlweiseMaxLength
                };
            }
            Zahlweise = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string Details
        {
            get { return _details; }
            set
            {
                if (_details != value)
                {
                    BeginEdit<CarMaVertrag>(CFieldDetails);
                    // Details is checked against its 4000-character limit instead of 255.
                    CheckStringLength(CDetailsMaxLength, ref value, CFieldDetails);
                    _details = value;
                    OnPropertyChanged(null, CFieldDetails);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Details'
        /// </summary>
        public int DetailsMaxLength
        {
            get { return CDetailsMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Details' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetDetailsSafe(string newContent)
        {
            return SetDetailsSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Details' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetDetailsSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // The value is cut to 4000 characters. As in the other Safe setters, the property
            // setter does the final store.
            var t = Utils.CutStringToLength(newContent, CDetailsMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldDetails,
                    MaxLength = CDetailsMaxLength
                };
            }
            Details = t;
            return cut;
        }

        /// <summary>
        /// Unlike the other scalar properties, this one carries no XmlIgnore or DataMember
        /// attribute.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Byte arrays are compared by content, so a new array with the same bytes is not
                // treated as a change, and null equals null.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<CarMaVertrag>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        /// <summary>
        /// This flag is shared by both foreign-key setters. It is true only while VDAutoTypID or
        /// AdresseID is being assigned.
        /// </summary>
        private bool _settingFK;

        #region VDAutoTyp
        /// <summary>
        /// While true, the VDAutoTyp getter returns the raw field without consulting the
        /// repository.
        /// </summary>
        private bool lockVDAutoTyp;
        /// <summary>
        /// Cached parent object. It can be stale relative to VDAutoTypID until the getter runs with
        /// a UnitOfWork.
        /// </summary>
        private VDAutoTyp _vDAutoTyp;

        public virtual VDAutoTyp VDAutoTyp
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupVDAutoTyp sees the new value.
                if (!lockVDAutoTyp && UnitOfWork != null)
                {
                    // The lookup runs only when a UnitOfWork is attached. With no ID, the cache is
                    // cleared. With an ID of 7 and a cached parent whose ID is 5, the parent is
                    // reloaded through GetById(7). Without a UnitOfWork, whatever is cached, for
                    // example from PreloadVDAutoTyp, is returned.
                    if (!VDAutoTypID.HasValue)
                    {
                        _vDAutoTyp = null;
                    }
                    else if (_vDAutoTyp == null || _vDAutoTyp.GetId() != VDAutoTypID.Value)
                    {
                        _vDAutoTyp = GetRepository<VDAutoTyp>().GetById(VDAutoTypID.Value);
                    }
                }
                return _vDAutoTyp;
            }
            set
            {
                // This read goes through the getter, so it may load the parent. That loaded object
                // becomes the previous value handed to FixupVDAutoTyp.
                var currentValue = VDAutoTyp;
                if (currentValue != value)
                {
                    try
                    {
                        // The lock must be set before the field is written. Otherwise the getter
                        // calls inside FixupVDAutoTyp and VDAutoTypID could reload the parent by
                        // the old ID and replace the assigned object.
                        lockVDAutoTyp = true;
                        BeginEdit<CarMaVertrag>(string.Empty);
                        _vDAutoTyp = value;
                        // Example: VDAutoTypID is 5 and a parent with ID 9 is assigned. Fixup sets
                        // VDAutoTypID to 9. Inside that setter, the locked getter returns the new
                        // parent, whose ID 9 matches, so the parent is kept and 9 is stored.
                        FixupVDAutoTyp(currentValue);
                        OnPropertyChanged(null, "VDAutoTyp");
                    }
                    finally
                    {
                        lockVDAutoTyp = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public VDAutoTyp PreloadVDAutoTyp
        {
            // A value placed here is still replaced by the VDAutoTyp getter when a UnitOfWork is
            // attached and the object's ID differs from VDAutoTypID.
            get { return _vDAutoTyp; }
            set { _vDAutoTyp = value; }
        }

        /// <summary>
        /// A non-null parent has its ID copied into VDAutoTypID. A null parent clears VDAutoTypID,
        /// except when the clearing was itself started by the VDAutoTypID setter. No collection on
        /// the parent is updated here.
        /// </summary>
        private void FixupVDAutoTyp(VDAutoTyp previousValue)
        {
            // This is read through the getter. During the setter the lock is held, so it is the
            // object just assigned.
            if (VDAutoTyp != null)
            {
                if (VDAutoTypID != VDAutoTyp.GetId())
                {
                    VDAutoTypID = VDAutoTyp.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Assigning VDAutoTyp = null directly, for example with ID 5, results in
                // VDAutoTypID null.
                VDAutoTypID = null;
            }
        }
        #endregion VDAutoTyp

        #region Adresse
        private bool lockAdresse;
        private Adresse _adresse;

        /// <summary>
        /// Same lazy-load and lock scheme as VDAutoTyp, using GetRepository&lt;Adresse&gt;() and
        /// AdresseID.
        /// </summary>
        public virtual Adresse Adresse
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupAdresse sees the new value.
                if (!lockAdresse && UnitOfWork != null)
                {
                    if (!AdresseID.HasValue)
                    {
                        _adresse = null;
                    }
                    else if (_adresse == null || _adresse.GetId() != AdresseID.Value)
                    {
                        _adresse = GetRepository<Adresse>().GetById(AdresseID.Value);
                    }
                }
                return _adresse;
            }
            set
            {
                // The previous Adresse is captured through the getter, so FixupAdresse can remove
                // this contract from that Adresse's set.
                var currentValue = Adresse;
                if (currentValue != value)
                {
                    try
                    {
                        // The lock keeps AdresseID's setter and FixupAdresse from reloading the
                        // old Adresse while the new one is being linked.
                        lockAdresse = true;
                        BeginEdit<CarMaVertrag>(string.Empty);
                        _adresse = value;
                        FixupAdresse(currentValue);
                        OnPropertyChanged(null, "Adresse");
                    }
                    finally
                    {
                        lockAdresse = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public Adresse PreloadAdresse
        {
            // Setting this does not add the contract to the Adresse's CarMaVertragSet, and it does
            // not change AdresseID.
            get { return _adresse; }
            set { _adresse = value; }
        }

        private void FixupAdresse(Adresse previousValue)
        {
            // The old parent is unlinked first. Its set is touched only when
            // CarMaVertragSetNotNull reports it as present.
            if (previousValue != null && previousValue.CarMaVertragSetNotNull)
            {
                previousValue.CarMaVertragSet.Remove(this);
            }
            if (Adresse != null)
            {
                // The Contains check keeps the contract from being added twice when the same
                // Adresse is linked again.
                if (!Adresse.CarMaVertragSet.Contains(this))
                {
                    Adresse.CarMaVertragSet.Add(this);
                }
                // After the set is updated, the foreign key is aligned with the new Adresse's ID.
                if (AdresseID != Adresse.GetId())
                {
                    AdresseID = Adresse.GetId();
                }
            }
            else if (!_settingFK)
            {
                // The ID is cleared only when the change did not start in the AdresseID setter,
                // which is already storing its own value.
                AdresseID = null;
            }
        }
        #endregion Adresse
        #endregion Navigation Properties

        #region Methods

        protected override PocoBase CreatePoco()
        {
            // Returns a new, empty CarMaVertrag for PocoBase when it needs a fresh instance of
            // this type.
            return new CarMaVertrag();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // The cached parents are dropped after the base restores state. With a UnitOfWork, the
            // next getter call then reloads them by the restored IDs.
            _vDAutoTyp = null;
            _adresse = null;
        }

        protected override ulong GetRowVersion()
        {
            // The ulong is derived from the current SSMA_TimeStamp bytes through
            // ConvertByteArrayToUInt64.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // The value is written through the property, so a changed version is edit-tracked and
            // notified. Identical bytes cause no change.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // Reading Adresse may load it from the repository before its CarMaVertragSet is reset.
            if (Adresse != null) Adresse.ResetCarMaVertragSet();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than CarMaVertrag throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            var p = destination as CarMaVertrag;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            // Fields are copied directly, so the destination's setters do not run: there is no
            // BeginEdit, no notification, and no length or date check. The timestamp array
            // reference is shared, and the cached parent objects are not copied, so the
            // destination resolves them from the IDs.
            p._vertragID = _vertragID;
            p._vDAutoTypID = _vDAutoTypID;
            p._dokumentID = _dokumentID;
            p._bezeichnung = _bezeichnung;
            p._adresseID = _adresseID;
            p._versScheinNr = _versScheinNr;
            p._versArt = _versArt;
            p._selbstbeteiligung = _selbstbeteiligung;
            p._versichertSeit = _versichertSeit;
            p._sFKlasse = _sFKlasse;
            p._beitragssatz = _beitragssatz;
            p._zuschlagNachlass = _zuschlagNachlass;
            p._preis = _preis;
            p._zahlweise = _zahlweise;
            p._details = _details;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// These are column ordinals from the reader. They are static, so every instance shares
        /// them. They fit readers with the same column layout as the one that built them.
        /// </summary>
        public static int IdxVertragID { get; private set; }
        public static int IdxVDAutoTypID { get; private set; }
        public static int IdxDokumentID { get; private set; }
        public static int IdxBezeichnung { get; private set; }
        public static int IdxAdresseID { get; private set; }
        public static int IdxVersScheinNr { get; private set; }
        public static int IdxVersArt { get; private set; }
        public static int IdxSelbstbeteiligung { get; private set; }
        public static int IdxVersichertSeit { get; private set; }
        public static int IdxSFKlasse { get; private set; }
        public static int IdxBeitragssatz { get; private set; }
        public static int IdxZuschlagNachlass { get; private set; }
        public static int IdxPreis { get; private set; }
        public static int IdxZahlweise { get; private set; }
        public static int IdxDetails { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        /// <summary>
        /// Maps each column name to its ordinal. It is null until InitFieldIdxDict first runs, and
        /// null again after the registered cleanup.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Once the map is built, it is kept, and the reader argument is not examined again.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registers the reset before filling the map, so a later cleanup forces a rebuild from
            // the next reader. The Idx properties keep their values until then.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            // GetOrdinal throws when a column is absent from the reader, so the query must return
            // every listed column.
            IdxVertragID = reader.GetOrdinal(CFieldVertragID);
            CFieldIdxDict.Add(CFieldVertragID, IdxVertragID);
            IdxVDAutoTypID = reader.GetOrdinal(CFieldVDAutoTypID);
            CFieldIdxDict.Add(CFieldVDAutoTypID, IdxVDAutoTypID);
            IdxDokumentID = reader.GetOrdinal(CFieldDokumentID);
            CFieldIdxDict.Add(CFieldDokumentID, IdxDokumentID);
            IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
            CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
            IdxAdresseID = reader.GetOrdinal(CFieldAdresseID);
            CFieldIdxDict.Add(CFieldAdresseID, IdxAdresseID);
            IdxVersScheinNr = reader.GetOrdinal(CFieldVersScheinNr);
            CFieldIdxDict.Add(CFieldVersScheinNr, IdxVersScheinNr);
            IdxVersArt = reader.GetOrdinal(CFieldVersArt);
            CFieldIdxDict.Add(CFieldVersArt, IdxVersArt);
            IdxSelbstbeteiligung = reader.GetOrdinal(CFieldSelbstbeteiligung);
            CFieldIdxDict.Add(CFieldSelbstbeteiligung, IdxSelbstbeteiligung);
            IdxVersichertSeit = reader.GetOrdinal(CFieldVersichertSeit);
            CFieldIdxDict.Add(CFieldVersichertSeit, IdxVersichertSeit);
            IdxSFKlasse = reader.GetOrdinal(CFieldSFKlasse);
            CFieldIdxDict.Add(CFieldSFKlasse, IdxSFKlasse);
            IdxBeitragssatz = reader.GetOrdinal(CFieldBeitragssatz);
            CFieldIdxDict.Add(CFieldBeitragssatz, IdxBeitragssatz);
            IdxZuschlagNachlass = reader.GetOrdinal(CFieldZuschlagNachlass);
            CFieldIdxDict.Add(CFieldZuschlagNachlass, IdxZuschlagNachlass);
            IdxPreis = reader.GetOrdinal(CFieldPreis);
            CFieldIdxDict.Add(CFieldPreis, IdxPreis);
            IdxZahlweise = reader.GetOrdinal(CFieldZahlweise);
            CFieldIdxDict.Add(CFieldZahlweise, IdxZahlweise);
            IdxDetails = reader.GetOrdinal(CFieldDetails);
            CFieldIdxDict.Add(CFieldDetails, IdxDetails);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The map is built lazily from the first reader used for loading.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            var preader = new PocoDataReader(reader);
            // Values are written into the fields by ref, without going through the setters.
            // Loading therefore records no edits, raises no notifications, and skips length and
            // date checks. The cached parent objects are left as they are.
            preader.SetValue(ref _vertragID, IdxVertragID);
            preader.SetValue(ref _vDAutoTypID, IdxVDAutoTypID);
            preader.SetValue(ref _dokumentID, IdxDokumentID);
            preader.SetValue(ref _bezeichnung, IdxBezeichnung);
            preader.SetValue(ref _adresseID, IdxAdresseID);
            preader.SetValue(ref _versScheinNr, IdxVersScheinNr);
            preader.SetValue(ref _versArt, IdxVersArt);
            preader.SetValue(ref _selbstbeteiligung, IdxSelbstbeteiligung);
            preader.SetValue(ref _versichertSeit, IdxVersichertSeit);
            preader.SetValue(ref _sFKlasse, IdxSFKlasse);
            preader.SetValue(ref _beitragssatz, IdxBeitragssatz);
            preader.SetValue(ref _zuschlagNachlass, IdxZuschlagNachlass);
            preader.SetValue(ref _preis, IdxPreis);
            preader.SetValue(ref _zahlweise, IdxZahlweise);
            preader.SetValue(ref _details, IdxDetails);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        public override void AddToRepository()
        {
            // Without a UnitOfWork or a repository, the call does nothing and reports nothing.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<CarMaVertrag>();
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
            // Clearing VDAutoTyp goes through its setter. FixupVDAutoTyp then sets VDAutoTypID to
            // null, because _settingFK is false at this point.
            VDAutoTyp = null;
            // Clearing Adresse removes this contract from the old Adresse's CarMaVertragSet and
            // sets AdresseID to null.
            Adresse = null;
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            // Only parents are reported. A request for any other type returns an empty list.
            var result = new List<ILinkedEntity>();
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                if (VDAutoTypID.HasValue)
                {
                    // The entry is added only when the ID has a value. Reading VDAutoTyp may load
                    // the parent from the repository.
                    result.Add(new LinkedEntity { Entity = VDAutoTyp, IsSet = false, Name = "VDAutoTyp", Id = VDAutoTypID, IdName = CFieldVDAutoTypID });
                }
                if (AdresseID.HasValue)
                {
                    // The Adresse entry follows the same rule, carrying the ID and the
                    // CFieldAdresseID column name.
                    result.Add(new LinkedEntity { Entity = Adresse, IsSet = false, Name = "Adresse", Id = AdresseID, IdName = CFieldAdresseID });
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
