/*
 * Maps one row of the VDAutoTyp table onto a change-tracked object and links it to five kinds of
 * dependent rows. Each scalar setter does nothing for an unchanged value; otherwise it calls
 * BeginEdit before writing and OnPropertyChanged after. Text setters also pass the value through
 * CheckStringLength, and date setters clamp it to the PocoBase date range. Rows from the database
 * are read by InternalLoadDataFromReader, which builds a static column-ordinal cache on first use
 * and then writes the backing fields directly, bypassing the setters. The five child collections
 * are either loaded lazily per instance from the unit of work or filled in bulk by the static
 * Preload methods. A CollectionChanged handler on each collection keeps every child's VDAutoTyp
 * back-reference in step with membership.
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
    /// POCO-Klasse der Tabelle VDAutoTyp.
    /// </summary>
    public partial class VDAutoTyp : VDAutoTypBase, IVDAutoTypPlain
    {
        #region Fields

        /// <summary>
        /// Backing field for the key. A value of 0 or below on a new object means no id has been
        /// assigned yet, and the first read of the VDAutoTypID property fills it.
        /// </summary>
        private int _vDAutoTypID;
        /// <summary>
        /// Limit for Name. It is passed to CheckStringLength in the setter and to
        /// Utils.CutStringToLength in SetNameSafe, and it is exposed through NameMaxLength. Every
        /// text column in this class uses the same value of 255.
        /// </summary>
        public const int CNameMaxLength = 255;
        private string _name;
        public const int CBeschreibungMaxLength = 255;
        private string _beschreibung;
        /// <summary>
        /// Nullable dates such as this one are clamped to the PocoBase date range when set through
        /// their property. Values loaded from a reader or copied by CopyTo are stored as they come.
        /// </summary>
        private DateTime? _versicherungsbeginn;
        private DateTime? _kaufdatum;
        /// <summary>
        /// Kilometerstand, FahrleistungPA, Kaufpreis and Jahresbetrag are nullable decimals whose
        /// setters apply no range or sign check.
        /// </summary>
        private decimal? _kilometerstand;
        private decimal? _fahrleistungPA;
        /// <summary>
        /// The nullable ints in this block have setters that only compare, edit and notify. Null is
        /// a distinct value, so changing 7 to null counts as a change.
        /// </summary>
        private int? _herstellerID;
        public const int CHerstellerMaxLength = 255;
        private string _hersteller;
        private int? _modellID;
        public const int CModellMaxLength = 255;
        private string _modell;
        private int? _hubraum;
        private int? _getriebe;
        private int? _baujahr;
        private int? _pS;
        private int? _kW;
        private int? _onlineVerbraucherID;
        private int? _schluesselZu1;
        private int? _schluesselZu2;
        public const int CSchluesselZu3MaxLength = 255;
        private string _schluesselZu3;
        public const int CFahrzeugartMaxLength = 255;
        private string _fahrzeugart;
        public const int CKennzeichenMaxLength = 255;
        private string _kennzeichen;
        public const int CEmissionsgruppeMaxLength = 255;
        private string _emissionsgruppe;
        public const int CFahrzIdentNrMaxLength = 255;
        private string _fahrzIdentNr;
        public const int CFarbeMaxLength = 255;
        private string _farbe;
        private DateTime? _erstzulassung;
        private decimal? _kaufpreis;
        public const int CZustandMaxLength = 255;
        private string _zustand;
        private DateTime? _tUEV;
        private DateTime? _aSU;
        public const int CBereifungVornMaxLength = 255;
        private string _bereifungVorn;
        public const int CBereifungHintenMaxLength = 255;
        private string _bereifungHinten;
        public const int CBereifungOderVornMaxLength = 255;
        private string _bereifungOderVorn;
        public const int CBereifungOderHintenMaxLength = 255;
        private string _bereifungOderHinten;
        public const int CSteuerNrMaxLength = 255;
        private string _steuerNr;
        private decimal? _jahresbetrag;
        public const int CKraftstoffartMaxLength = 255;
        private string _kraftstoffart;
        /// <summary>
        /// Non-nullable flag, so a freshly created object starts with false.
        /// </summary>
        private bool _inactive;
        /// <summary>
        /// Row-version bytes. GetRowVersion and SetRowVersion convert between this array and the
        /// ulong that PocoBase works with.
        /// </summary>
        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// Column names, each with several uses. Each is the lookup name for reader ordinals, the
        /// key in CFieldIdxDict, and the field name passed to BeginEdit, CheckStringLength and
        /// OnPropertyChanged. Each must match the column name the data reader returns, or
        /// GetOrdinal fails on the first load.
        /// </summary>
        public const string CFieldVDAutoTypID = "VDAutoTypID";
        public const string CFieldName = "Name";
        public const string CFieldBeschreibung = "Beschreibung";
        public const string CFieldVersicherungsbeginn = "Versicherungsbeginn";
        public const string CFieldKaufdatum = "Kaufdatum";
        public const string CFieldKilometerstand = "Kilometerstand";
        public const string CFieldFahrleistungPA = "FahrleistungPA";
        public const string CFieldHerstellerID = "HerstellerID";
        public const string CFieldHersteller = "Hersteller";
        public const string CFieldModellID = "ModellID";
        public const string CFieldModell = "Modell";
        public const string CFieldHubraum = "Hubraum";
        public const string CFieldGetriebe = "Getriebe";
        public const string CFieldBaujahr = "Baujahr";
        public const string CFieldPS = "PS";
        public const string CFieldKW = "KW";
        public const string CFieldOnlineVerbraucherID = "OnlineVerbraucherID";
        public const string CFieldSchluesselZu1 = "SchluesselZu1";
        public const string CFieldSchluesselZu2 = "SchluesselZu2";
        public const string CFieldSchluesselZu3 = "SchluesselZu3";
        public const string CFieldFahrzeugart = "Fahrzeugart";
        public const string CFieldKennzeichen = "Kennzeichen";
        public const string CFieldEmissionsgruppe = "Emissionsgruppe";
        public const string CFieldFahrzIdentNr = "FahrzIdentNr";
        public const string CFieldFarbe = "Farbe";
        public const string CFieldErstzulassung = "Erstzulassung";
        public const string CFieldKaufpreis = "Kaufpreis";
        public const string CFieldZustand = "Zustand";
        public const string CFieldTUEV = "TUEV";
        public const string CFieldASU = "ASU";
        public const string CFieldBereifungVorn = "BereifungVorn";
        public const string CFieldBereifungHinten = "BereifungHinten";
        public const string CFieldBereifungOderVorn = "BereifungOderVorn";
        public const string CFieldBereifungOderHinten = "BereifungOderHinten";
        public const string CFieldSteuerNr = "SteuerNr";
        public const string CFieldJahresbetrag = "Jahresbetrag";
        public const string CFieldKraftstoffart = "Kraftstoffart";
        public const string CFieldInactive = "Inactive";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Fields

        #region PocoBase-Implementierung

        /// <summary>
        /// Returns true for any object that is not new, whatever its id, and for a new object only
        /// once a positive id is present. Reading _vDAutoTypID rather than the property keeps this
        /// check free of side effects, so calling HasId never allocates an id.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _vDAutoTypID > 0;
        }

        /// <summary>
        /// Goes through the VDAutoTypID getter, so on a new object without an id this call
        /// allocates one via GetNextId. The navigation getters only call it after HasId has
        /// returned true, which avoids that allocation there.
        /// </summary>
        public override int GetId()
        {
            return VDAutoTypID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        /// <summary>
        /// Reading the key has a side effect. On a new object whose id is 0 or below, the first
        /// read asks GetNextId for a value and keeps it, so later reads return the same number
        /// without asking again.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int VDAutoTypID
        {
            get
            {
                // Both conditions are needed. A loaded object with id 0 keeps that id, and a new
                // object that already holds a positive id is not renumbered. Example: on a new
                // object with _vDAutoTypID = 0, GetNextId(0) is called and its result stored; if
                // that result is above 0, a second read skips the call and returns it.
                if (_vDAutoTypID <= 0 && IsNew)
                {
                    _vDAutoTypID = GetNextId(_vDAutoTypID);
                }
                return _vDAutoTypID;
            }
            set
            {
                // Assigning the value already held does nothing: no edit is started and no change
                // is reported.
                if (_vDAutoTypID != value)
                {
                    // BeginEdit is called while the field still holds the old value, before the
                    // assignment below.
                    BeginEdit<VDAutoTyp>(CFieldVDAutoTypID);
                    _vDAutoTypID = value;
                    OnPropertyChanged(null, CFieldVDAutoTypID);
                }
            }
        }

        /// <summary>
        /// Same shape as the key setter, with a length check placed between BeginEdit and the
        /// assignment.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Name
        {
            get { return _name; }
            set
            {
                // Ordinary string comparison by content, so equal text from a different instance
                // is no change. Null and the empty string count as different.
                if (_name != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldName);
                    // CheckStringLength receives value by ref, so it can replace the text before
                    // it is stored; the field gets whatever it leaves in value.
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
            // Gives callers holding an instance the same limit as the constant.
            get { return CNameMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Name' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNameSafe(string newContent)
        {
            // Defaults to truncating without an exception.
            return SetNameSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Name' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNameSafe(string newContent, bool exceptOnCut)
        {
            // Utils.CutStringToLength reports through cut whether the input exceeded the limit; t
            // is the text that will be stored.
            bool cut;
            var t = Utils.CutStringToLength(newContent, CNameMaxLength, out cut);
            // With exceptOnCut set, the throw happens before Name is assigned, so an overlong
            // input leaves the property unchanged. Without it, the shortened text is stored and
            // true is returned.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldName,
                    MaxLength = CNameMaxLength
                };
            }
            // Assigns through the property rather than the field, so change tracking and the
            // setter's own CheckStringLength call still apply.
            Name = t;
            // Example: a 300-character input with exceptOnCut false stores the shortened text and
            // returns true. A 10-character input is stored as given and returns false.
            return cut;
        }

        /// <summary>
        /// Free-text column with the same limit as Name and the same order of compare, BeginEdit,
        /// length check, store and notify.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Beschreibung
        {
            get { return _beschreibung; }
            set
            {
                if (_beschreibung != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldBeschreibung);
                    // The length check runs after BeginEdit, so the started edit has already seen
                    // the old text even if the new text gets adjusted.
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
            get { return CBeschreibungMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Beschreibung' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBeschreibungSafe(string newContent)
        {
            // Same overload pattern as SetNameSafe: truncation without an exception.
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
            var t = Utils.CutStringToLength(newContent, CBeschreibungMaxLength, out cut);
            // Throws before the assignment, leaving Beschreibung as it was.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBeschreibung,
                    MaxLength = CBeschreibungMaxLength
                };
            }
            // Through the property, so an unchanged result after cutting starts no edit.
            Beschreibung = t;
            return cut;
        }

        /// <summary>
        /// Date setters compare first and clamp afterwards.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual DateTime? Versicherungsbeginn
        {
            get { return _versicherungsbeginn; }
            set
            {
                // The comparison uses the unclamped input. Assigning an out-of-range date to a
                // field that already holds the matching bound therefore still starts an edit and
                // raises a notification, even though the stored value stays the same.
                if (_versicherungsbeginn != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldVersicherungsbeginn);
                    // Out-of-range dates are pulled to the nearest bound instead of being
                    // rejected. A date earlier than PocoBase.MinPocoDate becomes MinPocoDate, a
                    // date later than MaxPocoDate becomes MaxPocoDate, and null passes through
                    // unchanged.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _versicherungsbeginn = value;
                    OnPropertyChanged(null, CFieldVersicherungsbeginn);
                }
            }
        }

        /// <summary>
        /// Same clamp-after-compare pattern as Versicherungsbeginn.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual DateTime? Kaufdatum
        {
            get { return _kaufdatum; }
            set
            {
                if (_kaufdatum != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldKaufdatum);
                    // Example: a date before MinPocoDate is stored as MinPocoDate, and
                    // OnPropertyChanged still reports the field as changed.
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

        /// <summary>
        /// No range check: negative or very large readings are stored as given.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual decimal? Kilometerstand
        {
            get { return _kilometerstand; }
            set
            {
                if (_kilometerstand != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldKilometerstand);
                    _kilometerstand = value;
                    OnPropertyChanged(null, CFieldKilometerstand);
                }
            }
        }

        /// <summary>
        /// Same unchecked pattern as Kilometerstand.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual decimal? FahrleistungPA
        {
            get { return _fahrleistungPA; }
            set
            {
                if (_fahrleistungPA != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldFahrleistungPA);
                    _fahrleistungPA = value;
                    OnPropertyChanged(null, CFieldFahrleistungPA);
                }
            }
        }

        /// <summary>
        /// Plain nullable id. Nothing in this class keeps it in step with the Hersteller text.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int? HerstellerID
        {
            get { return _herstellerID; }
            set
            {
                if (_herstellerID != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldHerstellerID);
                    _herstellerID = value;
                    OnPropertyChanged(null, CFieldHerstellerID);
                }
            }
        }

        /// <summary>
        /// Text stored independently of HerstellerID, with the shared 255 limit.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Hersteller
        {
            get { return _hersteller; }
            set
            {
                if (_hersteller != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldHersteller);
                    // May shorten value through the ref parameter before it is stored.
                    CheckStringLength(CHerstellerMaxLength, ref value, CFieldHersteller);
                    _hersteller = value;
                    OnPropertyChanged(null, CFieldHersteller);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Hersteller'
        /// </summary>
        public int HerstellerMaxLength
        {
            get { return CHerstellerMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Hersteller' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetHerstellerSafe(string newContent)
        {
            // Truncates silently.
            return SetHerstellerSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Hersteller' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetHerstellerSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CHerstellerMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldHersteller,
                    MaxLength = CHerstellerMaxLength
                };
            }
            Hersteller = t;
            return cut;
        }

        /// <summary>
        /// Stored independently of the Modell text, like HerstellerID is of Hersteller.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int? ModellID
        {
            get { return _modellID; }
            set
            {
                if (_modellID != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldModellID);
                    _modellID = value;
                    OnPropertyChanged(null, CFieldModellID);
                }
            }
        }

        /// <summary>
        /// Same text-setter pattern as Hersteller.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Modell
        {
            get { return _modell; }
            set
            {
                if (_modell != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldModell);
                    CheckStringLength(CModellMaxLength, ref value, CFieldModell);
                    _modell = value;
                    OnPropertyChanged(null, CFieldModell);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Modell'
        /// </summary>
        public int ModellMaxLength
        {
            get { return CModellMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Modell' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetModellSafe(string newContent)
        {
            // Truncates silently.
            return SetModellSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Modell' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetModellSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CModellMaxLength, out cut);
            // Throws before assigning, so Modell keeps its previous text.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldModell,
                    MaxLength = CModellMaxLength
                };
            }
            Modell = t;
            return cut;
        }

        /// <summary>
        /// The int? properties from here to SchluesselZu2 share one shape: lifted comparison, then
        /// edit, store and notify, with no range check.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int? Hubraum
        {
            get { return _hubraum; }
            set
            {
                // Lifted comparison: null versus 0 is a change, null versus null is not.
                if (_hubraum != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldHubraum);
                    _hubraum = value;
                    OnPropertyChanged(null, CFieldHubraum);
                }
            }
        }

        /// <summary>
        /// Same int? pattern; any integer, including negatives, is accepted.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int? Getriebe
        {
            get { return _getriebe; }
            set
            {
                if (_getriebe != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldGetriebe);
                    _getriebe = value;
                    OnPropertyChanged(null, CFieldGetriebe);
                }
            }
        }

        /// <summary>
        /// No plausibility check on the year; any int or null is stored.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int? Baujahr
        {
            get { return _baujahr; }
            set
            {
                if (_baujahr != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldBaujahr);
                    _baujahr = value;
                    OnPropertyChanged(null, CFieldBaujahr);
                }
            }
        }

        /// <summary>
        /// Stored independently of KW; this class converts nothing between the two.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int? PS
        {
            get { return _pS; }
            set
            {
                if (_pS != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldPS);
                    _pS = value;
                    OnPropertyChanged(null, CFieldPS);
                }
            }
        }

        /// <summary>
        /// Independent of PS; setting one never updates the other.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int? KW
        {
            get { return _kW; }
            set
            {
                if (_kW != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldKW);
                    _kW = value;
                    OnPropertyChanged(null, CFieldKW);
                }
            }
        }

        /// <summary>
        /// Kept as a plain nullable int. This class declares no navigation property for it.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int? OnlineVerbraucherID
        {
            get { return _onlineVerbraucherID; }
            set
            {
                if (_onlineVerbraucherID != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldOnlineVerbraucherID);
                    _onlineVerbraucherID = value;
                    OnPropertyChanged(null, CFieldOnlineVerbraucherID);
                }
            }
        }

        /// <summary>
        /// SchluesselZu1 and SchluesselZu2 are numeric, unlike SchluesselZu3, which is text.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int? SchluesselZu1
        {
            get { return _schluesselZu1; }
            set
            {
                if (_schluesselZu1 != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldSchluesselZu1);
                    _schluesselZu1 = value;
                    OnPropertyChanged(null, CFieldSchluesselZu1);
                }
            }
        }

        /// <summary>
        /// Same int? pattern as SchluesselZu1.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int? SchluesselZu2
        {
            get { return _schluesselZu2; }
            set
            {
                if (_schluesselZu2 != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldSchluesselZu2);
                    _schluesselZu2 = value;
                    OnPropertyChanged(null, CFieldSchluesselZu2);
                }
            }
        }

        /// <summary>
        /// Being text, unlike SchluesselZu1 and SchluesselZu2, this one gets the length check and
        /// the Safe setters.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string SchluesselZu3
        {
            get { return _schluesselZu3; }
            set
            {
                if (_schluesselZu3 != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldSchluesselZu3);
                    CheckStringLength(CSchluesselZu3MaxLength, ref value, CFieldSchluesselZu3);
                    _schluesselZu3 = value;
                    OnPropertyChanged(null, CFieldSchluesselZu3);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'SchluesselZu3'
        /// </summary>
        public int SchluesselZu3MaxLength
        {
            get { return CSchluesselZu3MaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'SchluesselZu3' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetSchluesselZu3Safe(string newContent)
        {
            // Truncates silently.
            return SetSchluesselZu3Safe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'SchluesselZu3' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetSchluesselZu3Safe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CSchluesselZu3MaxLength, out cut);
            // Throws before the assignment, leaving SchluesselZu3 unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldSchluesselZu3,
                    MaxLength = CSchluesselZu3MaxLength
                };
            }
            SchluesselZu3 = t;
            return cut;
        }

        /// <summary>
        /// Same text-setter pattern, with the shared limit.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Fahrzeugart
        {
            get { return _fahrzeugart; }
            set
            {
                if (_fahrzeugart != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldFahrzeugart);
                    CheckStringLength(CFahrzeugartMaxLength, ref value, CFieldFahrzeugart);
                    _fahrzeugart = value;
                    OnPropertyChanged(null, CFieldFahrzeugart);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Fahrzeugart'
        /// </summary>
        public int FahrzeugartMaxLength
        {
            get { return CFahrzeugartMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Fahrzeugart' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetFahrzeugartSafe(string newContent)
        {
            // Truncates silently.
            return SetFahrzeugartSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Fahrzeugart' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetFahrzeugartSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CFahrzeugartMaxLength, out cut);
            // Throws before the assignment, leaving Fahrzeugart unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldFahrzeugart,
                    MaxLength = CFahrzeugartMaxLength
                };
            }
            Fahrzeugart = t;
            return cut;
        }

        /// <summary>
        /// Text column, stored with the shared length check; no format of the value is enforced
        /// here.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Kennzeichen
        {
            get { return _kennzeichen; }
            set
            {
                if (_kennzeichen != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldKennzeichen);
                    CheckStringLength(CKennzeichenMaxLength, ref value, CFieldKennzeichen);
                    _kennzeichen = value;
                    OnPropertyChanged(null, CFieldKennzeichen);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Kennzeichen'
        /// </summary>
        public int KennzeichenMaxLength
        {
            get { return CKennzeichenMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kennzeichen' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKennzeichenSafe(string newContent)
        {
            // Truncates silently.
            return SetKennzeichenSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kennzeichen' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKennzeichenSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CKennzeichenMaxLength, out cut);
            // Throws before the assignment, leaving Kennzeichen unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldKennzeichen,
                    MaxLength = CKennzeichenMaxLength
                };
            }
            Kennzeichen = t;
            return cut;
        }

        /// <summary>
        /// Same text-setter pattern as the others.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Emissionsgruppe
        {
            get { return _emissionsgruppe; }
            set
            {
                if (_emissionsgruppe != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldEmissionsgruppe);
                    CheckStringLength(CEmissionsgruppeMaxLength, ref value, CFieldEmissionsgruppe);
                    _emissionsgruppe = value;
                    OnPropertyChanged(null, CFieldEmissionsgruppe);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Emissionsgruppe'
        /// </summary>
        public int EmissionsgruppeMaxLength
        {
            get { return CEmissionsgruppeMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Emissionsgruppe' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetEmissionsgruppeSafe(string newContent)
        {
            // Truncates silently.
            return SetEmissionsgruppeSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Emissionsgruppe' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetEmissionsgruppeSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CEmissionsgruppeMaxLength, out cut);
            // Throws before the assignment, leaving Emissionsgruppe unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldEmissionsgruppe,
                    MaxLength = CEmissionsgruppeMaxLength
                };
            }
            Emissionsgruppe = t;
            return cut;
        }

        /// <summary>
        /// Text with the shared limit; no format or checksum is enforced here.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string FahrzIdentNr
        {
            get { return _fahrzIdentNr; }
            set
            {
                if (_fahrzIdentNr != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldFahrzIdentNr);
                    CheckStringLength(CFahrzIdentNrMaxLength, ref value, CFieldFahrzIdentNr);
                    _fahrzIdentNr = value;
                    OnPropertyChanged(null, CFieldFahrzIdentNr);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'FahrzIdentNr'
        /// </summary>
        public int FahrzIdentNrMaxLength
        {
            get { return CFahrzIdentNrMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'FahrzIdentNr' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetFahrzIdentNrSafe(string newContent)
        {
            // Truncates silently.
            return SetFahrzIdentNrSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'FahrzIdentNr' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetFahrzIdentNrSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CFahrzIdentNrMaxLength, out cut);
            // Throws before the assignment, leaving FahrzIdentNr unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldFahrzIdentNr,
                    MaxLength = CFahrzIdentNrMaxLength
                };
            }
            FahrzIdentNr = t;
            return cut;
        }

        /// <summary>
        /// Same text-setter pattern.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Farbe
        {
            get { return _farbe; }
            set
            {
                if (_farbe != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldFarbe);
                    CheckStringLength(CFarbeMaxLength, ref value, CFieldFarbe);
                    _farbe = value;
                    OnPropertyChanged(null, CFieldFarbe);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Farbe'
        /// </summary>
        public int FarbeMaxLength
        {
            get { return CFarbeMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Farbe' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetFarbeSafe(string newContent)
        {
            // Truncates silently.
            return SetFarbeSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Farbe' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetFarbeSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CFarbeMaxLength, out cut);
            // Throws before the assignment, leaving Farbe unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldFarbe,
                    MaxLength = CFarbeMaxLength
                };
            }
            Farbe = t;
            return cut;
        }

        /// <summary>
        /// Another clamped date; the comparison with the old value happens before clamping.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual DateTime? Erstzulassung
        {
            get { return _erstzulassung; }
            set
            {
                if (_erstzulassung != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldErstzulassung);
                    // Example: a value past MaxPocoDate is stored as MaxPocoDate, and null is
                    // stored as null.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _erstzulassung = value;
                    OnPropertyChanged(null, CFieldErstzulassung);
                }
            }
        }

        /// <summary>
        /// Nullable decimal with no sign or range check.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual decimal? Kaufpreis
        {
            get { return _kaufpreis; }
            set
            {
                if (_kaufpreis != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldKaufpreis);
                    _kaufpreis = value;
                    OnPropertyChanged(null, CFieldKaufpreis);
                }
            }
        }

        /// <summary>
        /// Same text-setter pattern.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Zustand
        {
            get { return _zustand; }
            set
            {
                if (_zustand != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldZustand);
                    CheckStringLength(CZustandMaxLength, ref value, CFieldZustand);
                    _zustand = value;
                    OnPropertyChanged(null, CFieldZustand);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Zustand'
        /// </summary>
        public int ZustandMaxLength
        {
            get { return CZustandMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Zustand' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetZustandSafe(string newContent)
        {
            // Truncates silently.
            return SetZustandSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Zustand' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetZustandSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CZustandMaxLength, out cut);
            // Throws before the assignment, leaving Zustand unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldZustand,
                    MaxLength = CZustandMaxLength
                };
            }
            Zustand = t;
            return cut;
        }

        /// <summary>
        /// Clamped date, same rules as Erstzulassung.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual DateTime? TUEV
        {
            get { return _tUEV; }
            set
            {
                if (_tUEV != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldTUEV);
                    // Values outside the PocoBase range are pulled to the nearest bound.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _tUEV = value;
                    OnPropertyChanged(null, CFieldTUEV);
                }
            }
        }

        /// <summary>
        /// Clamped date, same rules as TUEV.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual DateTime? ASU
        {
            get { return _aSU; }
            set
            {
                if (_aSU != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldASU);
                    // Values outside the PocoBase range are pulled to the nearest bound.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _aSU = value;
                    OnPropertyChanged(null, CFieldASU);
                }
            }
        }

        /// <summary>
        /// The four Bereifung texts are separate columns, each with its own length check and Safe
        /// setters.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string BereifungVorn
        {
            get { return _bereifungVorn; }
            set
            {
                if (_bereifungVorn != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldBereifungVorn);
                    CheckStringLength(CBereifungVornMaxLength, ref value, CFieldBereifungVorn);
                    _bereifungVorn = value;
                    OnPropertyChanged(null, CFieldBereifungVorn);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'BereifungVorn'
        /// </summary>
        public int BereifungVornMaxLength
        {
            get { return CBereifungVornMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BereifungVorn' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBereifungVornSafe(string newContent)
        {
            // Truncates silently.
            return SetBereifungVornSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BereifungVorn' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBereifungVornSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CBereifungVornMaxLength, out cut);
            // Throws before the assignment, leaving BereifungVorn unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBereifungVorn,
                    MaxLength = CBereifungVornMaxLength
                };
            }
            BereifungVorn = t;
            return cut;
        }

        /// <summary>
        /// Same text-setter pattern as BereifungVorn.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string BereifungHinten
        {
            get { return _bereifungHinten; }
            set
            {
                if (_bereifungHinten != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldBereifungHinten);
                    CheckStringLength(CBereifungHintenMaxLength, ref value, CFieldBereifungHinten);
                    _bereifungHinten = value;
                    OnPropertyChanged(null, CFieldBereifungHinten);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'BereifungHinten'
        /// </summary>
        public int BereifungHintenMaxLength
        {
            get { return CBereifungHintenMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BereifungHinten' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBereifungHintenSafe(string newContent)
        {
            // Truncates silently.
            return SetBereifungHintenSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BereifungHinten' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBereifungHintenSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CBereifungHintenMaxLength, out cut);
            // Throws before the assignment, leaving BereifungHinten unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBereifungHinten,
                    MaxLength = CBereifungHintenMaxLength
                };
            }
            BereifungHinten = t;
            return cut;
        }

        /// <summary>
        /// Same text-setter pattern; independent of BereifungVorn.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string BereifungOderVorn
        {
            get { return _bereifungOderVorn; }
            set
            {
                if (_bereifungOderVorn != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldBereifungOderVorn);
                    CheckStringLength(CBereifungOderVornMaxLength, ref value, CFieldBereifungOderVorn);
                    _bereifungOderVorn = value;
                    OnPropertyChanged(null, CFieldBereifungOderVorn);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'BereifungOderVorn'
        /// </summary>
        public int BereifungOderVornMaxLength
        {
            get { return CBereifungOderVornMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BereifungOderVorn' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBereifungOderVornSafe(string newContent)
        {
            // Truncates silently.
            return SetBereifungOderVornSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BereifungOderVorn' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBereifungOderVornSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CBereifungOderVornMaxLength, out cut);
            // Throws before the assignment, leaving BereifungOderVorn unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBereifungOderVorn,
                    MaxLength = CBereifungOderVornMaxLength
                };
            }
            BereifungOderVorn = t;
            return cut;
        }

        /// <summary>
        /// Same text-setter pattern; independent of BereifungHinten.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string BereifungOderHinten
        {
            get { return _bereifungOderHinten; }
            set
            {
                if (_bereifungOderHinten != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldBereifungOderHinten);
                    CheckStringLength(CBereifungOderHintenMaxLength, ref value, CFieldBereifungOderHinten);
                    _bereifungOderHinten = value;
                    OnPropertyChanged(null, CFieldBereifungOderHinten);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'BereifungOderHinten'
        /// </summary>
        public int BereifungOderHintenMaxLength
        {
            get { return CBereifungOderHintenMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BereifungOderHinten' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBereifungOderHintenSafe(string newContent)
        {
            // Truncates silently.
            return SetBereifungOderHintenSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BereifungOderHinten' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBereifungOderHintenSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CBereifungOderHintenMaxLength, out cut);
            // Throws before the assignment, leaving BereifungOderHinten unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBereifungOderHinten,
                    MaxLength = CBereifungOderHintenMaxLength
                };
            }
            BereifungOderHinten = t;
            return cut;
        }

        /// <summary>
        /// Text column with the shared limit; no format check.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string SteuerNr
        {
            get { return _steuerNr; }
            set
            {
                if (_steuerNr != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldSteuerNr);
                    CheckStringLength(CSteuerNrMaxLength, ref value, CFieldSteuerNr);
                    _steuerNr = value;
                    OnPropertyChanged(null, CFieldSteuerNr);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'SteuerNr'
        /// </summary>
        public int SteuerNrMaxLength
        {
            get { return CSteuerNrMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'SteuerNr' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetSteuerNrSafe(string newContent)
        {
            // Truncates silently.
            return SetSteuerNrSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'SteuerNr' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetSteuerNrSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CSteuerNrMaxLength, out cut);
            // Throws before the assignment, leaving SteuerNr unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldSteuerNr,
                    MaxLength = CSteuerNrMaxLength
                };
            }
            SteuerNr = t;
            return cut;
        }

        /// <summary>
        /// Nullable decimal with no sign or range check.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual decimal? Jahresbetrag
        {
            get { return _jahresbetrag; }
            set
            {
                if (_jahresbetrag != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldJahresbetrag);
                    _jahresbetrag = value;
                    OnPropertyChanged(null, CFieldJahresbetrag);
                }
            }
        }

        /// <summary>
        /// Same text-setter pattern.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Kraftstoffart
        {
            get { return _kraftstoffart; }
            set
            {
                if (_kraftstoffart != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldKraftstoffart);
                    CheckStringLength(CKraftstoffartMaxLength, ref value, CFieldKraftstoffart);
                    _kraftstoffart = value;
                    OnPropertyChanged(null, CFieldKraftstoffart);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Kraftstoffart'
        /// </summary>
        public int KraftstoffartMaxLength
        {
            get { return CKraftstoffartMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kraftstoffart' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKraftstoffartSafe(string newContent)
        {
            // Truncates silently.
            return SetKraftstoffartSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kraftstoffart' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKraftstoffartSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CKraftstoffartMaxLength, out cut);
            // Throws before the assignment, leaving Kraftstoffart unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldKraftstoffart,
                    MaxLength = CKraftstoffartMaxLength
                };
            }
            Kraftstoffart = t;
            return cut;
        }

        /// <summary>
        /// Setting false on a fresh object is a no-op, because the field already defaults to false.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual bool Inactive
        {
            get { return _inactive; }
            set
            {
                if (_inactive != value)
                {
                    BeginEdit<VDAutoTyp>(CFieldInactive);
                    _inactive = value;
                    OnPropertyChanged(null, CFieldInactive);
                }
            }
        }

        /// <summary>
        /// Carries neither XmlIgnore nor DataMember, unlike the other scalar properties.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Arrays are compared by content through StructuralEqualityComparer, so a new
                // array with the same bytes is not a change. Two nulls are equal, but a null array
                // and an empty one are not.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<VDAutoTyp>(CFieldSSMA_TimeStamp);
                    // The caller's array instance is stored, so later writes into that array
                    // change this field without passing through the setter.
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        #region CarMaFahrtenbuches
        /// <summary>
        /// Null means the set is not loaded yet. The lazy getter and PreloadCarMaFahrtenbuches fill
        /// this field; ResetCarMaFahrtenbuches and RestorePocoState clear it.
        /// </summary>
        private FixupCollection<CarMaFahrtenbuch> _carMaFahrtenbuches;

        /// <summary>
        /// Lets callers test whether the set is loaded without triggering the query in the getter.
        /// UpdateNavPropsOnDelete relies on this check.
        /// </summary>
        public bool CarMaFahrtenbuchesNotNull
        {
            get { return _carMaFahrtenbuches != null; }
        }

        /// <summary>
        /// Löscht die Menge 'CarMaFahrtenbuches'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetCarMaFahrtenbuches()
        {
            // Only the field is cleared. The children are not touched, so their VDAutoTyp
            // references stay as they are.
            _carMaFahrtenbuches = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<CarMaFahrtenbuch> CarMaFahrtenbuches
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_carMaFahrtenbuches == null)
                {
                    var list = new FixupCollection<CarMaFahrtenbuch>();
                    // Without a unit of work the set comes back empty but is still cached. A later
                    // access does not retry even after a unit of work is attached, until
                    // ResetCarMaFahrtenbuches clears it.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<CarMaFahrtenbuch>();
                        // HasId decides the query. With an id, children are matched by their
                        // VDAutoTypID value; a new object without an id is matched by reference on
                        // the child's VDAutoTyp property.
                        if (HasId())
                        {
                            var id = GetId();
                            // The id is taken into a local before the lambda, so the filter
                            // compares against a fixed int rather than re-reading the property.
                            var listItems = repository.Where(item => item.VDAutoTypID == id).ToList();
                            // Loaded with the first flag set to true, whereas
                            // PreloadCarMaFahrtenbuches passes false; the remaining arguments
                            // match.
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.VDAutoTyp == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // The handler is attached after Load, so the items filled in here do not pass
                    // through FixupCarMaFahrtenbuches; their VDAutoTyp links stay as the query
                    // found them.
                    list.CollectionChanged += FixupCarMaFahrtenbuches;
                    // Stored only once fully built, so an exception in the query leaves the field
                    // null and the next access tries again.
                    _carMaFahrtenbuches = list;
                }
                return _carMaFahrtenbuches;
            }
        }

        /// <summary>
        /// Installs a ready-made list without querying, replacing any set already loaded. It is
        /// what the static PreloadCarMaFahrtenbuches passes as its SetNavPropSetFunc.
        /// </summary>
        public void PreloadCarMaFahrtenbuches(List<CarMaFahrtenbuch> liste)
        {
            var list = new FixupCollection<CarMaFahrtenbuch>();
            // liste.Count is read here, so a null list throws NullReferenceException.
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupCarMaFahrtenbuches;
            _carMaFahrtenbuches = list;
        }

        /// <summary>
        /// Keeps each child's back-reference in line with membership. Added items are pointed at
        /// this object; removed items are detached only if they still point here, so an item
        /// already moved to another VDAutoTyp keeps its new parent.
        /// </summary>
        private void FixupCarMaFahrtenbuches(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // The foreach cast means any item that is not a CarMaFahrtenbuch would throw
                // InvalidCastException.
                foreach (CarMaFahrtenbuch item in e.NewItems)
                {
                    item.VDAutoTyp = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (CarMaFahrtenbuch item in e.OldItems)
                {
                    // Example: an item moves from A to B. If B's set adds it first, item.VDAutoTyp
                    // becomes B, and A's later removal sees B and leaves it. If A removes it
                    // first, it is set to null and B then sets it to B. Either order ends with B.
                    if (item.VDAutoTyp == this)
                    {
                        item.VDAutoTyp = null;
                    }
                }
            }
        }
        #endregion CarMaFahrtenbuches

        #region CarMaKostenerfassungs
        /// <summary>
        /// Same lifecycle as _carMaFahrtenbuches: null until loaded or preloaded, cleared by
        /// ResetCarMaKostenerfassungs and RestorePocoState.
        /// </summary>
        private FixupCollection<CarMaKostenerfassung> _carMaKostenerfassungs;

        /// <summary>
        /// Tests whether the set is loaded without running the query.
        /// </summary>
        public bool CarMaKostenerfassungsNotNull
        {
            get { return _carMaKostenerfassungs != null; }
        }

        /// <summary>
        /// Löscht die Menge 'CarMaKostenerfassungs'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetCarMaKostenerfassungs()
        {
            _carMaKostenerfassungs = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<CarMaKostenerfassung> CarMaKostenerfassungs
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_carMaKostenerfassungs == null)
                {
                    var list = new FixupCollection<CarMaKostenerfassung>();
                    // Without a unit of work an empty set is cached and kept until reset.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<CarMaKostenerfassung>();
                        // With an id the query matches on VDAutoTypID; without one it matches
                        // children referencing this instance.
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.VDAutoTypID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.VDAutoTyp == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Attached after loading, so only later additions and removals pass through
                    // the fixup handler.
                    list.CollectionChanged += FixupCarMaKostenerfassungs;
                    _carMaKostenerfassungs = list;
                }
                return _carMaKostenerfassungs;
            }
        }

        /// <summary>
        /// Replaces the set without a query; fed by the static PreloadCarMaKostenerfassungs.
        /// </summary>
        public void PreloadCarMaKostenerfassungs(List<CarMaKostenerfassung> liste)
        {
            var list = new FixupCollection<CarMaKostenerfassung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupCarMaKostenerfassungs;
            _carMaKostenerfassungs = list;
        }

        /// <summary>
        /// Same linking rules as FixupCarMaFahrtenbuches: added items point here, and removed items
        /// are cleared only if they still point here.
        /// </summary>
        private void FixupCarMaKostenerfassungs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CarMaKostenerfassung item in e.NewItems)
                {
                    item.VDAutoTyp = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (CarMaKostenerfassung item in e.OldItems)
                {
                    // The reference check keeps a child that has been reassigned to another
                    // VDAutoTyp from losing its new parent.
                    if (item.VDAutoTyp == this)
                    {
                        item.VDAutoTyp = null;
                    }
                }
            }
        }
        #endregion CarMaKostenerfassungs

        #region CarMaWartungs
        /// <summary>
        /// Same lifecycle as the other child sets: null means not loaded.
        /// </summary>
        private FixupCollection<CarMaWartung> _carMaWartungs;

        /// <summary>
        /// Tests whether the set is loaded without running the query.
        /// </summary>
        public bool CarMaWartungsNotNull
        {
            get { return _carMaWartungs != null; }
        }

        /// <summary>
        /// Löscht die Menge 'CarMaWartungs'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetCarMaWartungs()
        {
            _carMaWartungs = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<CarMaWartung> CarMaWartungs
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_carMaWartungs == null)
                {
                    var list = new FixupCollection<CarMaWartung>();
                    // Without a unit of work an empty set is cached and kept until reset.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<CarMaWartung>();
                        // Matches on VDAutoTypID when an id exists, otherwise on the child's
                        // VDAutoTyp reference.
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.VDAutoTypID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.VDAutoTyp == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Subscribed after Load, so loaded rows are not re-linked by the handler.
                    list.CollectionChanged += FixupCarMaWartungs;
                    _carMaWartungs = list;
                }
                return _carMaWartungs;
            }
        }

        /// <summary>
        /// Replaces the set without a query; fed by the static PreloadCarMaWartungs.
        /// </summary>
        public void PreloadCarMaWartungs(List<CarMaWartung> liste)
        {
            var list = new FixupCollection<CarMaWartung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupCarMaWartungs;
            _carMaWartungs = list;
        }

        /// <summary>
        /// Same linking rules as the other fixup handlers.
        /// </summary>
        private void FixupCarMaWartungs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CarMaWartung item in e.NewItems)
                {
                    item.VDAutoTyp = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (CarMaWartung item in e.OldItems)
                {
                    // Only a child still pointing here is detached.
                    if (item.VDAutoTyp == this)
                    {
                        item.VDAutoTyp = null;
                    }
                }
            }
        }
        #endregion CarMaWartungs

        #region DokumentZuordnungSet
        /// <summary>
        /// Same lifecycle as the other child sets, but keyed by a differently named column.
        /// </summary>
        private FixupCollection<DokumentZuordnung> _dokumentZuordnungSet;

        /// <summary>
        /// Tests whether the set is loaded without running the query.
        /// </summary>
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
                    // Without a unit of work an empty set is cached and kept until reset.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DokumentZuordnung>();
                        if (HasId())
                        {
                            var id = GetId();
                            // DokumentZuordnung rows link to this table through FahrzeugID, not
                            // VDAutoTypID, so the id filter uses that column. The fallback for a
                            // new object still matches on the VDAutoTyp property.
                            var listItems = repository.Where(item => item.FahrzeugID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.VDAutoTyp == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Subscribed after Load, so loaded rows are not re-linked by the handler.
                    list.CollectionChanged += FixupDokumentZuordnungSet;
                    _dokumentZuordnungSet = list;
                }
                return _dokumentZuordnungSet;
            }
        }

        /// <summary>
        /// Replaces the set without a query; fed by the static PreloadDokumentZuordnungSet.
        /// </summary>
        public void PreloadDokumentZuordnungSet(List<DokumentZuordnung> liste)
        {
            var list = new FixupCollection<DokumentZuordnung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupDokumentZuordnungSet;
            _dokumentZuordnungSet = list;
        }

        /// <summary>
        /// Sets or clears DokumentZuordnung.VDAutoTyp as items enter or leave the set.
        /// </summary>
        private void FixupDokumentZuordnungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DokumentZuordnung item in e.NewItems)
                {
                    item.VDAutoTyp = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (DokumentZuordnung item in e.OldItems)
                {
                    // A document reassigned to another VDAutoTyp keeps that link when removed
                    // here.
                    if (item.VDAutoTyp == this)
                    {
                        item.VDAutoTyp = null;
                    }
                }
            }
        }
        #endregion DokumentZuordnungSet

        #region VertragZuordnungSet
        /// <summary>
        /// Same lifecycle as DokumentZuordnungSet, and also keyed by FahrzeugID.
        /// </summary>
        private FixupCollection<VertragZuordnung> _vertragZuordnungSet;

        /// <summary>
        /// Tests whether the set is loaded without running the query.
        /// </summary>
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
                    // Without a unit of work an empty set is cached and kept until reset.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<VertragZuordnung>();
                        if (HasId())
                        {
                            var id = GetId();
                            // Like DokumentZuordnung, VertragZuordnung refers to this table
                            // through FahrzeugID.
                            var listItems = repository.Where(item => item.FahrzeugID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.VDAutoTyp == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Subscribed after Load, so loaded rows are not re-linked by the handler.
                    list.CollectionChanged += FixupVertragZuordnungSet;
                    _vertragZuordnungSet = list;
                }
                return _vertragZuordnungSet;
            }
        }

        /// <summary>
        /// Replaces the set without a query; fed by the static PreloadVertragZuordnungSet.
        /// </summary>
        public void PreloadVertragZuordnungSet(List<VertragZuordnung> liste)
        {
            var list = new FixupCollection<VertragZuordnung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupVertragZuordnungSet;
            _vertragZuordnungSet = list;
        }

        /// <summary>
        /// Sets or clears VertragZuordnung.VDAutoTyp as items enter or leave the set.
        /// </summary>
        private void FixupVertragZuordnungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VertragZuordnung item in e.NewItems)
                {
                    item.VDAutoTyp = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (VertragZuordnung item in e.OldItems)
                {
                    // A contract link reassigned to another VDAutoTyp keeps that link when removed
                    // here.
                    if (item.VDAutoTyp == this)
                    {
                        item.VDAutoTyp = null;
                    }
                }
            }
        }
        #endregion VertragZuordnungSet
        #endregion Navigation Properties

        #region Methods

        /// <summary>
        /// Factory override so PocoBase code can create an empty instance of this exact type.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new VDAutoTyp();
        }

        /// <summary>
        /// After the base state is restored, all five child sets are dropped so the next access
        /// reloads them rather than showing children tied to the discarded state. The NotNull
        /// properties report false until then.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            _carMaFahrtenbuches = null;
            _carMaKostenerfassungs = null;
            _carMaWartungs = null;
            _dokumentZuordnungSet = null;
            _vertragZuordnungSet = null;
        }

        /// <summary>
        /// Converts the byte-array timestamp into the ulong row version PocoBase works with.
        /// </summary>
        protected override ulong GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Goes through the property setter, so the new version starts an edit and raises a
            // notification only if its bytes differ from the stored ones.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        /// <summary>
        /// Adds nothing beyond the base call. The five child sets here are cleared by
        /// RestorePocoState and the Reset methods, not by this override.
        /// </summary>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than VDAutoTyp throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            // as yields null both for another type and for a null destination, so both cases end
            // in InvalidCastException.
            var p = destination as VDAutoTyp;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            // Fields are written directly, so the destination sees no BeginEdit, no change
            // notification, no length check and no date clamping. The key is copied too, so both
            // objects end up with the same id.
            p._vDAutoTypID = _vDAutoTypID;
            p._name = _name;
            p._beschreibung = _beschreibung;
            p._versicherungsbeginn = _versicherungsbeginn;
            p._kaufdatum = _kaufdatum;
            p._kilometerstand = _kilometerstand;
            p._fahrleistungPA = _fahrleistungPA;
            p._herstellerID = _herstellerID;
            p._hersteller = _hersteller;
            p._modellID = _modellID;
            p._modell = _modell;
            p._hubraum = _hubraum;
            p._getriebe = _getriebe;
            p._baujahr = _baujahr;
            p._pS = _pS;
            p._kW = _kW;
            p._onlineVerbraucherID = _onlineVerbraucherID;
            p._schluesselZu1 = _schluesselZu1;
            p._schluesselZu2 = _schluesselZu2;
            p._schluesselZu3 = _schluesselZu3;
            p._fahrzeugart = _fahrzeugart;
            p._kennzeichen = _kennzeichen;
            p._emissionsgruppe = _emissionsgruppe;
            p._fahrzIdentNr = _fahrzIdentNr;
            p._farbe = _farbe;
            p._erstzulassung = _erstzulassung;
            p._kaufpreis = _kaufpreis;
            p._zustand = _zustand;
            p._tUEV = _tUEV;
            p._aSU = _aSU;
            p._bereifungVorn = _bereifungVorn;
            p._bereifungHinten = _bereifungHinten;
            p._bereifungOderVorn = _bereifungOderVorn;
            p._bereifungOderHinten = _bereifungOderHinten;
            p._steuerNr = _steuerNr;
            p._jahresbetrag = _jahresbetrag;
            p._kraftstoffart = _kraftstoffart;
            p._inactive = _inactive;
            // The destination receives the same array instance, not its own copy of the bytes. The
            // navigation sets are not copied; the destination keeps whatever sets it already had.
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// Static column ordinals shared by every instance. InitFieldIdxDict sets them once from a
        /// reader and reuses them for every later row.
        /// </summary>
        public static int IdxVDAutoTypID { get; private set; }
        public static int IdxName { get; private set; }
        public static int IdxBeschreibung { get; private set; }
        public static int IdxVersicherungsbeginn { get; private set; }
        public static int IdxKaufdatum { get; private set; }
        public static int IdxKilometerstand { get; private set; }
        public static int IdxFahrleistungPA { get; private set; }
        public static int IdxHerstellerID { get; private set; }
        public static int IdxHersteller { get; private set; }
        public static int IdxModellID { get; private set; }
        public static int IdxModell { get; private set; }
        public static int IdxHubraum { get; private set; }
        public static int IdxGetriebe { get; private set; }
        public static int IdxBaujahr { get; private set; }
        public static int IdxPS { get; private set; }
        public static int IdxKW { get; private set; }
        public static int IdxOnlineVerbraucherID { get; private set; }
        public static int IdxSchluesselZu1 { get; private set; }
        public static int IdxSchluesselZu2 { get; private set; }
        public static int IdxSchluesselZu3 { get; private set; }
        public static int IdxFahrzeugart { get; private set; }
        public static int IdxKennzeichen { get; private set; }
        public static int IdxEmissionsgruppe { get; private set; }
        public static int IdxFahrzIdentNr { get; private set; }
        public static int IdxFarbe { get; private set; }
        public static int IdxErstzulassung { get; private set; }
        public static int IdxKaufpreis { get; private set; }
        public static int IdxZustand { get; private set; }
        public static int IdxTUEV { get; private set; }
        public static int IdxASU { get; private set; }
        public static int IdxBereifungVorn { get; private set; }
        public static int IdxBereifungHinten { get; private set; }
        public static int IdxBereifungOderVorn { get; private set; }
        public static int IdxBereifungOderHinten { get; private set; }
        public static int IdxSteuerNr { get; private set; }
        public static int IdxJahresbetrag { get; private set; }
        public static int IdxKraftstoffart { get; private set; }
        public static int IdxInactive { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        /// <summary>
        /// Map from column name to ordinal. It is null until the first load, and null again after
        /// the cleanup registered in InitFieldIdxDict runs.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        /// <summary>
        /// Hands the one static map to PocoBase, so every instance answers with the same ordinals.
        /// </summary>
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Once the map exists, the passed reader is ignored and the ordinals taken earlier
            // stay in force. Every later reader must therefore return the columns at the same
            // positions.
            if (CFieldIdxDict != null)
            {
                return;
            }
            // A null reader is only rejected when the map still has to be built.
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registers a reset of the map in CleanupList, so after that cleanup runs, the next
            // load rebuilds the ordinals from its reader. The Idx properties keep their old values
            // until then.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            // Each pair resolves one ordinal by column name and records it both in the Idx
            // property read by InternalLoadDataFromReader and in the map. GetOrdinal throws when
            // the reader has no such column. Example: if the query returns VDAutoTypID first and
            // Name second, IdxVDAutoTypID is 0 and IdxName is 1.
            IdxVDAutoTypID = reader.GetOrdinal(CFieldVDAutoTypID);
            CFieldIdxDict.Add(CFieldVDAutoTypID, IdxVDAutoTypID);
            IdxName = reader.GetOrdinal(CFieldName);
            CFieldIdxDict.Add(CFieldName, IdxName);
            IdxBeschreibung = reader.GetOrdinal(CFieldBeschreibung);
            CFieldIdxDict.Add(CFieldBeschreibung, IdxBeschreibung);
            IdxVersicherungsbeginn = reader.GetOrdinal(CFieldVersicherungsbeginn);
            CFieldIdxDict.Add(CFieldVersicherungsbeginn, IdxVersicherungsbeginn);
            IdxKaufdatum = reader.GetOrdinal(CFieldKaufdatum);
            CFieldIdxDict.Add(CFieldKaufdatum, IdxKaufdatum);
            IdxKilometerstand = reader.GetOrdinal(CFieldKilometerstand);
            CFieldIdxDict.Add(CFieldKilometerstand, IdxKilometerstand);
            IdxFahrleistungPA = reader.GetOrdinal(CFieldFahrleistungPA);
            CFieldIdxDict.Add(CFieldFahrleistungPA, IdxFahrleistungPA);
            IdxHerstellerID = reader.GetOrdinal(CFieldHerstellerID);
            CFieldIdxDict.Add(CFieldHerstellerID, IdxHerstellerID);
            IdxHersteller = reader.GetOrdinal(CFieldHersteller);
            CFieldIdxDict.Add(CFieldHersteller, IdxHersteller);
            IdxModellID = reader.GetOrdinal(CFieldModellID);
            CFieldIdxDict.Add(CFieldModellID, IdxModellID);
            IdxModell = reader.GetOrdinal(CFieldModell);
            CFieldIdxDict.Add(CFieldModell, IdxModell);
            IdxHubraum = reader.GetOrdinal(CFieldHubraum);
            CFieldIdxDict.Add(CFieldHubraum, IdxHubraum);
            IdxGetriebe = reader.GetOrdinal(CFieldGetriebe);
            CFieldIdxDict.Add(CFieldGetriebe, IdxGetriebe);
            IdxBaujahr = reader.GetOrdinal(CFieldBaujahr);
            CFieldIdxDict.Add(CFieldBaujahr, IdxBaujahr);
            IdxPS = reader.GetOrdinal(CFieldPS);
            CFieldIdxDict.Add(CFieldPS, IdxPS);
            IdxKW = reader.GetOrdinal(CFieldKW);
            CFieldIdxDict.Add(CFieldKW, IdxKW);
            IdxOnlineVerbraucherID = reader.GetOrdinal(CFieldOnlineVerbraucherID);
            CFieldIdxDict.Add(CFieldOnlineVerbraucherID, IdxOnlineVerbraucherID);
            IdxSchluesselZu1 = reader.GetOrdinal(CFieldSchluesselZu1);
            CFieldIdxDict.Add(CFieldSchluesselZu1, IdxSchluesselZu1);
            IdxSchluesselZu2 = reader.GetOrdinal(CFieldSchluesselZu2);
            CFieldIdxDict.Add(CFieldSchluesselZu2, IdxSchluesselZu2);
            IdxSchluesselZu3 = reader.GetOrdinal(CFieldSchluesselZu3);
            CFieldIdxDict.Add(CFieldSchluesselZu3, IdxSchluesselZu3);
            IdxFahrzeugart = reader.GetOrdinal(CFieldFahrzeugart);
            CFieldIdxDict.Add(CFieldFahrzeugart, IdxFahrzeugart);
            IdxKennzeichen = reader.GetOrdinal(CFieldKennzeichen);
            CFieldIdxDict.Add(CFieldKennzeichen, IdxKennzeichen);
            IdxEmissionsgruppe = reader.GetOrdinal(CFieldEmissionsgruppe);
            CFieldIdxDict.Add(CFieldEmissionsgruppe, IdxEmissionsgruppe);
            IdxFahrzIdentNr = reader.GetOrdinal(CFieldFahrzIdentNr);
            CFieldIdxDict.Add(CFieldFahrzIdentNr, IdxFahrzIdentNr);
            IdxFarbe = reader.GetOrdinal(CFieldFarbe);
            CFieldIdxDict.Add(CFieldFarbe, IdxFarbe);
            IdxErstzulassung = reader.GetOrdinal(CFieldErstzulassung);
            CFieldIdxDict.Add(CFieldErstzulassung, IdxErstzulassung);
            IdxKaufpreis = reader.GetOrdinal(CFieldKaufpreis);
            CFieldIdxDict.Add(CFieldKaufpreis, IdxKaufpreis);
            IdxZustand = reader.GetOrdinal(CFieldZustand);
            CFieldIdxDict.Add(CFieldZustand, IdxZustand);
            IdxTUEV = reader.GetOrdinal(CFieldTUEV);
            CFieldIdxDict.Add(CFieldTUEV, IdxTUEV);
            IdxASU = reader.GetOrdinal(CFieldASU);
            CFieldIdxDict.Add(CFieldASU, IdxASU);
            IdxBereifungVorn = reader.GetOrdinal(CFieldBereifungVorn);
            CFieldIdxDict.Add(CFieldBereifungVorn, IdxBereifungVorn);
            IdxBereifungHinten = reader.GetOrdinal(CFieldBereifungHinten);
            CFieldIdxDict.Add(CFieldBereifungHinten, IdxBereifungHinten);
            IdxBereifungOderVorn = reader.GetOrdinal(CFieldBereifungOderVorn);
            CFieldIdxDict.Add(CFieldBereifungOderVorn, IdxBereifungOderVorn);
            IdxBereifungOderHinten = reader.GetOrdinal(CFieldBereifungOderHinten);
            CFieldIdxDict.Add(CFieldBereifungOderHinten, IdxBereifungOderHinten);
            IdxSteuerNr = reader.GetOrdinal(CFieldSteuerNr);
            CFieldIdxDict.Add(CFieldSteuerNr, IdxSteuerNr);
            IdxJahresbetrag = reader.GetOrdinal(CFieldJahresbetrag);
            CFieldIdxDict.Add(CFieldJahresbetrag, IdxJahresbetrag);
            IdxKraftstoffart = reader.GetOrdinal(CFieldKraftstoffart);
            CFieldIdxDict.Add(CFieldKraftstoffart, IdxKraftstoffart);
            IdxInactive = reader.GetOrdinal(CFieldInactive);
            CFieldIdxDict.Add(CFieldInactive, IdxInactive);
            // The timestamp column is resolved last like the rest. The order of these calls does
            // not affect the ordinals, which come from the reader.
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The ordinals must exist before any SetValue call; on the first row this builds them
            // from the current reader.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // PocoDataReader writes each column straight into its backing field by ref. Loading
            // therefore bypasses the setters: no change tracking, length check or date clamping
            // applies to values read from the database.
            var preader = new PocoDataReader(reader);
            // Reading the key into the field does not trigger the GetNextId logic of the
            // VDAutoTypID getter.
            preader.SetValue(ref _vDAutoTypID, IdxVDAutoTypID);
            preader.SetValue(ref _name, IdxName);
            preader.SetValue(ref _beschreibung, IdxBeschreibung);
            preader.SetValue(ref _versicherungsbeginn, IdxVersicherungsbeginn);
            preader.SetValue(ref _kaufdatum, IdxKaufdatum);
            preader.SetValue(ref _kilometerstand, IdxKilometerstand);
            preader.SetValue(ref _fahrleistungPA, IdxFahrleistungPA);
            preader.SetValue(ref _herstellerID, IdxHerstellerID);
            preader.SetValue(ref _hersteller, IdxHersteller);
            preader.SetValue(ref _modellID, IdxModellID);
            preader.SetValue(ref _modell, IdxModell);
            preader.SetValue(ref _hubraum, IdxHubraum);
            preader.SetValue(ref _getriebe, IdxGetriebe);
            preader.SetValue(ref _baujahr, IdxBaujahr);
            preader.SetValue(ref _pS, IdxPS);
            preader.SetValue(ref _kW, IdxKW);
            preader.SetValue(ref _onlineVerbraucherID, IdxOnlineVerbraucherID);
            preader.SetValue(ref _schluesselZu1, IdxSchluesselZu1);
            preader.SetValue(ref _schluesselZu2, IdxSchluesselZu2);
            preader.SetValue(ref _schluesselZu3, IdxSchluesselZu3);
            preader.SetValue(ref _fahrzeugart, IdxFahrzeugart);
            preader.SetValue(ref _kennzeichen, IdxKennzeichen);
            preader.SetValue(ref _emissionsgruppe, IdxEmissionsgruppe);
            preader.SetValue(ref _fahrzIdentNr, IdxFahrzIdentNr);
            preader.SetValue(ref _farbe, IdxFarbe);
            preader.SetValue(ref _erstzulassung, IdxErstzulassung);
            preader.SetValue(ref _kaufpreis, IdxKaufpreis);
            preader.SetValue(ref _zustand, IdxZustand);
            preader.SetValue(ref _tUEV, IdxTUEV);
            preader.SetValue(ref _aSU, IdxASU);
            preader.SetValue(ref _bereifungVorn, IdxBereifungVorn);
            preader.SetValue(ref _bereifungHinten, IdxBereifungHinten);
            preader.SetValue(ref _bereifungOderVorn, IdxBereifungOderVorn);
            preader.SetValue(ref _bereifungOderHinten, IdxBereifungOderHinten);
            preader.SetValue(ref _steuerNr, IdxSteuerNr);
            preader.SetValue(ref _jahresbetrag, IdxJahresbetrag);
            preader.SetValue(ref _kraftstoffart, IdxKraftstoffart);
            preader.SetValue(ref _inactive, IdxInactive);
            // The row version is read like any other column, which gives GetRowVersion the current
            // database value.
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// Silently does nothing when there is no unit of work or when GetRepository returns null.
        /// </summary>
        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                var repository = GetRepository<VDAutoTyp>();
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
            // The base call runs first. Only sets already loaded are emptied, so deleting never
            // triggers the lazy queries.
            base.UpdateNavPropsOnDelete();
            if (CarMaFahrtenbuchesNotNull)
            {
                // ToList takes a snapshot, because removing items while enumerating the collection
                // itself would invalidate the enumerator.
                foreach (var item in CarMaFahrtenbuches.ToList())
                {
                    CarMaFahrtenbuches.Remove(item);
                }
            }
            if (CarMaKostenerfassungsNotNull)
            {
                // Same snapshot-then-remove loop for the cost records.
                foreach (var item in CarMaKostenerfassungs.ToList())
                {
                    CarMaKostenerfassungs.Remove(item);
                }
            }
            if (CarMaWartungsNotNull)
            {
                // Same snapshot-then-remove loop for the maintenance records.
                foreach (var item in CarMaWartungs.ToList())
                {
                    CarMaWartungs.Remove(item);
                }
            }
            if (DokumentZuordnungSetNotNull)
            {
                // Same loop for documents; the property getter returns the cached set because the
                // NotNull check passed.
                foreach (var item in DokumentZuordnungSet.ToList())
                {
                    DokumentZuordnungSet.Remove(item);
                }
            }
            if (VertragZuordnungSetNotNull)
            {
                // Same loop for contract links.
                foreach (var item in VertragZuordnungSet.ToList())
                {
                    VertragZuordnungSet.Remove(item);
                }
            }
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            // Only child sets are reported; for any type other than Children or All the result is
            // an empty list.
            var result = new List<ILinkedEntity>();
            if (type == LinkedEntityType.Children || type == LinkedEntityType.All)
            {
                // With skipNullSets false, an unloaded set is read through its property, which
                // runs the lazy query. With true, only sets already in memory contribute. Example:
                // if only CarMaWartungs is loaded, with two items, skipNullSets true yields two
                // entries named CarMaWartungs and nothing else.
                if (_carMaFahrtenbuches != null || !skipNullSets)
                {
                    foreach (var item in CarMaFahrtenbuches)
                    {
                        // Name carries the set's property name, so callers can tell which
                        // collection an entry came from.
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "CarMaFahrtenbuches" });
                    }
                }
                if (_carMaKostenerfassungs != null || !skipNullSets)
                {
                    foreach (var item in CarMaKostenerfassungs)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "CarMaKostenerfassungs" });
                    }
                }
                if (_carMaWartungs != null || !skipNullSets)
                {
                    foreach (var item in CarMaWartungs)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "CarMaWartungs" });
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
        /// Loads all VDAutoTyp and CarMaFahrtenbuch rows once and links both sides of 'CarMaFahrtenbuches' without further queries.
        /// </summary>
        public static int PreloadCarMaFahrtenbuches(IUnitOfWork unitOfWork)
        {
            // Configures the shared preload helper for one parent-child relation. The key
            // delegates read the child's VDAutoTypID; the link delegates set each child's
            // PreloadVDAutoTyp and hand the matching list to the instance method
            // PreloadCarMaFahrtenbuches. The int returned is whatever PreloadNavigationProperties
            // returns.
            return new PreloadDataAndNavProps<VDAutoTyp, CarMaFahrtenbuch, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "VDAutoTyp",
                NameDetail = "CarMaFahrtenbuch",
                NameOfSet = "CarMaFahrtenbuches",
                DetailMasterKey = detail => detail.VDAutoTypID,
                EqualFunc = (master, detail) => master.GetId() == detail.VDAutoTypID,
                GreaterFunc = (master, detail) => master.GetId() > detail.VDAutoTypID,
                DetailMasterKeyNotNull = detail => detail.VDAutoTypID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVDAutoTyp = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadCarMaFahrtenbuches(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all VDAutoTyp and CarMaKostenerfassung rows once and links both sides of 'CarMaKostenerfassungs' without further queries.
        /// </summary>
        public static int PreloadCarMaKostenerfassungs(IUnitOfWork unitOfWork)
        {
            // Same configuration as PreloadCarMaFahrtenbuches, keyed by VDAutoTypID. EqualFunc and
            // GreaterFunc compare the parent's int id with the child's nullable key, and both are
            // false for a null key. DetailMasterKeyNotNull lets the helper tell those children
            // apart.
            return new PreloadDataAndNavProps<VDAutoTyp, CarMaKostenerfassung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "VDAutoTyp",
                NameDetail = "CarMaKostenerfassung",
                NameOfSet = "CarMaKostenerfassungs",
                DetailMasterKey = detail => detail.VDAutoTypID,
                EqualFunc = (master, detail) => master.GetId() == detail.VDAutoTypID,
                GreaterFunc = (master, detail) => master.GetId() > detail.VDAutoTypID,
                DetailMasterKeyNotNull = detail => detail.VDAutoTypID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVDAutoTyp = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadCarMaKostenerfassungs(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all VDAutoTyp and CarMaWartung rows once and links both sides of 'CarMaWartungs' without further queries.
        /// </summary>
        public static int PreloadCarMaWartungs(IUnitOfWork unitOfWork)
        {
            // Same configuration for maintenance records, keyed by VDAutoTypID and filling the
            // instance set through PreloadCarMaWartungs.
            return new PreloadDataAndNavProps<VDAutoTyp, CarMaWartung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "VDAutoTyp",
                NameDetail = "CarMaWartung",
                NameOfSet = "CarMaWartungs",
                DetailMasterKey = detail => detail.VDAutoTypID,
                EqualFunc = (master, detail) => master.GetId() == detail.VDAutoTypID,
                GreaterFunc = (master, detail) => master.GetId() > detail.VDAutoTypID,
                DetailMasterKeyNotNull = detail => detail.VDAutoTypID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVDAutoTyp = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadCarMaWartungs(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all VDAutoTyp and DokumentZuordnung rows once and links both sides of 'DokumentZuordnungSet' without further queries.
        /// </summary>
        public static int PreloadDokumentZuordnungSet(IUnitOfWork unitOfWork)
        {
            // Keyed by FahrzeugID rather than VDAutoTypID, matching the column the lazy
            // DokumentZuordnungSet getter filters on.
            return new PreloadDataAndNavProps<VDAutoTyp, DokumentZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "VDAutoTyp",
                NameDetail = "DokumentZuordnung",
                NameOfSet = "DokumentZuordnungSet",
                DetailMasterKey = detail => detail.FahrzeugID,
                EqualFunc = (master, detail) => master.GetId() == detail.FahrzeugID,
                GreaterFunc = (master, detail) => master.GetId() > detail.FahrzeugID,
                DetailMasterKeyNotNull = detail => detail.FahrzeugID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVDAutoTyp = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadDokumentZuordnungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all VDAutoTyp and VertragZuordnung rows once and links both sides of 'VertragZuordnungSet' without further queries.
        /// </summary>
        public static int PreloadVertragZuordnungSet(IUnitOfWork unitOfWork)
        {
            // Also keyed by FahrzeugID, consistent with the lazy VertragZuordnungSet getter.
            return new PreloadDataAndNavProps<VDAutoTyp, VertragZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "VDAutoTyp",
                NameDetail = "VertragZuordnung",
                NameOfSet = "VertragZuordnungSet",
                DetailMasterKey = detail => detail.FahrzeugID,
                EqualFunc = (master, detail) => master.GetId() == detail.FahrzeugID,
                GreaterFunc = (master, detail) => master.GetId() > detail.FahrzeugID,
                DetailMasterKeyNotNull = detail => detail.FahrzeugID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVDAutoTyp = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadVertragZuordnungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Runs the five preloads one after another with the same unit of work and discards their
        /// returned counts. Each relation is configured separately, so an exception in one leaves
        /// the relations before it already linked.
        /// </summary>
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            PreloadCarMaFahrtenbuches(unitOfWork);
            PreloadCarMaKostenerfassungs(unitOfWork);
            PreloadCarMaWartungs(unitOfWork);
            PreloadDokumentZuordnungSet(unitOfWork);
            PreloadVertragZuordnungSet(unitOfWork);
        }

        #endregion Methods
    }
    #endregion
}
