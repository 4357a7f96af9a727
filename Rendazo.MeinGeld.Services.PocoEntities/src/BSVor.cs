/*
 * Holds one stored loan record that sits under a parent `Bauspar` record, with about eighty
 * nullable columns plus two child lists, `BSVorSonder` and `BSVorFoerder`. Every column setter
 * follows the same steps: it writes only on a real change, calls `BeginEdit` first and
 * `OnPropertyChanged` after, clamps dates and limits string lengths. Loading from a `DbDataReader`
 * fills the backing fields directly, using column ordinals that are cached once in static members.
 * The parent and the child lists are loaded lazily through the `UnitOfWork` repositories or filled
 * in bulk by the static preload methods, and collection handlers keep each child's back-reference
 * in step. `HypoTilgFrei` turns the record into a cached calculation object by dividing money
 * fields by `FinanzGlobals.GlobalUFaktor`, and its setter writes such an object back, multiplying
 * again and rebuilding the child rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Common;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Base.Helper;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.Utils.Classes;
using FinanzUtils = Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung.FinanzUtils;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Entity für die Verwendung des Bausteins "Hypothek / KfW-Darlehen"&nbsp;als "Vorfälliger Kredit" im Baustein "Bausparvertrag"
    /// </summary>
    public class BSVor : BSVorBase, IBSVorPlain, IBaustein
    {
        /// <summary>
        /// Backing field for the primary key. While it is zero or below and the entity is new, the
        /// `HypoID` getter replaces it with the result of `GetNextId`, so simply reading the key
        /// can change it.
        /// </summary>
        private int _hypoID;
        /// <summary>
        /// Foreign key to the parent `Bauspar`; null means the record has no parent. The `Bauspar`
        /// getter reloads its cache whenever this value differs from the cached parent's
        /// `BausparID`, and `FixupBauspar` keeps the two in step in the other direction.
        /// </summary>
        private int? _bausparID;
        /// <summary>
        /// Stays null when the type is unknown. `HypoTilgFrei` does not read it; it always sets the
        /// calculation object's `Variabel` to true, and its setter also writes true back here.
        /// </summary>
        private bool? _variabel;
        private string _bezeichnung;
        /// <summary>
        /// Length limit that the `Bezeichnung` setter enforces through `CheckStringLength` and that
        /// `SetBezeichnungSafe` cuts to; it is also exposed per instance through
        /// `BezeichnungMaxLength`.
        /// </summary>
        public const int CBezeichnungMaxLength = 100;
        private string _institut;
        /// <summary>
        /// Limit that both the `Institut` setter and `SetInstitutSafe` apply to the institute text;
        /// the two paths share this one constant, so changing it changes both.
        /// </summary>
        public const int CInstitutMaxLength = 50;
        /// <summary>
        /// Money amounts such as this one are stored unscaled. `HypoTilgFrei` divides them by
        /// `GlobalUFaktor` for the calculation object and its setter multiplies them back, so a
        /// stored 1000 with a factor of 2 travels as 500 and returns as 1000.
        /// </summary>
        private decimal? _nominalBetrag;
        /// <summary>
        /// Percentage and rate fields like this one are passed to and from the calculation object
        /// without the `GlobalUFaktor` scaling that the amount fields get.
        /// </summary>
        private decimal? _nominalZins;
        private decimal? _anfangstilgungProz;
        private decimal? _anfangsTilgungDEM;
        /// <summary>
        /// Date backing fields are written through setters that clamp the value into the
        /// `PocoBase.MinPocoDate`–`MaxPocoDate` range. Values loaded from a reader or copied by
        /// `CopyTo` skip that clamping.
        /// </summary>
        private DateTime? _vertragAbDate;
        private DateTime? _ersteRateDate;
        /// <summary>
        /// Integer codes such as this one are cast to `TBuchungsArt` or `TBuchungsIntervall` when
        /// the calculation object is built, and cast back to `int` when one is written back.
        /// </summary>
        private int? _VMNRatenTermin;
        private int? _ratenTermin;
        private DateTime? _verrechnungsDate;
        private int? _VMNTermin;
        private int? _termin;
        private int? _zinsfestschreibung;
        private int? _tilgFreiMonate;
        private decimal? _disagioBetrag;
        private decimal? _disagioProzent;
        private bool? _mitFinanziert;
        private bool? _kontenGebMitFinanz;
        private decimal? _kontoFuehrungsgebuehr;
        private decimal? _kreditGebuehrDEM;
        private decimal? _kreditGebuehrProz;
        private bool? _kreditgebMitFinanz;
        private bool? _kreditGebAbschlag;
        private decimal? _wertermittlung;
        private decimal? _restschuldversicherung;
        private decimal? _sonstigeGebuehren;
        private decimal? _bereitstellungsZinsen;
        private int? _bZinsfreieMonate;
        private decimal? _teilZuschlag;
        private decimal? _teilZinsZuschlag;
        private bool? _abloesung;
        private int? _abloeseDBIndex;
        private int? _abloeseTyp;
        private bool? _tilgungsdarlehen;
        private decimal? _vorfaelligGeb;
        private DateTime? _vorfaelligDate;
        private decimal? _cAPGebuehrDEM;
        private decimal? _cAPGebuehrProz;
        private bool? _cAPgebMitFinanz;
        private bool? _cAPGebAbschlag;
        private bool? _zinsEndfaellig;
        private string _verwendungszweck;
        /// <summary>
        /// Limit for `Verwendungszweck`, applied by its setter and by `SetVerwendungszweckSafe`.
        /// `Infos` and `Notizen` have no such constant and are never cut.
        /// </summary>
        public const int CVerwendungszweckMaxLength = 255;
        private string _infos;
        private string _notizen;
        private int? _hoeheErsteRate;
        private bool? _zinsKumulu;
        private bool? _bereitZinsAt;
        private bool? _tilgSofort;
        private DateTime? _tilgVerrechDate;
        private int? _TMNTermin;
        private int? _tilgTermin;
        private bool? _rateRestschuld;
        private decimal? _zinsNachFest;
        /// <summary>
        /// Held as a nullable byte to match the column. The setter compares old and new values
        /// after widening both to `int?`.
        /// </summary>
        private byte? _usance;
        private decimal? _lfdGeb;
        private DateTime? _lfdGebBeginn;
        private int? _lfdGebIntervall;
        private bool? _lfdGebMitFinaz;
        private bool? _tilgungsFrei;
        private decimal? _lfdGeb2;
        private DateTime? _lfdGebBeginn2;
        private int? _lfdGebIntervall2;
        private bool? _lfdGebMitFinaz2;
        private decimal? _einGeb;
        private bool? _einGebMitFinaz;
        private bool? _einGebZuschlag;
        private decimal? _einGeb2;
        private bool? _einGebMitFinaz2;
        private bool? _einGebZuschlag2;
        private int? _ktoGebIntervall;
        /// <summary>
        /// Row-version bytes of the record. `GetRowVersion` and `SetRowVersion` convert between
        /// this array and a `UInt64`; the setter compares arrays by content rather than by
        /// reference.
        /// </summary>
        private Byte[] _sSMA_TimeStamp;

        /// <summary>
        /// Column names of the table. They serve as keys for `GetOrdinal` and for the ordinal
        /// dictionary, as the field name given to `BeginEdit` and `OnPropertyChanged`, and as
        /// `IdName` in linked-entity entries, so renaming one affects all four uses.
        /// </summary>
        public const string CFieldHypoID = "HypoID";
        public const string CFieldBausparID = "BausparID";
        public const string CFieldVariabel = "Variabel";
        public const string CFieldBezeichnung = "Bezeichnung";
        public const string CFieldInstitut = "Institut";
        public const string CFieldNominalBetrag = "NominalBetrag";
        public const string CFieldNominalZins = "NominalZins";
        public const string CFieldAnfangstilgungProz = "AnfangstilgungProz";
        public const string CFieldAnfangsTilgungDEM = "AnfangsTilgungDEM";
        public const string CFieldVertragAbDate = "VertragAbDate";
        public const string CFieldErsteRateDate = "ErsteRateDate";
        public const string CFieldVMNRatenTermin = "VMNRatenTermin";
        public const string CFieldRatenTermin = "RatenTermin";
        public const string CFieldVerrechnungsDate = "VerrechnungsDate";
        public const string CFieldVMNTermin = "VMNTermin";
        public const string CFieldTermin = "Termin";
        public const string CFieldZinsfestschreibung = "Zinsfestschreibung";
        public const string CFieldTilgFreiMonate = "TilgFreiMonate";
        public const string CFieldDisagioBetrag = "DisagioBetrag";
        public const string CFieldDisagioProzent = "DisagioProzent";
        public const string CFieldMitFinanziert = "MitFinanziert";
        public const string CFieldKontenGebMitFinanz = "KontenGebMitFinanz";
        public const string CFieldKontoFuehrungsgebuehr = "KontoFuehrungsgebuehr";
        public const string CFieldKreditGebuehrDEM = "KreditGebuehrDEM";
        public const string CFieldKreditGebuehrProz = "KreditGebuehrProz";
        public const string CFieldKreditgebMitFinanz = "KreditgebMitFinanz";
        public const string CFieldKreditGebAbschlag = "KreditGebAbschlag";
        public const string CFieldWertermittlung = "Wertermittlung";
        public const string CFieldRestschuldversicherung = "Restschuldversicherung";
        public const string CFieldSonstigeGebuehren = "SonstigeGebuehren";
        public const string CFieldBereitstellungsZinsen = "BereitstellungsZinsen";
        public const string CFieldBZinsfreieMonate = "BZinsfreieMonate";
        public const string CFieldTeilZuschlag = "TeilZuschlag";
        public const string CFieldTeilZinsZuschlag = "TeilZinsZuschlag";
        public const string CFieldAbloesung = "Abloesung";
        public const string CFieldAbloeseDBIndex = "AbloeseDBIndex";
        public const string CFieldAbloeseTyp = "AbloeseTyp";
        public const string CFieldTilgungsdarlehen = "Tilgungsdarlehen";
        public const string CFieldVorfaelligGeb = "VorfaelligGeb";
        public const string CFieldVorfaelligDate = "VorfaelligDate";
        public const string CFieldCAPGebuehrDEM = "CAPGebuehrDEM";
        public const string CFieldCAPGebuehrProz = "CAPGebuehrProz";
        public const string CFieldCAPgebMitFinanz = "CAPgebMitFinanz";
        public const string CFieldCAPGebAbschlag = "CAPGebAbschlag";
        public const string CFieldZinsEndfaellig = "ZinsEndfaellig";
        public const string CFieldVerwendungszweck = "Verwendungszweck";
        public const string CFieldInfos = "Infos";
        public const string CFieldNotizen = "Notizen";
        public const string CFieldHoeheErsteRate = "HoeheErsteRate";
        public const string CFieldZinsKumulu = "ZinsKumulu";
        public const string CFieldBereitZinsAt = "BereitZinsAt";
        public const string CFieldTilgSofort = "TilgSofort";
        public const string CFieldTilgVerrechDate = "TilgVerrechDate";
        public const string CFieldTMNTermin = "TMNTermin";
        public const string CFieldTilgTermin = "TilgTermin";
        public const string CFieldRateRestschuld = "RateRestschuld";
        public const string CFieldZinsNachFest = "ZinsNachFest";
        public const string CFieldUsance = "Usance";
        public const string CFieldLfdGeb = "LfdGeb";
        public const string CFieldLfdGebBeginn = "LfdGebBeginn";
        public const string CFieldLfdGebIntervall = "LfdGebIntervall";
        public const string CFieldLfdGebMitFinaz = "LfdGebMitFinaz";
        public const string CFieldTilgungsFrei = "TilgungsFrei";
        public const string CFieldLfdGeb2 = "LfdGeb2";
        public const string CFieldLfdGebBeginn2 = "LfdGebBeginn2";
        public const string CFieldLfdGebIntervall2 = "LfdGebIntervall2";
        public const string CFieldLfdGebMitFinaz2 = "LfdGebMitFinaz2";
        public const string CFieldEinGeb = "EinGeb";
        public const string CFieldEinGebMitFinaz = "EinGebMitFinaz";
        public const string CFieldEinGebZuschlag = "EinGebZuschlag";
        public const string CFieldEinGeb2 = "EinGeb2";
        public const string CFieldEinGebMitFinaz2 = "EinGebMitFinaz2";
        public const string CFieldEinGebZuschlag2 = "EinGebZuschlag2";
        public const string CFieldKtoGebIntervall = "KtoGebIntervall";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        /// <summary>
        /// Set to true only while the `Bauspar` setter runs. During that time the getter returns
        /// `_bauspar` as it stands instead of reloading it by key, which would otherwise bring back
        /// the old parent through the still-unchanged `BausparID`.
        /// </summary>
        private bool lockBauspar;
        /// <summary>
        /// Cached parent. It is filled on demand by the `Bauspar` getter, directly by
        /// `PreloadBauspar`, and cleared by `RestorePocoState`.
        /// </summary>
        private Bauspar _bauspar;
        /// <summary>
        /// Child collections stay null until first read or preload. Null means "not loaded", which
        /// `BSVorFoerdersNotNull`, `BSVorSondersNotNull` and the `skipNullSets` flag of
        /// `GetLinkedEntities` test without forcing a query.
        /// </summary>
        private FixupCollection<BSVorFoerder> _bSVorFoerders;
        private FixupCollection<BSVorSonder> _bSVorSonders;
        /// <summary>
        /// True only while the `BausparID` setter runs. It stops `FixupBauspar` from writing null
        /// back into the key when that setter drops a mismatched `Bauspar` navigation value.
        /// </summary>
        private bool _settingFK;

        /// <summary>
        /// Reads the field rather than the `HypoID` property, so this check never triggers the lazy
        /// id assignment. A record that is not new counts as having an id even when its key is
        /// zero.
        /// </summary>
        public override bool HasId()
        {
            return _hypoID > 0 || !IsNew;
        }

        /// <summary>
        /// Goes through the `HypoID` getter. Calling this on a new record with no key therefore
        /// assigns one via `GetNextId`, and so do every caller that uses `GetId`, such as
        /// `BausteinID` and the child-collection queries.
        /// </summary>
        public override int GetId()
        {
            return HypoID;
        }

        /// <summary>
        ///  Standard ID des PreBausteines
        /// </summary>
        public virtual int HypoID
        {
            // For a new record whose key is zero or below, the value from `GetNextId` is stored
            // before it is returned. If that value is still zero or below, the next read calls
            // `GetNextId` again. Once the record is no longer new, a zero key is returned
            // unchanged.
            get
            {
                if (_hypoID <= 0 && IsNew)
                {
                    _hypoID = GetNextId(_hypoID);
                }

                return _hypoID;
            }
            set
            {
                // Assigning a key directly skips the lazy assignment. `BeginEdit` is called before
                // the field changes, so the edit state can capture the old value, and
                // `OnPropertyChanged` follows afterwards.
                if (_hypoID != value)
                {
                    BeginEdit(CFieldHypoID);
                    _hypoID = value;
                    OnPropertyChanged(fieldName:CFieldHypoID);
                }
            }
        }
        public virtual int? BausparID
        {
            get
            {
                return _bausparID;
            }
            set
            {
                // The try/finally makes sure `_settingFK` is reset even if `BeginEdit`, the
                // navigation reset or a change handler throws; a flag left set would keep
                // `FixupBauspar` from ever clearing the key again.
                try
                {
                    _settingFK = true;

            		if (_bausparID != value)
            		{
                        BeginEdit(CFieldBausparID);

            		    // Reading `Bauspar` here may load the parent from the repository using the
            		    // old key. Example: the key changes from 5 to 7 while parent 5 is cached.
            		    // `Bauspar` becomes null, `FixupBauspar` removes this record from parent
            		    // 5's `BSVors` if that set is loaded, and leaves the key alone because
            		    // `_settingFK` is true. The key then becomes 7, and the next `Bauspar`
            		    // read loads parent 7.
            		    if (Bauspar != null && Bauspar.BausparID != value)
            		    {
            		        Bauspar = null;
            		    }

                        _bausparID = value;
                        OnPropertyChanged(fieldName:CFieldBausparID);
            		}
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        ///   NULL = Typ ist nicht bekannt.    
        /// </summary>
        public virtual bool? Variabel
        {
            get
            {
                return _variabel;
            }
            set
            {
                // Lifted nullable comparison: null compared with null counts as equal, and null
                // compared with a value counts as a change. An unchanged assignment therefore
                // fires neither `BeginEdit` nor a notification.
                if (_variabel != value)
                {
                    BeginEdit(CFieldVariabel);
                    _variabel = value;
                    OnPropertyChanged(fieldName:CFieldVariabel);
                }
            }
        }
        public virtual string Bezeichnung
        {
            get
            {
                return _bezeichnung;
            }
            set
            {
                if (_bezeichnung != value)
                {
                    BeginEdit(CFieldBezeichnung);
                    // `CheckStringLength` receives the value by reference, so the text stored is
                    // whatever the check leaves in `value`. The change test above runs on the text
                    // before the check.
                    CheckStringLength(BezeichnungMaxLength, ref value, CFieldBezeichnung);
                    _bezeichnung = value;
                    OnPropertyChanged(fieldName:CFieldBezeichnung);
                }
            }
        }

        /// <summary>
        /// Per-instance view of the constant, used by the setter; it returns the same number for
        /// every instance.
        /// </summary>
        public int BezeichnungMaxLength
        {
            get { return CBezeichnungMaxLength; }
        }

        /// <summary>
        /// Overload that cuts silently: it reports whether cutting happened and never throws for
        /// length.
        /// </summary>
        public bool SetBezeichnungSafe(string newContent)
        {
            return SetBezeichnungSafe(newContent, false);
        }

        /// <summary>
        /// Cuts `newContent` to `CBezeichnungMaxLength` with `CutStringToLength`, stores the result
        /// through the property setter and returns whether cutting was needed. If cutting was
        /// needed and `exceptOnCut` is true, it throws before storing, so the property keeps its
        /// previous text.
        /// </summary>
        public bool SetBezeichnungSafe(string newContent, bool exceptOnCut)
        {
            bool cutWasNecessary;
            // `cutWasNecessary` drives both the exception decision and the return value;
            // `cutContent` is what is actually stored.
            string cutContent = newContent.CutStringToLength(CBezeichnungMaxLength, out cutWasNecessary);

            if (cutWasNecessary && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = Bezeichnung,
                    MaxLength = CBezeichnungMaxLength
                };
            }

            // Assigning through the property, not the field, keeps edit tracking, the length check
            // and change notification in force.
            Bezeichnung = cutContent;
            return cutWasNecessary;
        }

        /// <summary>
        /// Stored text is limited to `CInstitutMaxLength` by the setter's `CheckStringLength` call.
        /// `HypoTilgFrei` hands it to the calculation object's `Insitut` member and reads it back
        /// from there.
        /// </summary>
        public virtual string Institut
        {
            get
            {
                return _institut;
            }
            set
            {
                if (_institut != value)
                {
                    BeginEdit(CFieldInstitut);
                    CheckStringLength(InstitutMaxLength, ref value, CFieldInstitut);
                    _institut = value;
                    OnPropertyChanged(fieldName:CFieldInstitut);
                }
            }
        }

        public int InstitutMaxLength
        {
            get { return CInstitutMaxLength; }
        }

        public bool SetInstitutSafe(string newContent)
        {
            return SetInstitutSafe(newContent, false);
        }

        /// <summary>
        /// Same contract as `SetBezeichnungSafe`, with the `Institut` limit: it returns true when
        /// the text had to be shortened, and throws instead of storing when `exceptOnCut` is true.
        /// </summary>
        public bool SetInstitutSafe(string newContent, bool exceptOnCut)
        {
            bool cutWasNecessary;
            string cutContent = newContent.CutStringToLength(CInstitutMaxLength, out cutWasNecessary);

            if (cutWasNecessary && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = Institut,
                    MaxLength = CInstitutMaxLength
                };
            }

            Institut = cutContent;
            return cutWasNecessary;
        }

        /// <summary>
        ///  Nominal-Betrag, der Restbetrag ergibt sich aus der Verminderung des Darlehens zuzüglich der Zinszahlungen
        /// </summary>
        public virtual decimal? NominalBetrag
        {
            get
            {
                return _nominalBetrag;
            }
            set
            {
                if (_nominalBetrag != value)
                {
                    BeginEdit(CFieldNominalBetrag);
                    // `HypoTilgFrei` requires this value to be non-null and divides it by
                    // `GlobalUFaktor`; `Darlehensbetrag` divides it too, reading null as zero.
                    _nominalBetrag = value;
                    OnPropertyChanged(fieldName:CFieldNominalBetrag);
                }
            }
        }
        /// <summary>
        ///  Vereinbarter Sollzins
        /// </summary>
        public virtual decimal? NominalZins
        {
            get
            {
                return _nominalZins;
            }
            set
            {
                if (_nominalZins != value)
                {
                    BeginEdit(CFieldNominalZins);
                    // Passed to the calculation object unscaled, as a `double`; `HypoTilgFrei`
                    // needs it to be non-null.
                    _nominalZins = value;
                    OnPropertyChanged(fieldName:CFieldNominalZins);
                }
            }
        }
        /// <summary>
        ///  Anfangstilgung der Annuität in %
        /// </summary>
        public virtual decimal? AnfangstilgungProz
        {
            get
            {
                return _anfangstilgungProz;
            }
            set
            {
                if (_anfangstilgungProz != value)
                {
                    BeginEdit(CFieldAnfangstilgungProz);
                    // Unscaled percentage. In contrast, the amount in `AnfangsTilgungDEM` below
                    // goes through the `GlobalUFaktor` division and multiplication.
                    _anfangstilgungProz = value;
                    OnPropertyChanged(fieldName:CFieldAnfangstilgungProz);
                }
            }
        }
        /// <summary>
        ///  Die in Euro zu leistende Anfangstilgung
        /// </summary>
        public virtual decimal? AnfangsTilgungDEM
        {
            get
            {
                return _anfangsTilgungDEM;
            }
            set
            {
                if (_anfangsTilgungDEM != value)
                {
                    BeginEdit(CFieldAnfangsTilgungDEM);
                    _anfangsTilgungDEM = value;
                    OnPropertyChanged(fieldName:CFieldAnfangsTilgungDEM);
                }
            }
        }
        /// <summary>
        ///  Beginn der Berechnung der Hypothek
        /// </summary>
        public virtual DateTime? VertragAbDate
        {
            get
            {
                return _vertragAbDate;
            }
            set
            {
                // The `DateTime.MinValue` test also lets a write through when the stored date is
                // `MinValue` and the new value is the same. That value is then clamped up to
                // `MinPocoDate`, which replaces a `MinValue` loaded from the database on the next
                // assignment.
                if (_vertragAbDate == DateTime.MinValue || _vertragAbDate != value)
                {
                    BeginEdit(CFieldVertragAbDate);

                    if (value != null)
                    {
                        // Out-of-range dates are pulled to the nearest bound, and null passes
                        // through unchanged. The change test above uses the unclamped value, so
                        // assigning any date outside the range still calls `BeginEdit` and
                        // notifies, even when the clamped result equals the stored date.
                        if (value < PocoBase.MinPocoDate) value = PocoBase.MinPocoDate;
                        else if (value > PocoBase.MaxPocoDate) value = PocoBase.MaxPocoDate;
                    }
                    _vertragAbDate = value;
                    OnPropertyChanged(fieldName:CFieldVertragAbDate);
                }
            }
        }
        /// <summary>
        ///  Erste Ratenzahlung fällig
        /// </summary>
        public virtual DateTime? ErsteRateDate
        {
            get
            {
                return _ersteRateDate;
            }
            set
            {
                // Follows the `VertragAbDate` rules: the `MinValue` override and clamping.
                // `HypoTilgFrei` casts this value to `DateTime`, so it must be non-null when the
                // calculation object is built.
                if (_ersteRateDate == DateTime.MinValue || _ersteRateDate != value)
                {
                    BeginEdit(CFieldErsteRateDate);

                    if (value != null)
                    {
                        if (value < PocoBase.MinPocoDate) value = PocoBase.MinPocoDate;
                        else if (value > PocoBase.MaxPocoDate) value = PocoBase.MaxPocoDate;
                    }
                    _ersteRateDate = value;
                    OnPropertyChanged(fieldName:CFieldErsteRateDate);
                }
            }
        }
        /// <summary>
        ///  Ratenzahlung jeweils zu Beginn oder Ende der Termineinheit (VMN) 
        /// </summary>
        public virtual int? VMNRatenTermin
        {
            get
            {
                return _VMNRatenTermin;
            }
            set
            {
                if (_VMNRatenTermin != value)
                {
                    BeginEdit(CFieldVMNRatenTermin);
                    // Cast to `TBuchungsArt` in `HypoTilgFrei`; a null here makes that cast throw.
                    _VMNRatenTermin = value;
                    OnPropertyChanged(fieldName:CFieldVMNRatenTermin);
                }
            }
        }
        /// <summary>
        ///  Art der Termineinheit für Ratenzahlung
        /// </summary>
        public virtual int? RatenTermin
        {
            get
            {
                return _ratenTermin;
            }
            set
            {
                if (_ratenTermin != value)
                {
                    BeginEdit(CFieldRatenTermin);
                    // Cast to `TBuchungsIntervall` in `HypoTilgFrei` and back to `int` in its
                    // setter.
                    _ratenTermin = value;
                    OnPropertyChanged(fieldName:CFieldRatenTermin);
                }
            }
        }
        /// <summary>
        ///  Beginn der Zinsverrechnung und ggf. Ratenzahlung
        /// </summary>
        public virtual DateTime? VerrechnungsDate
        {
            get
            {
                return _verrechnungsDate;
            }
            set
            {
                // Same `MinValue` and clamping behavior as the other date setters; the value is
                // passed through `FinanzUtils.NoTime` in both conversion directions of
                // `HypoTilgFrei`.
                if (_verrechnungsDate == DateTime.MinValue || _verrechnungsDate != value)
                {
                    BeginEdit(CFieldVerrechnungsDate);

                    if (value != null)
                    {
                        if (value < PocoBase.MinPocoDate) value = PocoBase.MinPocoDate;
                        else if (value > PocoBase.MaxPocoDate) value = PocoBase.MaxPocoDate;
                    }
                    _verrechnungsDate = value;
                    OnPropertyChanged(fieldName:CFieldVerrechnungsDate);
                }
            }
        }
        /// <summary>
        ///  Zins- und Kontogebührberechnung jeweils zu Beginn oder Ende der Termineinheit (VMN) 
        /// </summary>
        public virtual int? VMNTermin
        {
            get
            {
                return _VMNTermin;
            }
            set
            {
                if (_VMNTermin != value)
                {
                    BeginEdit(CFieldVMNTermin);
                    _VMNTermin = value;
                    OnPropertyChanged(fieldName:CFieldVMNTermin);
                }
            }
        }
        /// <summary>
        ///  Art der Termineinheit für Ratenzahlung
        /// </summary>
        public virtual int? Termin
        {
            get
            {
                return _termin;
            }
            set
            {
                if (_termin != value)
                {
                    BeginEdit(CFieldTermin);
                    _termin = value;
                    OnPropertyChanged(fieldName:CFieldTermin);
                }
            }
        }
        /// <summary>
        ///  Termin für Zinsfestschung
        /// </summary>
        public virtual int? Zinsfestschreibung
        {
            get
            {
                return _zinsfestschreibung;
            }
            set
            {
                if (_zinsfestschreibung != value)
                {
                    BeginEdit(CFieldZinsfestschreibung);
                    // Read with `.Value` in `HypoTilgFrei`, so a null here makes building the
                    // calculation object throw.
                    _zinsfestschreibung = value;
                    OnPropertyChanged(fieldName:CFieldZinsfestschreibung);
                }
            }
        }
        /// <summary>
        ///  Anzahl der tilgungsfreien Monate
        /// </summary>
        public virtual int? TilgFreiMonate
        {
            get
            {
                return _tilgFreiMonate;
            }
            set
            {
                if (_tilgFreiMonate != value)
                {
                    BeginEdit(CFieldTilgFreiMonate);
                    _tilgFreiMonate = value;
                    OnPropertyChanged(fieldName:CFieldTilgFreiMonate);
                }
            }
        }
        /// <summary>
        ///  Disagio-Betrag in DEM
        /// </summary>
        public virtual decimal? DisagioBetrag
        {
            get
            {
                return _disagioBetrag;
            }
            set
            {
                if (_disagioBetrag != value)
                {
                    BeginEdit(CFieldDisagioBetrag);
                    // Amount field, scaled by `GlobalUFaktor` in both directions of
                    // `HypoTilgFrei`; `DisagioProzent` below is not scaled.
                    _disagioBetrag = value;
                    OnPropertyChanged(fieldName:CFieldDisagioBetrag);
                }
            }
        }
        /// <summary>
        ///  Disagio in %
        /// </summary>
        public virtual decimal? DisagioProzent
        {
            get
            {
                return _disagioProzent;
            }
            set
            {
                if (_disagioProzent != value)
                {
                    BeginEdit(CFieldDisagioProzent);
                    _disagioProzent = value;
                    OnPropertyChanged(fieldName:CFieldDisagioProzent);
                }
            }
        }
        /// <summary>
        ///  Disagiobetrag gehört zum Darlehen und muß mitfinaniert werden. FALSE= Disagio wird angerechnet.
        /// </summary>
        public virtual bool? MitFinanziert
        {
            get
            {
                return _mitFinanziert;
            }
            set
            {
                if (_mitFinanziert != value)
                {
                    BeginEdit(CFieldMitFinanziert);
                    // Cast directly to `bool` when the calculation object is built, so a null
                    // makes that cast fail.
                    _mitFinanziert = value;
                    OnPropertyChanged(fieldName:CFieldMitFinanziert);
                }
            }
        }
        /// <summary>
        ///  Kontogebühr muß mitfinanziert werden 
        /// </summary>
        public virtual bool? KontenGebMitFinanz
        {
            get
            {
                return _kontenGebMitFinanz;
            }
            set
            {
                if (_kontenGebMitFinanz != value)
                {
                    BeginEdit(CFieldKontenGebMitFinanz);
                    _kontenGebMitFinanz = value;
                    OnPropertyChanged(fieldName:CFieldKontenGebMitFinanz);
                }
            }
        }
        /// <summary>
        ///  Kontoführungsgebühr, Intervall in DEM laut Feld TermineinheitKGeb
        /// </summary>
        public virtual decimal? KontoFuehrungsgebuehr
        {
            get
            {
                return _kontoFuehrungsgebuehr;
            }
            set
            {
                if (_kontoFuehrungsgebuehr != value)
                {
                    BeginEdit(CFieldKontoFuehrungsgebuehr);
                    // Amount scaled by `GlobalUFaktor`. Its interval is held separately in
                    // `KtoGebIntervall`, which is cast to `TBuchungsIntervall`.
                    _kontoFuehrungsgebuehr = value;
                    OnPropertyChanged(fieldName:CFieldKontoFuehrungsgebuehr);
                }
            }
        }
        /// <summary>
        ///  Einmalige Kreditgebühr in DEM. Zusätzlich kann eine prozentuale Kreditgebühr berechnet und erhoben werden.
        /// </summary>
        public virtual decimal? KreditGebuehrDEM
        {
            get
            {
                return _kreditGebuehrDEM;
            }
            set
            {
                if (_kreditGebuehrDEM != value)
                {
                    BeginEdit(CFieldKreditGebuehrDEM);
                    // One of the fee amounts divided by `GlobalUFaktor` on the way to the
                    // calculation object; the percentage companion `KreditGebuehrProz` is not
                    // scaled.
                    _kreditGebuehrDEM = value;
                    OnPropertyChanged(fieldName:CFieldKreditGebuehrDEM);
                }
            }
        }
        /// <summary>
        ///  Prozentsatz zur einmaligen Berechnung der Kreditgebühr. Die Gebühr kann auch von einer evtl. fixen KoPreUGRID-Gebühr abgezogen werden (Feld Abzug).
        /// </summary>
        public virtual decimal? KreditGebuehrProz
        {
            get
            {
                return _kreditGebuehrProz;
            }
            set
            {
                if (_kreditGebuehrProz != value)
                {
                    BeginEdit(CFieldKreditGebuehrProz);
                    _kreditGebuehrProz = value;
                    OnPropertyChanged(fieldName:CFieldKreditGebuehrProz);
                }
            }
        }
        /// <summary>
        ///  Kreditgebühr wird dem Darlehen zugeschlagen
        /// </summary>
        public virtual bool? KreditgebMitFinanz
        {
            get
            {
                return _kreditgebMitFinanz;
            }
            set
            {
                if (_kreditgebMitFinanz != value)
                {
                    BeginEdit(CFieldKreditgebMitFinanz);
                    _kreditgebMitFinanz = value;
                    OnPropertyChanged(fieldName:CFieldKreditgebMitFinanz);
                }
            }
        }
        /// <summary>
        ///  Kreditgebühr, Intervall in DEM laut Feld Kontoabschlag
        /// </summary>
        public virtual bool? KreditGebAbschlag
        {
            get
            {
                return _kreditGebAbschlag;
            }
            set
            {
                if (_kreditGebAbschlag != value)
                {
                    BeginEdit(CFieldKreditGebAbschlag);
                    // Cast to `bool` in `HypoTilgFrei`; the setter there writes the calculation
                    // object's `KreditGebAbschlag` straight back here.
                    _kreditGebAbschlag = value;
                    OnPropertyChanged(fieldName:CFieldKreditGebAbschlag);
                }
            }
        }
        /// <summary>
        ///  Gebühr für die Wertermittlung der Immobilie
        /// </summary>
        public virtual decimal? Wertermittlung
        {
            get
            {
                return _wertermittlung;
            }
            set
            {
                if (_wertermittlung != value)
                {
                    BeginEdit(CFieldWertermittlung);
                    _wertermittlung = value;
                    OnPropertyChanged(fieldName:CFieldWertermittlung);
                }
            }
        }
        /// <summary>
        ///  Restschuldversicherung
        /// </summary>
        public virtual decimal? Restschuldversicherung
        {
            get
            {
                return _restschuldversicherung;
            }
            set
            {
                if (_restschuldversicherung != value)
                {
                    BeginEdit(CFieldRestschuldversicherung);
                    _restschuldversicherung = value;
                    OnPropertyChanged(fieldName:CFieldRestschuldversicherung);
                }
            }
        }
        /// <summary>
        ///  Sonstige Gebühren, Intervall in DEM laut Feld Kontoabschlag.
        /// </summary>
        public virtual decimal? SonstigeGebuehren
        {
            get
            {
                return _sonstigeGebuehren;
            }
            set
            {
                if (_sonstigeGebuehren != value)
                {
                    BeginEdit(CFieldSonstigeGebuehren);
                    _sonstigeGebuehren = value;
                    OnPropertyChanged(fieldName:CFieldSonstigeGebuehren);
                }
            }
        }
        /// <summary>
        ///  Zinsen für die Bereitstellung des Darlehensbetrages
        /// </summary>
        public virtual decimal? BereitstellungsZinsen
        {
            get
            {
                return _bereitstellungsZinsen;
            }
            set
            {
                if (_bereitstellungsZinsen != value)
                {
                    BeginEdit(CFieldBereitstellungsZinsen);
                    // Rate passed unscaled in both directions of `HypoTilgFrei`, even though it
                    // sits among the amount fields.
                    _bereitstellungsZinsen = value;
                    OnPropertyChanged(fieldName:CFieldBereitstellungsZinsen);
                }
            }
        }
        /// <summary>
        ///  Anzahl der Monate ohne Bereitstellungszinsen
        /// </summary>
        public virtual int? BZinsfreieMonate
        {
            get
            {
                return _bZinsfreieMonate;
            }
            set
            {
                if (_bZinsfreieMonate != value)
                {
                    BeginEdit(CFieldBZinsfreieMonate);
                    // Month count read with `.Value` when the calculation object is built.
                    _bZinsfreieMonate = value;
                    OnPropertyChanged(fieldName:CFieldBZinsfreieMonate);
                }
            }
        }
        /// <summary>
        ///  Zuschlag für Teilauszahlung
        /// </summary>
        public virtual decimal? TeilZuschlag
        {
            get
            {
                return _teilZuschlag;
            }
            set
            {
                if (_teilZuschlag != value)
                {
                    BeginEdit(CFieldTeilZuschlag);
                    // Passed unscaled, like `TeilZinsZuschlag` below.
                    _teilZuschlag = value;
                    OnPropertyChanged(fieldName:CFieldTeilZuschlag);
                }
            }
        }
        /// <summary>
        ///  Zuschlag auf den Sollzins für den teilausgezahlten Betrag (Mehrbetrag abzgl. Zuschlag entspricht der Bereitstellung)
        /// </summary>
        public virtual decimal? TeilZinsZuschlag
        {
            get
            {
                return _teilZinsZuschlag;
            }
            set
            {
                if (_teilZinsZuschlag != value)
                {
                    BeginEdit(CFieldTeilZinsZuschlag);
                    _teilZinsZuschlag = value;
                    OnPropertyChanged(fieldName:CFieldTeilZinsZuschlag);
                }
            }
        }
        /// <summary>
        ///  Der Baustein enthält Sondervereinbarungen zur Hypothek anderer Kreditinstitute, die nicht abgelöst werden.
        /// </summary>
        public virtual bool? Abloesung
        {
            get
            {
                return _abloesung;
            }
            set
            {
                if (_abloesung != value)
                {
                    BeginEdit(CFieldAbloesung);
                    // Copied to the calculation object's `Abloesung`; `AbloeseDBIndex` and
                    // `AbloeseTyp` go to its `AblDBIndex` and `AblTyp`.
                    _abloesung = value;
                    OnPropertyChanged(fieldName:CFieldAbloesung);
                }
            }
        }
        /// <summary>
        ///  Die Ablösung ergibt sich aus der Auflistung der Konten in "Meine Konten" und aus den Vereinbarungen im Kreditschlüssel des Bausteins.  Zur Verrechnung der Ablösung wird ein Kredit mit dem DBIndex "AbloeseDBIndex" und dem Typ "AbloeseTyp" gesucht.Kann dieser Kredit nicht gefunden werden, kann aus den Vereinbarungen im Kreditschlüssel des Bausteins keine Ablösung erfolgen.
        /// </summary>
        public virtual int? AbloeseDBIndex
        {
            get
            {
                return _abloeseDBIndex;
            }
            set
            {
                if (_abloeseDBIndex != value)
                {
                    BeginEdit(CFieldAbloeseDBIndex);
                    // Read with `.Value` when the calculation object is built, so it must be
                    // non-null even when `Abloesung` is false.
                    _abloeseDBIndex = value;
                    OnPropertyChanged(fieldName:CFieldAbloeseDBIndex);
                }
            }
        }
        /// <summary>
        ///  Siehe Feld AbloeseDBIndex.
        /// </summary>
        public virtual int? AbloeseTyp
        {
            get
            {
                return _abloeseTyp;
            }
            set
            {
                if (_abloeseTyp != value)
                {
                    BeginEdit(CFieldAbloeseTyp);
                    _abloeseTyp = value;
                    OnPropertyChanged(fieldName:CFieldAbloeseTyp);
                }
            }
        }
        /// <summary>
        ///  Der Baustein beinhaltet direkte Vereinbarungen mit dem Kunden. In der Caption wird dann "Annuitätendarlehen" anstelle von "Hypothek" angezeigt.
        /// </summary>
        public virtual bool? Tilgungsdarlehen
        {
            get
            {
                return _tilgungsdarlehen;
            }
            set
            {
                if (_tilgungsdarlehen != value)
                {
                    BeginEdit(CFieldTilgungsdarlehen);
                    // `HypoTilgFrei` does not read this; its setter always writes false here.
                    _tilgungsdarlehen = value;
                    OnPropertyChanged(fieldName:CFieldTilgungsdarlehen);
                }
            }
        }
        /// <summary>
        ///  Gebühr für Vorfälligkeit des Kredites
        /// </summary>
        public virtual decimal? VorfaelligGeb
        {
            get
            {
                return _vorfaelligGeb;
            }
            set
            {
                if (_vorfaelligGeb != value)
                {
                    BeginEdit(CFieldVorfaelligGeb);
                    // The stored fee is neither passed on nor written back; `HypoTilgFrei` always
                    // gives the calculation object a `VorfaelligGeb` of 0.
                    _vorfaelligGeb = value;
                    OnPropertyChanged(fieldName:CFieldVorfaelligGeb);
                }
            }
        }
        /// <summary>
        ///  Ablösungsdatum des Kredites letzer Kreditberechnung des Kredites
        /// </summary>
        public virtual DateTime? VorfaelligDate
        {
            get
            {
                return _vorfaelligDate;
            }
            set
            {
                // Same `MinValue` and clamping behavior as `VertragAbDate`. Neither direction of
                // `HypoTilgFrei` touches this date.
                if (_vorfaelligDate == DateTime.MinValue || _vorfaelligDate != value)
                {
                    BeginEdit(CFieldVorfaelligDate);

                    if (value != null)
                    {
                        if (value < PocoBase.MinPocoDate) value = PocoBase.MinPocoDate;
                        else if (value > PocoBase.MaxPocoDate) value = PocoBase.MaxPocoDate;
                    }
                    _vorfaelligDate = value;
                    OnPropertyChanged(fieldName:CFieldVorfaelligDate);
                }
            }
        }
        /// <summary>
        ///  Einmalige CAP-Gebühr bzw. Teil der KreditGebuehr. Auch die prozentualen Feini.ProV.Kredit-Gebühren sind in dieser Gebühr enthalten.
        /// </summary>
        public virtual decimal? CAPGebuehrDEM
        {
            get
            {
                return _cAPGebuehrDEM;
            }
            set
            {
                if (_cAPGebuehrDEM != value)
                {
                    BeginEdit(CFieldCAPGebuehrDEM);
                    // Amount scaled by `GlobalUFaktor`; `CAPGebuehrProz` is passed unscaled.
                    _cAPGebuehrDEM = value;
                    OnPropertyChanged(fieldName:CFieldCAPGebuehrDEM);
                }
            }
        }
        /// <summary>
        ///  Prozentsatz zur einmaligen Berechnung der CAP-Gebühr bzw. Teil der KreditGebuehr in DM. Die Prozentgebühr ist jedoch nicht in der Gebühr von Konto-Preis-Uebers.vorfaelg.Kredite enthalten. Die Gebühr kann auch von einer evtl. fixen KoPreUGRID-Gebühr abgezogen werden (Feld Abzug).
        /// </summary>
        public virtual decimal? CAPGebuehrProz
        {
            get
            {
                return _cAPGebuehrProz;
            }
            set
            {
                if (_cAPGebuehrProz != value)
                {
                    BeginEdit(CFieldCAPGebuehrProz);
                    _cAPGebuehrProz = value;
                    OnPropertyChanged(fieldName:CFieldCAPGebuehrProz);
                }
            }
        }
        /// <summary>
        ///  TRUE = Die CAP-Gebühr wird dem Darlehensstand aufgeschlagen (KReditGebuehr wird dem Darlehnsstand aufgeschlagen). FALSE = Die Gebühr ist in der Ablösezahlung enthalten.
        /// </summary>
        public virtual bool? CAPgebMitFinanz
        {
            get
            {
                return _cAPgebMitFinanz;
            }
            set
            {
                if (_cAPgebMitFinanz != value)
                {
                    BeginEdit(CFieldCAPgebMitFinanz);
                    _cAPgebMitFinanz = value;
                    OnPropertyChanged(fieldName:CFieldCAPgebMitFinanz);
                }
            }
        }
        /// <summary>
        ///  TRUE = Die CAP-Gebühr wird von der Ablösezahlung abgezogen (Kreditgebuehr und Feini.ProV.Kredit-Gebühren wird von der Ablösezahlung abgezogen). FALSE = Die Gebühr ist in der Ablösezahlung enthalten.
        /// </summary>
        public virtual bool? CAPGebAbschlag
        {
            get
            {
                return _cAPGebAbschlag;
            }
            set
            {
                if (_cAPGebAbschlag != value)
                {
                    BeginEdit(CFieldCAPGebAbschlag);
                    _cAPGebAbschlag = value;
                    OnPropertyChanged(fieldName:CFieldCAPGebAbschlag);
                }
            }
        }
        /// <summary>
        ///  Analog Zweckspar, Bodensparen  -  Die Zinsen werden erst am Ende der Darlehenslaufzeit ermittelt
        /// </summary>
        public virtual bool? ZinsEndfaellig
        {
            get
            {
                return _zinsEndfaellig;
            }
            set
            {
                if (_zinsEndfaellig != value)
                {
                    BeginEdit(CFieldZinsEndfaellig);
                    // Cast to `bool` in `HypoTilgFrei` and copied back by its setter.
                    _zinsEndfaellig = value;
                    OnPropertyChanged(fieldName:CFieldZinsEndfaellig);
                }
            }
        }
        /// <summary>
        ///  Der Baustein enthält eine Beschreibung, welche dem Kunden angezeigt wird
        /// </summary>
        public virtual string Verwendungszweck
        {
            get
            {
                return _verwendungszweck;
            }
            set
            {
                if (_verwendungszweck != value)
                {
                    BeginEdit(CFieldVerwendungszweck);
                    // Limited to `CVerwendungszweckMaxLength` by `CheckStringLength`. The
                    // `HypoTilgFrei` setter assigns through this setter, so over-long text from a
                    // calculation object passes through the same check.
                    CheckStringLength(VerwendungszweckMaxLength, ref value, CFieldVerwendungszweck);
                    _verwendungszweck = value;
                    OnPropertyChanged(fieldName:CFieldVerwendungszweck);
                }
            }
        }

        public int VerwendungszweckMaxLength
        {
            get { return CVerwendungszweckMaxLength; }
        }

        public bool SetVerwendungszweckSafe(string newContent)
        {
            return SetVerwendungszweckSafe(newContent, false);
        }

        /// <summary>
        /// Cuts to `CVerwendungszweckMaxLength` and reports whether that was needed; with
        /// `exceptOnCut` true it throws before storing, leaving the old text in place.
        /// </summary>
        public bool SetVerwendungszweckSafe(string newContent, bool exceptOnCut)
        {
            bool cutWasNecessary;
            string cutContent = newContent.CutStringToLength(CVerwendungszweckMaxLength, out cutWasNecessary);

            if (cutWasNecessary && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = Verwendungszweck,
                    MaxLength = CVerwendungszweckMaxLength
                };
            }

            Verwendungszweck = cutContent;
            return cutWasNecessary;
        }

        /// <summary>
        ///  Interne Info über die Veränderung des Eintrages
        /// </summary>
        public virtual string Infos
        {
            get
            {
                return _infos;
            }
            set
            {
                // This text has no length limit. `HypoTilgFrei` converts it to a char array when
                // it is non-null, and its setter turns a null array back into an empty string.
                if (_infos != value)
                {
                    BeginEdit(CFieldInfos);
                    _infos = value;
                    OnPropertyChanged(fieldName:CFieldInfos);
                }
            }
        }
        
        public bool SetInfosSafe(string newContent)
        {
            return SetInfosSafe(newContent, false);
        }

        /// <summary>
        /// Stores the text through the setter unchanged and always returns false, because `Infos`
        /// has no length limit to cut to; `exceptOnCut` has no effect.
        /// </summary>
        public bool SetInfosSafe(string newContent, bool exceptOnCut)
        {
            Infos = newContent;

            return false;
        }

        /// <summary>
        ///  User-Notiz zum Baustein
        /// </summary>
        public virtual string Notizen
        {
            get
            {
                return _notizen;
            }
            set
            {
                if (_notizen != value)
                {
                    BeginEdit(CFieldNotizen);
                    _notizen = value;
                    OnPropertyChanged(fieldName:CFieldNotizen);
                }
            }
        }

        public bool SetNotizenSafe(string newContent)
        {
            return SetNotizenSafe(newContent, false);
        }

        /// <summary>
        /// Like `SetInfosSafe`: the text is stored as given and the method always returns false,
        /// whatever `exceptOnCut` says.
        /// </summary>
        public bool SetNotizenSafe(string newContent, bool exceptOnCut)
        {
            Notizen = newContent;

            return false;
        }

        /// <summary>
        ///  2 = Die Höhe der ersten Rate ist eine Empfehlung, 1 = keine Empfehlung!
        /// </summary>
        public virtual int? HoeheErsteRate
        {
            get
            {
                return _hoeheErsteRate;
            }
            set
            {
                if (_hoeheErsteRate != value)
                {
                    BeginEdit(CFieldHoeheErsteRate);
                    // Read with `.Value` by `HypoTilgFrei`, so it must hold a number when the
                    // calculation object is built.
                    _hoeheErsteRate = value;
                    OnPropertyChanged(fieldName:CFieldHoeheErsteRate);
                }
            }
        }
        /// <summary>
        /// From here on the columns carry no description, but they follow the same setter pattern.
        /// `HypoTilgFrei` reads each of them with `.Value` or an explicit cast, so none may be null
        /// when the calculation object is built.
        /// </summary>
        public virtual bool? ZinsKumulu
        {
            get
            {
                return _zinsKumulu;
            }
            set
            {
                if (_zinsKumulu != value)
                {
                    BeginEdit(CFieldZinsKumulu);
                    _zinsKumulu = value;
                    OnPropertyChanged(fieldName:CFieldZinsKumulu);
                }
            }
        }
        public virtual bool? BereitZinsAt
        {
            get
            {
                return _bereitZinsAt;
            }
            set
            {
                if (_bereitZinsAt != value)
                {
                    BeginEdit(CFieldBereitZinsAt);
                    _bereitZinsAt = value;
                    OnPropertyChanged(fieldName:CFieldBereitZinsAt);
                }
            }
        }
        public virtual bool? TilgSofort
        {
            get
            {
                return _tilgSofort;
            }
            set
            {
                if (_tilgSofort != value)
                {
                    BeginEdit(CFieldTilgSofort);
                    _tilgSofort = value;
                    OnPropertyChanged(fieldName:CFieldTilgSofort);
                }
            }
        }
        public virtual DateTime? TilgVerrechDate
        {
            get
            {
                return _tilgVerrechDate;
            }
            set
            {
                // Follows the `VertragAbDate` rules; it is cast to `DateTime` and passed through
                // `FinanzUtils.NoTime` in both directions of `HypoTilgFrei`.
                if (_tilgVerrechDate == DateTime.MinValue || _tilgVerrechDate != value)
                {
                    BeginEdit(CFieldTilgVerrechDate);

                    if (value != null)
                    {
                        if (value < PocoBase.MinPocoDate) value = PocoBase.MinPocoDate;
                        else if (value > PocoBase.MaxPocoDate) value = PocoBase.MaxPocoDate;
                    }
                    _tilgVerrechDate = value;
                    OnPropertyChanged(fieldName:CFieldTilgVerrechDate);
                }
            }
        }
        public virtual int? TMNTermin
        {
            get
            {
                return _TMNTermin;
            }
            set
            {
                if (_TMNTermin != value)
                {
                    BeginEdit(CFieldTMNTermin);
                    // Cast to `TBuchungsArt` in `HypoTilgFrei`, while `TilgTermin` below is cast
                    // to `TBuchungsIntervall`.
                    _TMNTermin = value;
                    OnPropertyChanged(fieldName:CFieldTMNTermin);
                }
            }
        }
        public virtual int? TilgTermin
        {
            get
            {
                return _tilgTermin;
            }
            set
            {
                if (_tilgTermin != value)
                {
                    BeginEdit(CFieldTilgTermin);
                    _tilgTermin = value;
                    OnPropertyChanged(fieldName:CFieldTilgTermin);
                }
            }
        }
        public virtual bool? RateRestschuld
        {
            get
            {
                return _rateRestschuld;
            }
            set
            {
                if (_rateRestschuld != value)
                {
                    BeginEdit(CFieldRateRestschuld);
                    _rateRestschuld = value;
                    OnPropertyChanged(fieldName:CFieldRateRestschuld);
                }
            }
        }
        public virtual decimal? ZinsNachFest
        {
            get
            {
                return _zinsNachFest;
            }
            set
            {
                if (_zinsNachFest != value)
                {
                    BeginEdit(CFieldZinsNachFest);
                    // Neither direction of `HypoTilgFrei` reads or writes this value.
                    _zinsNachFest = value;
                    OnPropertyChanged(fieldName:CFieldZinsNachFest);
                }
            }
        }
        public virtual byte? Usance
        {
            get
            {
                return _usance;
            }
            set
            {
                // Widening both sides to `int?` gives the same result as a direct nullable byte
                // comparison: null equals null, and otherwise the numeric values are compared.
                if ((int?)_usance != (int?)value)
                {
                    BeginEdit(CFieldUsance);
                    _usance = value;
                    OnPropertyChanged(fieldName:CFieldUsance);
                }
            }
        }
        public virtual decimal? LfdGeb
        {
            get
            {
                return _lfdGeb;
            }
            set
            {
                // Recurring fee amount, scaled by `GlobalUFaktor`. Its start date, interval and
                // financing flag live in the three properties that follow; the second set, ending
                // in `2`, works the same way.
                if (_lfdGeb != value)
                {
                    BeginEdit(CFieldLfdGeb);
                    _lfdGeb = value;
                    OnPropertyChanged(fieldName:CFieldLfdGeb);
                }
            }
        }
        public virtual DateTime? LfdGebBeginn
        {
            get
            {
                return _lfdGebBeginn;
            }
            set
            {
                if (_lfdGebBeginn == DateTime.MinValue || _lfdGebBeginn != value)
                {
                    BeginEdit(CFieldLfdGebBeginn);

                    if (value != null)
                    {
                        if (value < PocoBase.MinPocoDate) value = PocoBase.MinPocoDate;
                        else if (value > PocoBase.MaxPocoDate) value = PocoBase.MaxPocoDate;
                    }
                    _lfdGebBeginn = value;
                    OnPropertyChanged(fieldName:CFieldLfdGebBeginn);
                }
            }
        }
        public virtual int? LfdGebIntervall
        {
            get
            {
                return _lfdGebIntervall;
            }
            set
            {
                if (_lfdGebIntervall != value)
                {
                    BeginEdit(CFieldLfdGebIntervall);
                    _lfdGebIntervall = value;
                    OnPropertyChanged(fieldName:CFieldLfdGebIntervall);
                }
            }
        }
        public virtual bool? LfdGebMitFinaz
        {
            get
            {
                return _lfdGebMitFinaz;
            }
            set
            {
                if (_lfdGebMitFinaz != value)
                {
                    BeginEdit(CFieldLfdGebMitFinaz);
                    _lfdGebMitFinaz = value;
                    OnPropertyChanged(fieldName:CFieldLfdGebMitFinaz);
                }
            }
        }
        public virtual bool? TilgungsFrei
        {
            get
            {
                return _tilgungsFrei;
            }
            set
            {
                if (_tilgungsFrei != value)
                {
                    BeginEdit(CFieldTilgungsFrei);
                    // `HypoTilgFrei` never reads this flag; its setter always writes true here.
                    _tilgungsFrei = value;
                    OnPropertyChanged(fieldName:CFieldTilgungsFrei);
                }
            }
        }
        public virtual decimal? LfdGeb2
        {
            get
            {
                return _lfdGeb2;
            }
            set
            {
                if (_lfdGeb2 != value)
                {
                    BeginEdit(CFieldLfdGeb2);
                    _lfdGeb2 = value;
                    OnPropertyChanged(fieldName:CFieldLfdGeb2);
                }
            }
        }
        public virtual DateTime? LfdGebBeginn2
        {
            get
            {
                return _lfdGebBeginn2;
            }
            set
            {
                if (_lfdGebBeginn2 == DateTime.MinValue || _lfdGebBeginn2 != value)
                {
                    BeginEdit(CFieldLfdGebBeginn2);

                    if (value != null)
                    {
                        if (value < PocoBase.MinPocoDate) value = PocoBase.MinPocoDate;
                        else if (value > PocoBase.MaxPocoDate) value = PocoBase.MaxPocoDate;
                    }
                    _lfdGebBeginn2 = value;
                    OnPropertyChanged(fieldName:CFieldLfdGebBeginn2);
                }
            }
        }
        public virtual int? LfdGebIntervall2
        {
            get
            {
                return _lfdGebIntervall2;
            }
            set
            {
                if (_lfdGebIntervall2 != value)
                {
                    BeginEdit(CFieldLfdGebIntervall2);
                    _lfdGebIntervall2 = value;
                    OnPropertyChanged(fieldName:CFieldLfdGebIntervall2);
                }
            }
        }
        public virtual bool? LfdGebMitFinaz2
        {
            get
            {
                return _lfdGebMitFinaz2;
            }
            set
            {
                if (_lfdGebMitFinaz2 != value)
                {
                    BeginEdit(CFieldLfdGebMitFinaz2);
                    _lfdGebMitFinaz2 = value;
                    OnPropertyChanged(fieldName:CFieldLfdGebMitFinaz2);
                }
            }
        }
        public virtual decimal? EinGeb
        {
            get
            {
                return _einGeb;
            }
            set
            {
                // One-off fee amount scaled by `GlobalUFaktor`. On the calculation object its two
                // flags are named `EinGebMitFinanz` and `EinGebZuschlag`, spelled differently from
                // the properties here.
                if (_einGeb != value)
                {
                    BeginEdit(CFieldEinGeb);
                    _einGeb = value;
                    OnPropertyChanged(fieldName:CFieldEinGeb);
                }
            }
        }
        public virtual bool? EinGebMitFinaz
        {
            get
            {
                return _einGebMitFinaz;
            }
            set
            {
                if (_einGebMitFinaz != value)
                {
                    BeginEdit(CFieldEinGebMitFinaz);
                    _einGebMitFinaz = value;
                    OnPropertyChanged(fieldName:CFieldEinGebMitFinaz);
                }
            }
        }
        public virtual bool? EinGebZuschlag
        {
            get
            {
                return _einGebZuschlag;
            }
            set
            {
                if (_einGebZuschlag != value)
                {
                    BeginEdit(CFieldEinGebZuschlag);
                    _einGebZuschlag = value;
                    OnPropertyChanged(fieldName:CFieldEinGebZuschlag);
                }
            }
        }
        public virtual decimal? EinGeb2
        {
            get
            {
                return _einGeb2;
            }
            set
            {
                if (_einGeb2 != value)
                {
                    BeginEdit(CFieldEinGeb2);
                    _einGeb2 = value;
                    OnPropertyChanged(fieldName:CFieldEinGeb2);
                }
            }
        }
        public virtual bool? EinGebMitFinaz2
        {
            get
            {
                return _einGebMitFinaz2;
            }
            set
            {
                if (_einGebMitFinaz2 != value)
                {
                    BeginEdit(CFieldEinGebMitFinaz2);
                    _einGebMitFinaz2 = value;
                    OnPropertyChanged(fieldName:CFieldEinGebMitFinaz2);
                }
            }
        }
        public virtual bool? EinGebZuschlag2
        {
            get
            {
                return _einGebZuschlag2;
            }
            set
            {
                if (_einGebZuschlag2 != value)
                {
                    BeginEdit(CFieldEinGebZuschlag2);
                    _einGebZuschlag2 = value;
                    OnPropertyChanged(fieldName:CFieldEinGebZuschlag2);
                }
            }
        }
        public virtual int? KtoGebIntervall
        {
            get
            {
                return _ktoGebIntervall;
            }
            set
            {
                // Interval for `KontoFuehrungsgebuehr`, cast to `TBuchungsIntervall` as the
                // calculation object's `KontoGebIntervall`.
                if (_ktoGebIntervall != value)
                {
                    BeginEdit(CFieldKtoGebIntervall);
                    _ktoGebIntervall = value;
                    OnPropertyChanged(fieldName:CFieldKtoGebIntervall);
                }
            }
        }
        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // Compares the arrays by content, so assigning a new array with the same bytes is
                // not a change. Null equals null, and null differs from any array.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(fieldName:CFieldSSMA_TimeStamp);
                }
            }
        }

        /// <summary>
        /// Supplies an empty instance of this concrete type wherever `PocoBase` needs one.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new BSVor();
        }

        /// <summary>
        /// After the base restores the column values, the cached parent and both child collections
        /// are dropped, so navigation is rebuilt from the restored keys on next access.
        /// `_hypoTilgFrei` is left untouched.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            _bauspar = null;
            _bSVorFoerders = null;
            _bSVorSonders = null;
        }

        /// <summary>
        /// Returns the row version as a number by converting the timestamp bytes.
        /// </summary>
        protected override UInt64 GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        /// <summary>
        /// Writes through the property, so a changed version goes through the content comparison,
        /// `BeginEdit` and notification.
        /// </summary>
        protected override void SetRowVersion(UInt64 rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        /// <summary>
        /// After the base reset, this tells the parent to drop its `BSVors` set so that set is
        /// rebuilt on next read. Reading `Bauspar` here may itself load the parent from the
        /// repository.
        /// </summary>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            var masterBauspar = Bauspar;
            if (masterBauspar != null)
            {
                masterBauspar.ResetBSVors();
            }
        }

        /// <summary>
        /// Copies the backing fields directly, so the destination gets no `BeginEdit`, clamping,
        /// length checks or notifications. Cached navigation and child collections are not copied,
        /// and the timestamp array is shared by reference. A destination that is null or not a
        /// `BSVor` throws `InvalidCastException` before anything is copied.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            BSVor dest = destination as BSVor ?? throw new InvalidCastException();

            dest._hypoID = _hypoID;
            dest._bausparID = _bausparID;
            dest._variabel = _variabel;
            dest._bezeichnung = _bezeichnung;
            dest._institut = _institut;
            dest._nominalBetrag = _nominalBetrag;
            dest._nominalZins = _nominalZins;
            dest._anfangstilgungProz = _anfangstilgungProz;
            dest._anfangsTilgungDEM = _anfangsTilgungDEM;
            dest._vertragAbDate = _vertragAbDate;
            dest._ersteRateDate = _ersteRateDate;
            dest._VMNRatenTermin = _VMNRatenTermin;
            dest._ratenTermin = _ratenTermin;
            dest._verrechnungsDate = _verrechnungsDate;
            dest._VMNTermin = _VMNTermin;
            dest._termin = _termin;
            dest._zinsfestschreibung = _zinsfestschreibung;
            dest._tilgFreiMonate = _tilgFreiMonate;
            dest._disagioBetrag = _disagioBetrag;
            dest._disagioProzent = _disagioProzent;
            dest._mitFinanziert = _mitFinanziert;
            dest._kontenGebMitFinanz = _kontenGebMitFinanz;
            dest._kontoFuehrungsgebuehr = _kontoFuehrungsgebuehr;
            dest._kreditGebuehrDEM = _kreditGebuehrDEM;
            dest._kreditGebuehrProz = _kreditGebuehrProz;
            dest._kreditgebMitFinanz = _kreditgebMitFinanz;
            dest._kreditGebAbschlag = _kreditGebAbschlag;
            dest._wertermittlung = _wertermittlung;
            dest._restschuldversicherung = _restschuldversicherung;
            dest._sonstigeGebuehren = _sonstigeGebuehren;
            dest._bereitstellungsZinsen = _bereitstellungsZinsen;
            dest._bZinsfreieMonate = _bZinsfreieMonate;
            dest._teilZuschlag = _teilZuschlag;
            dest._teilZinsZuschlag = _teilZinsZuschlag;
            dest._abloesung = _abloesung;
            dest._abloeseDBIndex = _abloeseDBIndex;
            dest._abloeseTyp = _abloeseTyp;
            dest._tilgungsdarlehen = _tilgungsdarlehen;
            dest._vorfaelligGeb = _vorfaelligGeb;
            dest._vorfaelligDate = _vorfaelligDate;
            dest._cAPGebuehrDEM = _cAPGebuehrDEM;
            dest._cAPGebuehrProz = _cAPGebuehrProz;
            dest._cAPgebMitFinanz = _cAPgebMitFinanz;
            dest._cAPGebAbschlag = _cAPGebAbschlag;
            dest._zinsEndfaellig = _zinsEndfaellig;
            dest._verwendungszweck = _verwendungszweck;
            dest._infos = _infos;
            dest._notizen = _notizen;
            dest._hoeheErsteRate = _hoeheErsteRate;
            dest._zinsKumulu = _zinsKumulu;
            dest._bereitZinsAt = _bereitZinsAt;
            dest._tilgSofort = _tilgSofort;
            dest._tilgVerrechDate = _tilgVerrechDate;
            dest._TMNTermin = _TMNTermin;
            dest._tilgTermin = _tilgTermin;
            dest._rateRestschuld = _rateRestschuld;
            dest._zinsNachFest = _zinsNachFest;
            dest._usance = _usance;
            dest._lfdGeb = _lfdGeb;
            dest._lfdGebBeginn = _lfdGebBeginn;
            dest._lfdGebIntervall = _lfdGebIntervall;
            dest._lfdGebMitFinaz = _lfdGebMitFinaz;
            dest._tilgungsFrei = _tilgungsFrei;
            dest._lfdGeb2 = _lfdGeb2;
            dest._lfdGebBeginn2 = _lfdGebBeginn2;
            dest._lfdGebIntervall2 = _lfdGebIntervall2;
            dest._lfdGebMitFinaz2 = _lfdGebMitFinaz2;
            dest._einGeb = _einGeb;
            dest._einGebMitFinaz = _einGebMitFinaz;
            dest._einGebZuschlag = _einGebZuschlag;
            dest._einGeb2 = _einGeb2;
            dest._einGebMitFinaz2 = _einGebMitFinaz2;
            dest._einGebZuschlag2 = _einGebZuschlag2;
            dest._ktoGebIntervall = _ktoGebIntervall;
            dest._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// Column ordinals shared by all instances; they are set once by `InitFieldIdxDict` and
        /// then used by `InternalLoadDataFromReader` for every row.
        /// </summary>
        public static int IdxHypoID { get; private set; }
        public static int IdxBausparID { get; private set; }
        public static int IdxVariabel { get; private set; }
        public static int IdxBezeichnung { get; private set; }
        public static int IdxInstitut { get; private set; }
        public static int IdxNominalBetrag { get; private set; }
        public static int IdxNominalZins { get; private set; }
        public static int IdxAnfangstilgungProz { get; private set; }
        public static int IdxAnfangsTilgungDEM { get; private set; }
        public static int IdxVertragAbDate { get; private set; }
        public static int IdxErsteRateDate { get; private set; }
        public static int IdxVMNRatenTermin { get; private set; }
        public static int IdxRatenTermin { get; private set; }
        public static int IdxVerrechnungsDate { get; private set; }
        public static int IdxVMNTermin { get; private set; }
        public static int IdxTermin { get; private set; }
        public static int IdxZinsfestschreibung { get; private set; }
        public static int IdxTilgFreiMonate { get; private set; }
        public static int IdxDisagioBetrag { get; private set; }
        public static int IdxDisagioProzent { get; private set; }
        public static int IdxMitFinanziert { get; private set; }
        public static int IdxKontenGebMitFinanz { get; private set; }
        public static int IdxKontoFuehrungsgebuehr { get; private set; }
        public static int IdxKreditGebuehrDEM { get; private set; }
        public static int IdxKreditGebuehrProz { get; private set; }
        public static int IdxKreditgebMitFinanz { get; private set; }
        public static int IdxKreditGebAbschlag { get; private set; }
        public static int IdxWertermittlung { get; private set; }
        public static int IdxRestschuldversicherung { get; private set; }
        public static int IdxSonstigeGebuehren { get; private set; }
        public static int IdxBereitstellungsZinsen { get; private set; }
        public static int IdxBZinsfreieMonate { get; private set; }
        public static int IdxTeilZuschlag { get; private set; }
        public static int IdxTeilZinsZuschlag { get; private set; }
        public static int IdxAbloesung { get; private set; }
        public static int IdxAbloeseDBIndex { get; private set; }
        public static int IdxAbloeseTyp { get; private set; }
        public static int IdxTilgungsdarlehen { get; private set; }
        public static int IdxVorfaelligGeb { get; private set; }
        public static int IdxVorfaelligDate { get; private set; }
        public static int IdxCAPGebuehrDEM { get; private set; }
        public static int IdxCAPGebuehrProz { get; private set; }
        public static int IdxCAPgebMitFinanz { get; private set; }
        public static int IdxCAPGebAbschlag { get; private set; }
        public static int IdxZinsEndfaellig { get; private set; }
        public static int IdxVerwendungszweck { get; private set; }
        public static int IdxInfos { get; private set; }
        public static int IdxNotizen { get; private set; }
        public static int IdxHoeheErsteRate { get; private set; }
        public static int IdxZinsKumulu { get; private set; }
        public static int IdxBereitZinsAt { get; private set; }
        public static int IdxTilgSofort { get; private set; }
        public static int IdxTilgVerrechDate { get; private set; }
        public static int IdxTMNTermin { get; private set; }
        public static int IdxTilgTermin { get; private set; }
        public static int IdxRateRestschuld { get; private set; }
        public static int IdxZinsNachFest { get; private set; }
        public static int IdxUsance { get; private set; }
        public static int IdxLfdGeb { get; private set; }
        public static int IdxLfdGebBeginn { get; private set; }
        public static int IdxLfdGebIntervall { get; private set; }
        public static int IdxLfdGebMitFinaz { get; private set; }
        public static int IdxTilgungsFrei { get; private set; }
        public static int IdxLfdGeb2 { get; private set; }
        public static int IdxLfdGebBeginn2 { get; private set; }
        public static int IdxLfdGebIntervall2 { get; private set; }
        public static int IdxLfdGebMitFinaz2 { get; private set; }
        public static int IdxEinGeb { get; private set; }
        public static int IdxEinGebMitFinaz { get; private set; }
        public static int IdxEinGebZuschlag { get; private set; }
        public static int IdxEinGeb2 { get; private set; }
        public static int IdxEinGebMitFinaz2 { get; private set; }
        public static int IdxEinGebZuschlag2 { get; private set; }
        public static int IdxKtoGebIntervall { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        /// <summary>
        /// Maps each column name to its ordinal. It stays null until the first load, and the
        /// cleanup entry registered during initialization sets it back to null so that the ordinals
        /// are rebuilt.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        /// <summary>
        /// Builds the static ordinal cache once. Every later reader is assumed to return the
        /// columns in the same positions as the first one, because an existing dictionary makes
        /// this method return immediately.
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            if (CFieldIdxDict != null) return;
            // The reader is checked only when the cache still has to be built; once it exists, a
            // null reader is accepted here.
            if (reader == null) throw new ArgumentNullException("reader");
            // Registers a reset of the cache with `CleanupList` before building it, so a
            // class-wide cleanup clears the dictionary and forces new ordinals on the next load.
            CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));

            CFieldIdxDict = new Dictionary<string, int>();
            // Each column is looked up by name and stored both in its `Idx` property and in the
            // dictionary; `GetOrdinal` throws if a column is missing from the result set.
            IdxHypoID = reader.GetOrdinal(CFieldHypoID);
            CFieldIdxDict.Add(CFieldHypoID, IdxHypoID);
            IdxBausparID = reader.GetOrdinal(CFieldBausparID);
            CFieldIdxDict.Add(CFieldBausparID, IdxBausparID);
            IdxVariabel = reader.GetOrdinal(CFieldVariabel);
            CFieldIdxDict.Add(CFieldVariabel, IdxVariabel);
            IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
            CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
            IdxInstitut = reader.GetOrdinal(CFieldInstitut);
            CFieldIdxDict.Add(CFieldInstitut, IdxInstitut);
            IdxNominalBetrag = reader.GetOrdinal(CFieldNominalBetrag);
            CFieldIdxDict.Add(CFieldNominalBetrag, IdxNominalBetrag);
            IdxNominalZins = reader.GetOrdinal(CFieldNominalZins);
            CFieldIdxDict.Add(CFieldNominalZins, IdxNominalZins);
            IdxAnfangstilgungProz = reader.GetOrdinal(CFieldAnfangstilgungProz);
            CFieldIdxDict.Add(CFieldAnfangstilgungProz, IdxAnfangstilgungProz);
            IdxAnfangsTilgungDEM = reader.GetOrdinal(CFieldAnfangsTilgungDEM);
            CFieldIdxDict.Add(CFieldAnfangsTilgungDEM, IdxAnfangsTilgungDEM);
            IdxVertragAbDate = reader.GetOrdinal(CFieldVertragAbDate);
            CFieldIdxDict.Add(CFieldVertragAbDate, IdxVertragAbDate);
            IdxErsteRateDate = reader.GetOrdinal(CFieldErsteRateDate);
            CFieldIdxDict.Add(CFieldErsteRateDate, IdxErsteRateDate);
            IdxVMNRatenTermin = reader.GetOrdinal(CFieldVMNRatenTermin);
            CFieldIdxDict.Add(CFieldVMNRatenTermin, IdxVMNRatenTermin);
            IdxRatenTermin = reader.GetOrdinal(CFieldRatenTermin);
            CFieldIdxDict.Add(CFieldRatenTermin, IdxRatenTermin);
            IdxVerrechnungsDate = reader.GetOrdinal(CFieldVerrechnungsDate);
            CFieldIdxDict.Add(CFieldVerrechnungsDate, IdxVerrechnungsDate);
            IdxVMNTermin = reader.GetOrdinal(CFieldVMNTermin);
            CFieldIdxDict.Add(CFieldVMNTermin, IdxVMNTermin);
            IdxTermin = reader.GetOrdinal(CFieldTermin);
            CFieldIdxDict.Add(CFieldTermin, IdxTermin);
            IdxZinsfestschreibung = reader.GetOrdinal(CFieldZinsfestschreibung);
            CFieldIdxDict.Add(CFieldZinsfestschreibung, IdxZinsfestschreibung);
            IdxTilgFreiMonate = reader.GetOrdinal(CFieldTilgFreiMonate);
            CFieldIdxDict.Add(CFieldTilgFreiMonate, IdxTilgFreiMonate);
            IdxDisagioBetrag = reader.GetOrdinal(CFieldDisagioBetrag);
            CFieldIdxDict.Add(CFieldDisagioBetrag, IdxDisagioBetrag);
            IdxDisagioProzent = reader.GetOrdinal(CFieldDisagioProzent);
            CFieldIdxDict.Add(CFieldDisagioProzent, IdxDisagioProzent);
            IdxMitFinanziert = reader.GetOrdinal(CFieldMitFinanziert);
            CFieldIdxDict.Add(CFieldMitFinanziert, IdxMitFinanziert);
            IdxKontenGebMitFinanz = reader.GetOrdinal(CFieldKontenGebMitFinanz);
            CFieldIdxDict.Add(CFieldKontenGebMitFinanz, IdxKontenGebMitFinanz);
            IdxKontoFuehrungsgebuehr = reader.GetOrdinal(CFieldKontoFuehrungsgebuehr);
            CFieldIdxDict.Add(CFieldKontoFuehrungsgebuehr, IdxKontoFuehrungsgebuehr);
            IdxKreditGebuehrDEM = reader.GetOrdinal(CFieldKreditGebuehrDEM);
            CFieldIdxDict.Add(CFieldKreditGebuehrDEM, IdxKreditGebuehrDEM);
            IdxKreditGebuehrProz = reader.GetOrdinal(CFieldKreditGebuehrProz);
            CFieldIdxDict.Add(CFieldKreditGebuehrProz, IdxKreditGebuehrProz);
            IdxKreditgebMitFinanz = reader.GetOrdinal(CFieldKreditgebMitFinanz);
            CFieldIdxDict.Add(CFieldKreditgebMitFinanz, IdxKreditgebMitFinanz);
            IdxKreditGebAbschlag = reader.GetOrdinal(CFieldKreditGebAbschlag);
            CFieldIdxDict.Add(CFieldKreditGebAbschlag, IdxKreditGebAbschlag);
            IdxWertermittlung = reader.GetOrdinal(CFieldWertermittlung);
            CFieldIdxDict.Add(CFieldWertermittlung, IdxWertermittlung);
            IdxRestschuldversicherung = reader.GetOrdinal(CFieldRestschuldversicherung);
            CFieldIdxDict.Add(CFieldRestschuldversicherung, IdxRestschuldversicherung);
            IdxSonstigeGebuehren = reader.GetOrdinal(CFieldSonstigeGebuehren);
            CFieldIdxDict.Add(CFieldSonstigeGebuehren, IdxSonstigeGebuehren);
            IdxBereitstellungsZinsen = reader.GetOrdinal(CFieldBereitstellungsZinsen);
            CFieldIdxDict.Add(CFieldBereitstellungsZinsen, IdxBereitstellungsZinsen);
            IdxBZinsfreieMonate = reader.GetOrdinal(CFieldBZinsfreieMonate);
            CFieldIdxDict.Add(CFieldBZinsfreieMonate, IdxBZinsfreieMonate);
            IdxTeilZuschlag = reader.GetOrdinal(CFieldTeilZuschlag);
            CFieldIdxDict.Add(CFieldTeilZuschlag, IdxTeilZuschlag);
            IdxTeilZinsZuschlag = reader.GetOrdinal(CFieldTeilZinsZuschlag);
            CFieldIdxDict.Add(CFieldTeilZinsZuschlag, IdxTeilZinsZuschlag);
            IdxAbloesung = reader.GetOrdinal(CFieldAbloesung);
            CFieldIdxDict.Add(CFieldAbloesung, IdxAbloesung);
            IdxAbloeseDBIndex = reader.GetOrdinal(CFieldAbloeseDBIndex);
            CFieldIdxDict.Add(CFieldAbloeseDBIndex, IdxAbloeseDBIndex);
            IdxAbloeseTyp = reader.GetOrdinal(CFieldAbloeseTyp);
            CFieldIdxDict.Add(CFieldAbloeseTyp, IdxAbloeseTyp);
            IdxTilgungsdarlehen = reader.GetOrdinal(CFieldTilgungsdarlehen);
            CFieldIdxDict.Add(CFieldTilgungsdarlehen, IdxTilgungsdarlehen);
            IdxVorfaelligGeb = reader.GetOrdinal(CFieldVorfaelligGeb);
            CFieldIdxDict.Add(CFieldVorfaelligGeb, IdxVorfaelligGeb);
            IdxVorfaelligDate = reader.GetOrdinal(CFieldVorfaelligDate);
            CFieldIdxDict.Add(CFieldVorfaelligDate, IdxVorfaelligDate);
            IdxCAPGebuehrDEM = reader.GetOrdinal(CFieldCAPGebuehrDEM);
            CFieldIdxDict.Add(CFieldCAPGebuehrDEM, IdxCAPGebuehrDEM);
            IdxCAPGebuehrProz = reader.GetOrdinal(CFieldCAPGebuehrProz);
            CFieldIdxDict.Add(CFieldCAPGebuehrProz, IdxCAPGebuehrProz);
            IdxCAPgebMitFinanz = reader.GetOrdinal(CFieldCAPgebMitFinanz);
            CFieldIdxDict.Add(CFieldCAPgebMitFinanz, IdxCAPgebMitFinanz);
            IdxCAPGebAbschlag = reader.GetOrdinal(CFieldCAPGebAbschlag);
            CFieldIdxDict.Add(CFieldCAPGebAbschlag, IdxCAPGebAbschlag);
            IdxZinsEndfaellig = reader.GetOrdinal(CFieldZinsEndfaellig);
            CFieldIdxDict.Add(CFieldZinsEndfaellig, IdxZinsEndfaellig);
            IdxVerwendungszweck = reader.GetOrdinal(CFieldVerwendungszweck);
            CFieldIdxDict.Add(CFieldVerwendungszweck, IdxVerwendungszweck);
            IdxInfos = reader.GetOrdinal(CFieldInfos);
            CFieldIdxDict.Add(CFieldInfos, IdxInfos);
            IdxNotizen = reader.GetOrdinal(CFieldNotizen);
            CFieldIdxDict.Add(CFieldNotizen, IdxNotizen);
            IdxHoeheErsteRate = reader.GetOrdinal(CFieldHoeheErsteRate);
            CFieldIdxDict.Add(CFieldHoeheErsteRate, IdxHoeheErsteRate);
            IdxZinsKumulu = reader.GetOrdinal(CFieldZinsKumulu);
            CFieldIdxDict.Add(CFieldZinsKumulu, IdxZinsKumulu);
            IdxBereitZinsAt = reader.GetOrdinal(CFieldBereitZinsAt);
            CFieldIdxDict.Add(CFieldBereitZinsAt, IdxBereitZinsAt);
            IdxTilgSofort = reader.GetOrdinal(CFieldTilgSofort);
            CFieldIdxDict.Add(CFieldTilgSofort, IdxTilgSofort);
            IdxTilgVerrechDate = reader.GetOrdinal(CFieldTilgVerrechDate);
            CFieldIdxDict.Add(CFieldTilgVerrechDate, IdxTilgVerrechDate);
            IdxTMNTermin = reader.GetOrdinal(CFieldTMNTermin);
            CFieldIdxDict.Add(CFieldTMNTermin, IdxTMNTermin);
            IdxTilgTermin = reader.GetOrdinal(CFieldTilgTermin);
            CFieldIdxDict.Add(CFieldTilgTermin, IdxTilgTermin);
            IdxRateRestschuld = reader.GetOrdinal(CFieldRateRestschuld);
            CFieldIdxDict.Add(CFieldRateRestschuld, IdxRateRestschuld);
            IdxZinsNachFest = reader.GetOrdinal(CFieldZinsNachFest);
            CFieldIdxDict.Add(CFieldZinsNachFest, IdxZinsNachFest);
            IdxUsance = reader.GetOrdinal(CFieldUsance);
            CFieldIdxDict.Add(CFieldUsance, IdxUsance);
            IdxLfdGeb = reader.GetOrdinal(CFieldLfdGeb);
            CFieldIdxDict.Add(CFieldLfdGeb, IdxLfdGeb);
            IdxLfdGebBeginn = reader.GetOrdinal(CFieldLfdGebBeginn);
            CFieldIdxDict.Add(CFieldLfdGebBeginn, IdxLfdGebBeginn);
            IdxLfdGebIntervall = reader.GetOrdinal(CFieldLfdGebIntervall);
            CFieldIdxDict.Add(CFieldLfdGebIntervall, IdxLfdGebIntervall);
            IdxLfdGebMitFinaz = reader.GetOrdinal(CFieldLfdGebMitFinaz);
            CFieldIdxDict.Add(CFieldLfdGebMitFinaz, IdxLfdGebMitFinaz);
            IdxTilgungsFrei = reader.GetOrdinal(CFieldTilgungsFrei);
            CFieldIdxDict.Add(CFieldTilgungsFrei, IdxTilgungsFrei);
            IdxLfdGeb2 = reader.GetOrdinal(CFieldLfdGeb2);
            CFieldIdxDict.Add(CFieldLfdGeb2, IdxLfdGeb2);
            IdxLfdGebBeginn2 = reader.GetOrdinal(CFieldLfdGebBeginn2);
            CFieldIdxDict.Add(CFieldLfdGebBeginn2, IdxLfdGebBeginn2);
            IdxLfdGebIntervall2 = reader.GetOrdinal(CFieldLfdGebIntervall2);
            CFieldIdxDict.Add(CFieldLfdGebIntervall2, IdxLfdGebIntervall2);
            IdxLfdGebMitFinaz2 = reader.GetOrdinal(CFieldLfdGebMitFinaz2);
            CFieldIdxDict.Add(CFieldLfdGebMitFinaz2, IdxLfdGebMitFinaz2);
            IdxEinGeb = reader.GetOrdinal(CFieldEinGeb);
            CFieldIdxDict.Add(CFieldEinGeb, IdxEinGeb);
            IdxEinGebMitFinaz = reader.GetOrdinal(CFieldEinGebMitFinaz);
            CFieldIdxDict.Add(CFieldEinGebMitFinaz, IdxEinGebMitFinaz);
            IdxEinGebZuschlag = reader.GetOrdinal(CFieldEinGebZuschlag);
            CFieldIdxDict.Add(CFieldEinGebZuschlag, IdxEinGebZuschlag);
            IdxEinGeb2 = reader.GetOrdinal(CFieldEinGeb2);
            CFieldIdxDict.Add(CFieldEinGeb2, IdxEinGeb2);
            IdxEinGebMitFinaz2 = reader.GetOrdinal(CFieldEinGebMitFinaz2);
            CFieldIdxDict.Add(CFieldEinGebMitFinaz2, IdxEinGebMitFinaz2);
            IdxEinGebZuschlag2 = reader.GetOrdinal(CFieldEinGebZuschlag2);
            CFieldIdxDict.Add(CFieldEinGebZuschlag2, IdxEinGebZuschlag2);
            IdxKtoGebIntervall = reader.GetOrdinal(CFieldKtoGebIntervall);
            CFieldIdxDict.Add(CFieldKtoGebIntervall, IdxKtoGebIntervall);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            // The timestamp ordinal is last; after it, the dictionary holds one entry for each
            // `CField` column constant.
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// Fills every backing field straight from the current row through
        /// `PocoDataReader.SetValue`, bypassing setters, so no edit tracking, date clamping or
        /// length cutting happens during a load. The ordinal cache is built first if it is missing.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null) InitFieldIdxDict(reader);

            // The wrapper is created per call around the caller's reader and is not kept
            // afterwards.
            PocoDataReader pocoReader = new PocoDataReader(reader);
            // The key is loaded into the field directly, so the lazy id logic in the `HypoID`
            // getter does not run here.
            pocoReader.SetValue(ref _hypoID, IdxHypoID);
            pocoReader.SetValue(ref _bausparID, IdxBausparID);
            pocoReader.SetValue(ref _variabel, IdxVariabel);
            pocoReader.SetValue(ref _bezeichnung, IdxBezeichnung);
            pocoReader.SetValue(ref _institut, IdxInstitut);
            pocoReader.SetValue(ref _nominalBetrag, IdxNominalBetrag);
            pocoReader.SetValue(ref _nominalZins, IdxNominalZins);
            pocoReader.SetValue(ref _anfangstilgungProz, IdxAnfangstilgungProz);
            pocoReader.SetValue(ref _anfangsTilgungDEM, IdxAnfangsTilgungDEM);
            pocoReader.SetValue(ref _vertragAbDate, IdxVertragAbDate);
            pocoReader.SetValue(ref _ersteRateDate, IdxErsteRateDate);
            pocoReader.SetValue(ref _VMNRatenTermin, IdxVMNRatenTermin);
            pocoReader.SetValue(ref _ratenTermin, IdxRatenTermin);
            pocoReader.SetValue(ref _verrechnungsDate, IdxVerrechnungsDate);
            pocoReader.SetValue(ref _VMNTermin, IdxVMNTermin);
            pocoReader.SetValue(ref _termin, IdxTermin);
            pocoReader.SetValue(ref _zinsfestschreibung, IdxZinsfestschreibung);
            pocoReader.SetValue(ref _tilgFreiMonate, IdxTilgFreiMonate);
            pocoReader.SetValue(ref _disagioBetrag, IdxDisagioBetrag);
            pocoReader.SetValue(ref _disagioProzent, IdxDisagioProzent);
            pocoReader.SetValue(ref _mitFinanziert, IdxMitFinanziert);
            pocoReader.SetValue(ref _kontenGebMitFinanz, IdxKontenGebMitFinanz);
            pocoReader.SetValue(ref _kontoFuehrungsgebuehr, IdxKontoFuehrungsgebuehr);
            pocoReader.SetValue(ref _kreditGebuehrDEM, IdxKreditGebuehrDEM);
            pocoReader.SetValue(ref _kreditGebuehrProz, IdxKreditGebuehrProz);
            pocoReader.SetValue(ref _kreditgebMitFinanz, IdxKreditgebMitFinanz);
            pocoReader.SetValue(ref _kreditGebAbschlag, IdxKreditGebAbschlag);
            pocoReader.SetValue(ref _wertermittlung, IdxWertermittlung);
            pocoReader.SetValue(ref _restschuldversicherung, IdxRestschuldversicherung);
            pocoReader.SetValue(ref _sonstigeGebuehren, IdxSonstigeGebuehren);
            pocoReader.SetValue(ref _bereitstellungsZinsen, IdxBereitstellungsZinsen);
            pocoReader.SetValue(ref _bZinsfreieMonate, IdxBZinsfreieMonate);
            pocoReader.SetValue(ref _teilZuschlag, IdxTeilZuschlag);
            pocoReader.SetValue(ref _teilZinsZuschlag, IdxTeilZinsZuschlag);
            pocoReader.SetValue(ref _abloesung, IdxAbloesung);
            pocoReader.SetValue(ref _abloeseDBIndex, IdxAbloeseDBIndex);
            pocoReader.SetValue(ref _abloeseTyp, IdxAbloeseTyp);
            pocoReader.SetValue(ref _tilgungsdarlehen, IdxTilgungsdarlehen);
            pocoReader.SetValue(ref _vorfaelligGeb, IdxVorfaelligGeb);
            pocoReader.SetValue(ref _vorfaelligDate, IdxVorfaelligDate);
            pocoReader.SetValue(ref _cAPGebuehrDEM, IdxCAPGebuehrDEM);
            pocoReader.SetValue(ref _cAPGebuehrProz, IdxCAPGebuehrProz);
            pocoReader.SetValue(ref _cAPgebMitFinanz, IdxCAPgebMitFinanz);
            pocoReader.SetValue(ref _cAPGebAbschlag, IdxCAPGebAbschlag);
            pocoReader.SetValue(ref _zinsEndfaellig, IdxZinsEndfaellig);
            pocoReader.SetValue(ref _verwendungszweck, IdxVerwendungszweck);
            pocoReader.SetValue(ref _infos, IdxInfos);
            pocoReader.SetValue(ref _notizen, IdxNotizen);
            pocoReader.SetValue(ref _hoeheErsteRate, IdxHoeheErsteRate);
            pocoReader.SetValue(ref _zinsKumulu, IdxZinsKumulu);
            pocoReader.SetValue(ref _bereitZinsAt, IdxBereitZinsAt);
            pocoReader.SetValue(ref _tilgSofort, IdxTilgSofort);
            pocoReader.SetValue(ref _tilgVerrechDate, IdxTilgVerrechDate);
            pocoReader.SetValue(ref _TMNTermin, IdxTMNTermin);
            pocoReader.SetValue(ref _tilgTermin, IdxTilgTermin);
            pocoReader.SetValue(ref _rateRestschuld, IdxRateRestschuld);
            pocoReader.SetValue(ref _zinsNachFest, IdxZinsNachFest);
            pocoReader.SetValue(ref _usance, IdxUsance);
            pocoReader.SetValue(ref _lfdGeb, IdxLfdGeb);
            pocoReader.SetValue(ref _lfdGebBeginn, IdxLfdGebBeginn);
            pocoReader.SetValue(ref _lfdGebIntervall, IdxLfdGebIntervall);
            pocoReader.SetValue(ref _lfdGebMitFinaz, IdxLfdGebMitFinaz);
            pocoReader.SetValue(ref _tilgungsFrei, IdxTilgungsFrei);
            pocoReader.SetValue(ref _lfdGeb2, IdxLfdGeb2);
            pocoReader.SetValue(ref _lfdGebBeginn2, IdxLfdGebBeginn2);
            pocoReader.SetValue(ref _lfdGebIntervall2, IdxLfdGebIntervall2);
            pocoReader.SetValue(ref _lfdGebMitFinaz2, IdxLfdGebMitFinaz2);
            pocoReader.SetValue(ref _einGeb, IdxEinGeb);
            pocoReader.SetValue(ref _einGebMitFinaz, IdxEinGebMitFinaz);
            pocoReader.SetValue(ref _einGebZuschlag, IdxEinGebZuschlag);
            pocoReader.SetValue(ref _einGeb2, IdxEinGeb2);
            pocoReader.SetValue(ref _einGebMitFinaz2, IdxEinGebMitFinaz2);
            pocoReader.SetValue(ref _einGebZuschlag2, IdxEinGebZuschlag2);
            pocoReader.SetValue(ref _ktoGebIntervall, IdxKtoGebIntervall);
            // Fields and ordinals are assigned in the same order as the column list in
            // `InitFieldIdxDict`; a new column needs an entry in both places.
            pocoReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// Dropping the collection makes the next `BSVorFoerders` read query the repository again;
        /// the children themselves are not changed.
        /// </summary>
        public void ResetBSVorFoerders()
        {
            _bSVorFoerders = null;
        }

        public void ResetBSVorSonders()
        {
            _bSVorSonders = null;
        }

        /// <summary>
        /// The getter reloads only when it is not locked and a `UnitOfWork` is present, and only if
        /// the cache is empty or holds a parent with a different key. Example: `BausparID` is 7 and
        /// parent 5 is cached, so `GetById(7)` replaces it. Without a `UnitOfWork` the cache is
        /// returned as it stands, which is how preloaded parents are served.
        /// </summary>
        public virtual Bauspar Bauspar
        {
            get
            {
                if (!lockBauspar && UnitOfWork != null)
                {
                    if (_bauspar == null || _bauspar.BausparID != BausparID)
                    {
                        // A null key clears any cached parent and returns null, even if a parent
                        // object had been assigned before.
                        if (BausparID == null)
                        {
                            _bauspar = null;
                            return null;
                        }
                        else
                        {
                            int? myLocalVar = BausparID;
                            // `GetValueOrDefault` cannot fall back to its default here, because
                            // the null case has already returned.
                            int myId = myLocalVar.GetValueOrDefault();
                            _bauspar = GetRepository<Bauspar>().GetById(myId);
                        }
                    }
                }
                return _bauspar;
            }
            set
            {
                // The old parent is read through the getter before locking, so it may be loaded
                // from the repository. It is needed so `FixupBauspar` can remove this record from
                // that parent's set.
                var previousValue = Bauspar;
                if (previousValue != value)
                {
                    // While locked, every `Bauspar` read inside `FixupBauspar` returns the newly
                    // assigned object instead of reloading by the unchanged old key.
                    lockBauspar = true;
                    try
                    {
                        BeginEdit("");
                        _bauspar = value;
                        // The cache is assigned before the fixup, so the fixup sees the new parent
                        // and can copy its key into `BausparID`.
                        FixupBauspar(previousValue);
                        OnPropertyChanged(fieldName:"Bauspar");
                    }
                    finally
                    {
                        lockBauspar = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache directly, with no fixup, edit tracking or key update. While a
        /// `UnitOfWork` is present, the getter still replaces it if its `BausparID` does not match
        /// `BausparID`.
        /// </summary>
        public Bauspar PreloadBauspar
        {
            set
            {
                _bauspar = value;
            }
            get
            {
                return _bauspar;
            }
        }

        /// <summary>
        /// Tells whether the children are loaded without triggering a query, which lets delete and
        /// linked-entity code skip unloaded sets.
        /// </summary>
        public bool BSVorFoerdersNotNull
        {
            get
            {
                return _bSVorFoerders != null;
            }
        }

        /// <summary>
        /// On first read, the children are queried by this record's key. A record without an id
        /// instead gets children whose `HypothID` is 0 and whose `BSVor` refers to this object.
        /// Without a `UnitOfWork` an empty collection is cached, and it stays cached until
        /// `ResetBSVorFoerders` or `RestorePocoState` runs.
        /// </summary>
        public virtual FixupCollection<BSVorFoerder> BSVorFoerders
        {
            get
            {
                if (_bSVorFoerders == null)
                {
                    FixupCollection<BSVorFoerder> newBSVorFoerders = new FixupCollection<BSVorFoerder>();
                    if (UnitOfWork != null)
                    {
                        var repo = GetRepository<BSVorFoerder>();
                        if (HasId())
                        {
                            // `GetId` may assign a key to a record that is not new but has a zero
                            // key; `HasId` already returned true for such a record.
                            int myId = GetId();
                            List<BSVorFoerder> myList = repo.Where(item => item.HypothID == myId).ToList();
                            newBSVorFoerders.Load(myList,true,true,myList.Count);
                        }
                        else

                        {
                            List<BSVorFoerder> myList = repo.Where(item => item.HypothID == 0 && item.BSVor == this).ToList();
                            newBSVorFoerders.Load(myList,true,true,myList.Count);
                        }
                    }
                    // The handler is attached after `Load`, so the items placed by `Load` do not
                    // pass through `FixupBSVorFoerders`; only later adds and removes do.
                    newBSVorFoerders.CollectionChanged += FixupBSVorFoerders;
                    _bSVorFoerders = newBSVorFoerders;
                }
                return _bSVorFoerders;
            }
        }

        /// <summary>
        /// Installs a list already matched by the static preloader, with the same change handler as
        /// the lazy path, attached after loading.
        /// </summary>
        private void PreloadBSVorFoerders(List<BSVorFoerder> liste)
        {
            FixupCollection<BSVorFoerder> newBSVorFoerders = new FixupCollection<BSVorFoerder>();
            newBSVorFoerders.Load(liste,false,true,liste.Count);
            newBSVorFoerders.CollectionChanged += FixupBSVorFoerders;
            _bSVorFoerders = newBSVorFoerders;
        }

        /// <summary>
        /// Fills the `BSVorFoerders` sets of many records in one pass. It supplies the match and
        /// ordering comparisons between the master's `GetId` and the detail's `HypothID`, skips
        /// details with a null `HypothID`, sets each detail's `PreloadBSVor` and each master's set,
        /// and returns the value from `PreloadNavigationProperties`.
        /// </summary>
        public static int PreloadBSVorFoerders(IUnitOfWork unitOfWork)
        {
            PreloadDataAndNavProps<BSVor, BSVorFoerder, int?> propLoader = new PreloadDataAndNavProps<BSVor, BSVorFoerder, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "BSVor",
                NameDetail = "BSVorFoerder",
                NameOfSet = "BSVorFoerders",
                DetailMasterKey = (BSVorFoerder detail) => detail.HypothID,
                EqualFunc = PreloadDataAndNavProps<BSVor, BSVorFoerder, int?>.MasterKeyGreaterDetailMasterKey((BSVor master, BSVorFoerder detail) => master.GetId() == detail.HypothID),
                GreaterFunc = PreloadDataAndNavProps<BSVor, BSVorFoerder, int?>.MasterKeyGreaterDetailMasterKey((BSVor master, BSVorFoerder detail) => master.GetId() > detail.HypothID),
                DetailMasterKeyNotNull = detail => detail.HypothID != null,
                SetNavPropFunc = PreloadDataAndNavProps<BSVor, BSVorFoerder, int?>.SetNavProp((BSVor master, BSVorFoerder detail) => detail.PreloadBSVor = master),
                SetNavPropSetFunc = PreloadDataAndNavProps<BSVor, BSVorFoerder, int?>.SetNavPropSet((BSVor master, List<BSVorFoerder> details) => master.PreloadBSVorFoerders(details))
            };
            return propLoader.PreloadNavigationProperties();
        }

        public bool BSVorSondersNotNull
        {
            get
            {
                return _bSVorSonders != null;
            }
        }

        /// <summary>
        /// Loads the same way as `BSVorFoerders`: by key when `HasId` is true, otherwise by a
        /// `HypothID` of 0 plus a back-reference to this object, and empty without a `UnitOfWork`.
        /// </summary>
        public virtual FixupCollection<BSVorSonder> BSVorSonders
        {
            get
            {
                if (_bSVorSonders == null)
                {
                    FixupCollection<BSVorSonder> newBSVorSonders = new FixupCollection<BSVorSonder>();
                    if (UnitOfWork != null)
                    {
                        var repo = GetRepository<BSVorSonder>();
                        if (HasId())
                        {
                            int myId = GetId();
                            List<BSVorSonder> myList = repo.Where(item => item.HypothID == myId).ToList();
                            newBSVorSonders.Load(myList,true,true,myList.Count);
                        }
                        else

                        {
                            List<BSVorSonder> myList = repo.Where(item => item.HypothID == 0 && item.BSVor == this).ToList();
                            newBSVorSonders.Load(myList,true,true,myList.Count);
                        }
                    }
                    // Attached after `Load`, so only changes made after the initial fill run
                    // `FixupBSVorSonders`.
                    newBSVorSonders.CollectionChanged += FixupBSVorSonders;
                    _bSVorSonders = newBSVorSonders;
                }
                return _bSVorSonders;
            }
        }

        private void PreloadBSVorSonders(List<BSVorSonder> liste)
        {
            FixupCollection<BSVorSonder> newBSVorSonders = new FixupCollection<BSVorSonder>();
            newBSVorSonders.Load(liste,false,true,liste.Count);
            newBSVorSonders.CollectionChanged += FixupBSVorSonders;
            _bSVorSonders = newBSVorSonders;
        }

        /// <summary>
        /// Same preload setup as `PreloadBSVorFoerders`, applied to the `BSVorSonder` details and
        /// the `BSVorSonders` set.
        /// </summary>
        public static int PreloadBSVorSonders(IUnitOfWork unitOfWork)
        {
            PreloadDataAndNavProps<BSVor, BSVorSonder, int?> propLoader = new PreloadDataAndNavProps<BSVor, BSVorSonder, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "BSVor",
                NameDetail = "BSVorSonder",
                NameOfSet = "BSVorSonders",
                DetailMasterKey = (BSVorSonder detail) => detail.HypothID,
                EqualFunc = PreloadDataAndNavProps<BSVor, BSVorSonder, int?>.MasterKeyGreaterDetailMasterKey((BSVor master, BSVorSonder detail) => master.GetId() == detail.HypothID),
                GreaterFunc = PreloadDataAndNavProps<BSVor, BSVorSonder, int?>.MasterKeyGreaterDetailMasterKey((BSVor master, BSVorSonder detail) => master.GetId() > detail.HypothID),
                DetailMasterKeyNotNull = detail => detail.HypothID != null,
                SetNavPropFunc = PreloadDataAndNavProps<BSVor, BSVorSonder, int?>.SetNavProp((BSVor master, BSVorSonder detail) => detail.PreloadBSVor = master),
                SetNavPropSetFunc = PreloadDataAndNavProps<BSVor, BSVorSonder, int?>.SetNavPropSet((BSVor master, List<BSVorSonder> details) => master.PreloadBSVorSonders(details))
            };
            return propLoader.PreloadNavigationProperties();
        }

        /// <summary>
        /// Runs both child preloads one after the other with the same unit of work; the parent
        /// `Bauspar` is not preloaded here.
        /// </summary>
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            PreloadBSVorFoerders(unitOfWork);
            PreloadBSVorSonders(unitOfWork);
        }

        /// <summary>
        /// Keeps the parent's set and the key in step with the navigation value. The old parent
        /// loses this record only if its `BSVors` set is already loaded, so no query is forced
        /// there, while the new parent's set is read and may load. Example: assigning parent 9
        /// while the key is 5 adds this record to parent 9's set and sets the key to 9; the nested
        /// key setter finds `Bauspar.BausparID` equal to 9 and does not reset the parent.
        /// </summary>
        protected void FixupBauspar(Bauspar previousValue)
        {
            if (previousValue != null && previousValue.BSVorsNotNull)
            {
                previousValue.BSVors.Remove(this);
            }
            if (Bauspar != null)
            {
                Bauspar.BSVors.Add(this);
                // Only a differing key is written, which avoids an extra `BeginEdit` and
                // notification when the key already matches.
                if (BausparID != Bauspar.BausparID)
                {
                    BausparID = Bauspar.BausparID;
                }
            }
            else if(!_settingFK)
            {
                // A cleared navigation value also clears the key, unless the clearing came from
                // the key setter itself, which is about to store a new key.
                BausparID = null;
            }
        }

        /// <summary>
        /// Added children get this record as their back-reference. Removed children are detached
        /// only while they still point here, so a child already moved to another record keeps its
        /// new parent.
        /// </summary>
        private void FixupBSVorFoerders(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (BSVorFoerder newBSVorFoerders in e.NewItems)
                {
                    newBSVorFoerders.BSVor = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (BSVorFoerder oldBSVorFoerders in e.OldItems)
                {
                    if (ReferenceEquals(oldBSVorFoerders.BSVor, this))
                    {
                        oldBSVorFoerders.BSVor = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as `FixupBSVorFoerders`, for the `BSVorSonder` children.
        /// </summary>
        private void FixupBSVorSonders(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (BSVorSonder newBSVorSonders in e.NewItems)
                {
                    newBSVorSonders.BSVor = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (BSVorSonder oldBSVorSonders in e.OldItems)
                {
                    if (ReferenceEquals(oldBSVorSonders.BSVor, this))
                    {
                        oldBSVorSonders.BSVor = null;
                    }
                }
            }
        }
        /// <summary>
        /// Registers the record with its repository only when both a `UnitOfWork` and a `BSVor`
        /// repository exist; otherwise the call does nothing.
        /// </summary>
        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                var currentRepo = GetRepository<BSVor>();
                if (currentRepo != null)
                {
                    currentRepo.Add(this);
                }
            }
        }

        /// <summary>
        /// Clearing `Bauspar` here runs the full setter, so the record leaves its parent's loaded
        /// set and the key becomes null. Only child sets that are already loaded are emptied, each
        /// from a `ToList` copy so the set can change during the loop; the change handler then
        /// clears each child's back-reference.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            Bauspar = null;
            if (BSVorFoerdersNotNull)
            {
                foreach (var detail in BSVorFoerders.ToList())
                {
                    BSVorFoerders.Remove(detail);
                }
            }
            if (BSVorSondersNotNull)
            {
                foreach (var detail in BSVorSonders.ToList())
                {
                    BSVorSonders.Remove(detail);
                }
            }
        }

        /// <summary>
        /// Parents are listed only when the key is set, and the entry's `Entity` comes from the
        /// `Bauspar` getter, which may load it. For children, `skipNullSets` true leaves unloaded
        /// sets out, and false forces them to load. Example: `Children` with `skipNullSets` true,
        /// two loaded `BSVorFoerders` and an unloaded `BSVorSonders` set returns two entries.
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var list = new List<ILinkedEntity>();
            if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
            {
                if(BausparID != null)
                {
                    list.Add(new LinkedEntity{Entity = Bauspar, IsSet = false, Name = "Bauspar", Id = BausparID, IdName = CFieldBausparID});
                }
            }
            if (type == LinkedEntityType.All || type == LinkedEntityType.Children)
            {
                if (_bSVorFoerders != null || !skipNullSets)
                {
                    foreach (var entity in BSVorFoerders)
                    {
                        list.Add(new LinkedEntity{Entity = entity, IsSet = true, Name = "BSVorFoerders"});
                    }
                }
                if (_bSVorSonders != null || !skipNullSets)
                {
                    foreach (var entity in BSVorSonders)
                    {
                        list.Add(new LinkedEntity{Entity = entity, IsSet = true, Name = "BSVorSonders"});
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Same as `GetId`, so reading it on a new record can assign the key.
        /// </summary>
        public int BausteinID
        {
            get
            {
                return GetId();
            }
        }

        // Aufbau der Hypothek für die Berechnungen
        private IKreditTilgFreiObject _hypoTilgFrei;
        /// <summary>
        /// Builds the calculation object once and caches it, so later column changes are not
        /// reflected until `Reset` clears the cache. Every field read with `.Value` or an explicit
        /// cast must be non-null, or the conversion throws `InvalidOperationException` before
        /// anything is cached.
        /// </summary>
        public IKreditTilgFreiObject HypoTilgFrei
        {
            get
            {
                if (_hypoTilgFrei != null) return _hypoTilgFrei;
                IKreditTilgFreiObject neuTilgFrei = new KreditTilgFreiObject("Dummy");
                // Money values are divided by this factor on the way in; for example a
                // `NominalBetrag` of 100000 with a factor of 2 becomes 50000. Percentages,
                // `BereitstellungsZinsen`, `TeilZuschlag`, `TeilZinsZuschlag` and the `WohnPraem`
                // values are passed unscaled.
                double uf = FinanzGlobals.GlobalUFaktor;

                // The same object is used through its `IKreditHypoObject` view; everything written
                // here ends up on `neuTilgFrei`.
                IKreditHypoObject hypoPlus = neuTilgFrei;

                hypoPlus.Bezeichnung = Bezeichnung;
                hypoPlus.DBIndex = HypoID;
                hypoPlus.Variabel = true;
                hypoPlus.HypoDarlehen.Bezeichnung = Bezeichnung;
                hypoPlus.HypoDarlehen.Insitut = Institut;
                hypoPlus.HypoDarlehen.Verwendungszweck = Verwendungszweck;
                hypoPlus.HypoDarlehen.NominalBetrag = (double)NominalBetrag.Value / uf;
                hypoPlus.HypoDarlehen.NominalZins = (double)NominalZins.Value;
                hypoPlus.HypoDarlehen.AnfangstilgungProz = (double)AnfangstilgungProz.Value;
                hypoPlus.HypoDarlehen.AnfangsTilgungDEM = (double)AnfangsTilgungDEM.Value / uf;
                // Dates are cast from their nullable form and passed through `FinanzUtils.NoTime`
                // before being stored on the calculation object.
                hypoPlus.HypoDarlehen.VertragAbDate = FinanzUtils.NoTime((DateTime)VertragAbDate);
                hypoPlus.HypoDarlehen.ErsteRateDate = FinanzUtils.NoTime((DateTime)ErsteRateDate);
                hypoPlus.HypoDarlehen.VMNRatenTermin = (TBuchungsArt)VMNRatenTermin;
                hypoPlus.HypoDarlehen.RatenTermin = (TBuchungsIntervall)RatenTermin;
                hypoPlus.HypoDarlehen.VerrechnungsDate = FinanzUtils.NoTime((DateTime)VerrechnungsDate);
                hypoPlus.HypoDarlehen.VMNTermin = (TBuchungsArt)VMNTermin;
                hypoPlus.HypoDarlehen.Termin = (TBuchungsIntervall)Termin;
                hypoPlus.HypoDarlehen.Zinsfestschreibung = Zinsfestschreibung.Value;
                hypoPlus.HypoDarlehen.TilgFreiMonate = TilgFreiMonate.Value;
                hypoPlus.HypoDarlehen.DisagioBetrag = (double)DisagioBetrag.Value / uf;
                hypoPlus.HypoDarlehen.DisagioProzent = (double)DisagioProzent.Value;
                hypoPlus.HypoDarlehen.MitFinanziert = (bool)MitFinanziert;
                hypoPlus.HypoDarlehen.KontoFuehrungsgebuehr = (double)KontoFuehrungsgebuehr.Value / uf;
                hypoPlus.HypoDarlehen.KontenGebMitFinanz = (bool)KontenGebMitFinanz;
                hypoPlus.HypoDarlehen.KontoGebIntervall = (TBuchungsIntervall)KtoGebIntervall;
                hypoPlus.HypoDarlehen.KreditGebuehrDEM = (double)KreditGebuehrDEM.Value / uf;
                hypoPlus.HypoDarlehen.KreditGebuehrProz = (double)KreditGebuehrProz.Value;
                hypoPlus.HypoDarlehen.KreditGebMitFinanz = (bool)KreditgebMitFinanz;
                hypoPlus.HypoDarlehen.KreditGebAbschlag = (bool)KreditGebAbschlag;
                hypoPlus.HypoDarlehen.CAPGebuehrDEM = (double)CAPGebuehrDEM.Value / uf;
                hypoPlus.HypoDarlehen.CAPGebuehrProz = (double)CAPGebuehrProz.Value;
                hypoPlus.HypoDarlehen.CAPGebMitFinanz = (bool)CAPgebMitFinanz;
                hypoPlus.HypoDarlehen.CAPGebAbschlag = (bool)CAPGebAbschlag;
                hypoPlus.HypoDarlehen.ZinsEndfaellig = (bool)ZinsEndfaellig;
                hypoPlus.HypoDarlehen.HoeheErsteRate = HoeheErsteRate.Value;
                hypoPlus.HypoDarlehen.ZinsKumulu = (bool)ZinsKumulu;
                hypoPlus.HypoDarlehen.BereitZinsAt = (bool)BereitZinsAt;
                hypoPlus.HypoDarlehen.Wertermittlung = (double)Wertermittlung.Value / uf;
                hypoPlus.HypoDarlehen.Restschuldversicherung = (double)Restschuldversicherung.Value / uf;
                hypoPlus.HypoDarlehen.SonstigeGebuehren = (double)SonstigeGebuehren.Value / uf;
                hypoPlus.HypoDarlehen.LfdGeb = (double)LfdGeb.Value / uf;
                hypoPlus.HypoDarlehen.LfdGebBeginn = FinanzUtils.NoTime((DateTime)LfdGebBeginn);
                hypoPlus.HypoDarlehen.LfdGebIntervall = (TBuchungsIntervall)LfdGebIntervall;
                hypoPlus.HypoDarlehen.LfdGebMitFinaz = (bool)LfdGebMitFinaz;
                hypoPlus.HypoDarlehen.LfdGeb2 = (double)LfdGeb2.Value / uf;
                hypoPlus.HypoDarlehen.LfdGebBeginn2 = FinanzUtils.NoTime((DateTime)LfdGebBeginn2);
                hypoPlus.HypoDarlehen.LfdGebIntervall2 = (TBuchungsIntervall)LfdGebIntervall2;
                hypoPlus.HypoDarlehen.LfdGebMitFinaz2 = (bool)LfdGebMitFinaz2;
                hypoPlus.HypoDarlehen.EinGeb = (double)EinGeb.Value / uf;
                hypoPlus.HypoDarlehen.EinGebMitFinanz = (bool)EinGebMitFinaz;
                hypoPlus.HypoDarlehen.EinGebZuschlag = (bool)EinGebZuschlag;
                hypoPlus.HypoDarlehen.EinGeb2 = (double)EinGeb2.Value / uf;
                hypoPlus.HypoDarlehen.EinGebMitFinanz2 = (bool)EinGebMitFinaz2;
                hypoPlus.HypoDarlehen.EinGebZuschlag2 = (bool)EinGebZuschlag2;
                hypoPlus.HypoDarlehen.BereitstellungsZinsen = (double)BereitstellungsZinsen.Value;
                hypoPlus.HypoDarlehen.BZinsfreieMonate = BZinsfreieMonate.Value;
                hypoPlus.HypoDarlehen.TeilZuschlag = (double)TeilZuschlag.Value;
                hypoPlus.HypoDarlehen.TeilZinsZuschlag = (double)TeilZinsZuschlag.Value;
                hypoPlus.HypoDarlehen.Abloesung = (bool)Abloesung;
                hypoPlus.HypoDarlehen.AblDBIndex = AbloeseDBIndex.Value;
                hypoPlus.HypoDarlehen.AblTyp = AbloeseTyp.Value;
                // The calculation object always gets 0 here, not the stored `VorfaelligGeb`.
                hypoPlus.HypoDarlehen.VorfaelligGeb = 0;
                // Text fields are copied only when non-null, so the calculation object keeps its
                // own defaults for missing texts.
                if (Infos != null)
                {
                    hypoPlus.HypoDarlehen.InFos = Infos.ToCharArray();
                }
                if (Notizen != null)
                {
                    hypoPlus.HypoDarlehen.Notizen = Notizen;
                }
                hypoPlus.HypoDarlehen.TilgSofort = (bool)TilgSofort;
                hypoPlus.HypoDarlehen.TilgVerrechDate = FinanzUtils.NoTime((DateTime)TilgVerrechDate);
                hypoPlus.HypoDarlehen.TilgTermin = (TBuchungsIntervall)TilgTermin;
                hypoPlus.HypoDarlehen.TMNTermin = (TBuchungsArt)TMNTermin;
                hypoPlus.HypoDarlehen.RateRestschuld = (bool)RateRestschuld;
                hypoPlus.HypoDarlehen.Usance = (byte)Usance;
                // Iterating forces the child collection to load if it has not been loaded yet.
                // Each row's `Betrag` is divided by the same factor as the other amounts.
                foreach (var sond in BSVorSonders)
                {
                    TSonderZahlung mySondi = new TSonderZahlung();
                    mySondi.rTSonderBetraege.Anzahl = sond.Anzahl.Value;
                    mySondi.rTSonderBetraege.Betrag = (double)sond.Betrag.Value / uf;
                    mySondi.rTSonderBetraege.Periode = (TBuchungsIntervall)sond.Periode.Value;
                    mySondi.rTSonderBetraege.Datum = FinanzUtils.NoTime((DateTime)sond.Datum);
                    mySondi.rTSonderBetraege.sComment = sond.sComment;
                    hypoPlus.HypoDarlehen.SonderTilgung.Add(mySondi);
                }
                foreach (var foerder in BSVorFoerders)
                {
                    TFoerderZahlung myFoerder = new TFoerderZahlung();
                    myFoerder.rTFoerderung.WohnPraem = (double)foerder.WohnPraem.Value;
                    myFoerder.rTFoerderung.Jahr = FinanzUtils.NoTime((DateTime)foerder.Jahr);
                    myFoerder.rTFoerderung.sComment = foerder.sComment;
                    // `Posten` picks the target list: 1 goes to `DatumZinsen`, 2 to
                    // `TeilZahlungListe` and 3 to `DatumTilgung`. Any other value, including null,
                    // is dropped without notice. The setter writes back the same numbers, so a
                    // round trip keeps the grouping.
                    switch (foerder.Posten)
                    {
                        case 1:
                            hypoPlus.HypoDarlehen.DatumZinsen.Add(myFoerder);
                            break;
                        case 2:
                            hypoPlus.HypoDarlehen.TeilZahlungListe.Add(myFoerder);
                            break;
                        case 3:
                            hypoPlus.HypoDarlehen.DatumTilgung.Add(myFoerder);
                            break;
                    }
                }

                // The object is built only after all data has been copied, and cached only after
                // `BuildHypos` returns. If it throws, the cache stays empty and the next read
                // tries again.
                hypoPlus.BuildHypos();
                _hypoTilgFrei = neuTilgFrei;
                return _hypoTilgFrei;
            }
            // Stores the given object as the cache and writes every column back through the
            // property setters, so edit tracking, clamping and notifications apply. `TilgungsFrei`
            // is forced to true, `Tilgungsdarlehen` to false and `Variabel` to true, whatever the
            // stored values were.
            set
            {
                _hypoTilgFrei = value;

                double uf = FinanzGlobals.GlobalUFaktor;
                this.TilgungsFrei = true;
                this.Tilgungsdarlehen = false;
                this.Variabel = true;
                // The name goes through the cutting setter and is shortened without an exception,
                // while `Institut` and `Verwendungszweck` use plain setters with
                // `CheckStringLength`.
                this.SetBezeichnungSafe(_hypoTilgFrei.HypoDarlehen.Bezeichnung);
                this.Institut = _hypoTilgFrei.HypoDarlehen.Insitut;
                this.Verwendungszweck = _hypoTilgFrei.HypoDarlehen.Verwendungszweck;
                // Amounts are multiplied back by the factor, so the 50000 from the getter example
                // returns as 100000.
                this.NominalBetrag = (decimal)_hypoTilgFrei.HypoDarlehen.NominalBetrag * (decimal)uf;
                this.NominalZins = (decimal)_hypoTilgFrei.HypoDarlehen.NominalZins;
                this.AnfangstilgungProz = (decimal)_hypoTilgFrei.HypoDarlehen.AnfangstilgungProz;
                this.AnfangsTilgungDEM = (decimal)_hypoTilgFrei.HypoDarlehen.AnfangsTilgungDEM * (decimal)uf;
                this.VertragAbDate = FinanzUtils.NoTime((DateTime)_hypoTilgFrei.HypoDarlehen.VertragAbDate);
                this.ErsteRateDate = FinanzUtils.NoTime((DateTime)_hypoTilgFrei.HypoDarlehen.ErsteRateDate);
                this.VMNRatenTermin = (int)_hypoTilgFrei.HypoDarlehen.VMNRatenTermin;
                this.RatenTermin = (int)_hypoTilgFrei.HypoDarlehen.RatenTermin;
                this.VerrechnungsDate = FinanzUtils.NoTime((DateTime)_hypoTilgFrei.HypoDarlehen.VerrechnungsDate);
                this.VMNTermin = (int)_hypoTilgFrei.HypoDarlehen.VMNTermin;
                this.Termin = (int)_hypoTilgFrei.HypoDarlehen.Termin;
                this.Zinsfestschreibung = _hypoTilgFrei.HypoDarlehen.Zinsfestschreibung;
                this.TilgFreiMonate = _hypoTilgFrei.HypoDarlehen.TilgFreiMonate;
                this.DisagioBetrag = (decimal)_hypoTilgFrei.HypoDarlehen.DisagioBetrag * (decimal)uf;
                this.DisagioProzent = (decimal)_hypoTilgFrei.HypoDarlehen.DisagioProzent;
                this.MitFinanziert = _hypoTilgFrei.HypoDarlehen.MitFinanziert;
                this.KontoFuehrungsgebuehr = (decimal)_hypoTilgFrei.HypoDarlehen.KontoFuehrungsgebuehr * (decimal)uf;
                this.KontenGebMitFinanz = _hypoTilgFrei.HypoDarlehen.KontenGebMitFinanz;
                this.KtoGebIntervall = (int)_hypoTilgFrei.HypoDarlehen.KontoGebIntervall;
                this.KreditGebuehrDEM = (decimal)_hypoTilgFrei.HypoDarlehen.KreditGebuehrDEM * (decimal)uf;
                this.KreditGebuehrProz = (decimal)_hypoTilgFrei.HypoDarlehen.KreditGebuehrProz;
                this.KreditgebMitFinanz = _hypoTilgFrei.HypoDarlehen.KreditGebMitFinanz;
                this.KreditGebAbschlag = _hypoTilgFrei.HypoDarlehen.KreditGebAbschlag;
                this.CAPGebuehrDEM = (decimal)_hypoTilgFrei.HypoDarlehen.CAPGebuehrDEM * (decimal)uf;
                this.CAPGebuehrProz = (decimal)_hypoTilgFrei.HypoDarlehen.CAPGebuehrProz;
                this.CAPgebMitFinanz = _hypoTilgFrei.HypoDarlehen.CAPGebMitFinanz;
                this.CAPGebAbschlag = _hypoTilgFrei.HypoDarlehen.CAPGebAbschlag;
                this.ZinsEndfaellig = _hypoTilgFrei.HypoDarlehen.ZinsEndfaellig;
                this.HoeheErsteRate = _hypoTilgFrei.HypoDarlehen.HoeheErsteRate;
                this.ZinsKumulu = _hypoTilgFrei.HypoDarlehen.ZinsKumulu;
                this.BereitZinsAt = _hypoTilgFrei.HypoDarlehen.BereitZinsAt;
                this.RateRestschuld = _hypoTilgFrei.HypoDarlehen.RateRestschuld;
                // `Usance` arrives as a plain value and is stored in the nullable byte through its
                // setter.
                this.Usance = _hypoTilgFrei.HypoDarlehen.Usance;
                this.Wertermittlung = (decimal)_hypoTilgFrei.HypoDarlehen.Wertermittlung * (decimal)uf;
                this.Restschuldversicherung = (decimal)_hypoTilgFrei.HypoDarlehen.Restschuldversicherung * (decimal)uf;
                this.SonstigeGebuehren = (decimal)_hypoTilgFrei.HypoDarlehen.SonstigeGebuehren * (decimal)uf;
                this.LfdGeb = (decimal)_hypoTilgFrei.HypoDarlehen.LfdGeb * (decimal)uf;
                this.LfdGebBeginn = FinanzUtils.NoTime((DateTime)_hypoTilgFrei.HypoDarlehen.LfdGebBeginn);
                this.LfdGebIntervall = (int)_hypoTilgFrei.HypoDarlehen.LfdGebIntervall;
                this.LfdGebMitFinaz = _hypoTilgFrei.HypoDarlehen.LfdGebMitFinaz;
                this.LfdGeb2 = (decimal)_hypoTilgFrei.HypoDarlehen.LfdGeb2 * (decimal)uf;
                this.LfdGebBeginn2 = FinanzUtils.NoTime((DateTime)_hypoTilgFrei.HypoDarlehen.LfdGebBeginn2);
                this.LfdGebIntervall2 = (int)_hypoTilgFrei.HypoDarlehen.LfdGebIntervall2;
                this.LfdGebMitFinaz2 = _hypoTilgFrei.HypoDarlehen.LfdGebMitFinaz2;
                this.EinGeb = (decimal)_hypoTilgFrei.HypoDarlehen.EinGeb * (decimal)uf;
                this.EinGebMitFinaz = _hypoTilgFrei.HypoDarlehen.EinGebMitFinanz;
                this.EinGebZuschlag = _hypoTilgFrei.HypoDarlehen.EinGebZuschlag;
                this.EinGeb2 = (decimal)_hypoTilgFrei.HypoDarlehen.EinGeb2 * (decimal)uf;
                this.EinGebMitFinaz2 = _hypoTilgFrei.HypoDarlehen.EinGebMitFinanz2;
                this.EinGebZuschlag2 = _hypoTilgFrei.HypoDarlehen.EinGebZuschlag2;
                this.BereitstellungsZinsen = (decimal)_hypoTilgFrei.HypoDarlehen.BereitstellungsZinsen;
                this.BZinsfreieMonate = _hypoTilgFrei.HypoDarlehen.BZinsfreieMonate;
                this.TeilZuschlag = (decimal)_hypoTilgFrei.HypoDarlehen.TeilZuschlag;
                this.TeilZinsZuschlag = (decimal)_hypoTilgFrei.HypoDarlehen.TeilZinsZuschlag;
                this.Abloesung = _hypoTilgFrei.HypoDarlehen.Abloesung;
                this.AbloeseDBIndex = _hypoTilgFrei.HypoDarlehen.AblDBIndex;
                this.AbloeseTyp = _hypoTilgFrei.HypoDarlehen.AblTyp;
                // Both texts are set to empty strings first, so a null on the calculation object
                // ends up as "" here, not null.
                this.Infos = "";
                if (_hypoTilgFrei.HypoDarlehen.InFos != null)
                {
                    this.Infos = new string(_hypoTilgFrei.HypoDarlehen.InFos);
                }
                this.Notizen = "";
                if (_hypoTilgFrei.HypoDarlehen.Notizen != null)
                {
                    this.Notizen = _hypoTilgFrei.HypoDarlehen.Notizen;
                }
                this.TilgSofort = _hypoTilgFrei.HypoDarlehen.TilgSofort;
                this.TilgVerrechDate = FinanzUtils.NoTime((DateTime)_hypoTilgFrei.HypoDarlehen.TilgVerrechDate);
                this.TilgTermin = (int)_hypoTilgFrei.HypoDarlehen.TilgTermin;
                this.TMNTermin = (int)_hypoTilgFrei.HypoDarlehen.TMNTermin;

                // Existing children are removed before new ones are added; in the other order,
                // these loops would also detach and delete the children just created.
                this.DeleteBSVorSonder();
                this.DeleteBSVorFoerder();

                // Each special-payment entry becomes a new child row with its `Betrag` multiplied
                // by the factor. Adding it to the collection runs `FixupBSVorSonders`, which sets
                // the row's back-reference to this record.
                foreach (TSonderZahlung sond in _hypoTilgFrei.HypoDarlehen.SonderTilgung)
                {
                    var neueSond = CreateBSVorSonder();
                    neueSond.Anzahl = sond.rTSonderBetraege.Anzahl;
                    neueSond.Betrag = (decimal)sond.rTSonderBetraege.Betrag * (decimal)uf;
                    neueSond.Periode = (int)sond.rTSonderBetraege.Periode;
                    neueSond.Datum = FinanzUtils.NoTime((DateTime)sond.rTSonderBetraege.Datum);
                    if (sond.rTSonderBetraege.sComment != null) neueSond.sComment = sond.rTSonderBetraege.sComment;
                    this.BSVorSonders.Add(neueSond);
                }
                // Each of the three calculation lists is written back as rows with a fixed
                // `Posten`, matching the switch in the getter: 1, then 2, then 3.
                foreach (TFoerderZahlung post in _hypoTilgFrei.HypoDarlehen.DatumZinsen)
                {
                    var neuePost = CreateBSVorFoerder();
                    neuePost.Posten = 1;
                    neuePost.WohnPraem = (decimal)post.rTFoerderung.WohnPraem;
                    neuePost.Jahr = FinanzUtils.NoTime((DateTime)post.rTFoerderung.Jahr);
                    neuePost.sComment = post.rTFoerderung.sComment;
                    this.BSVorFoerders.Add(neuePost);
                }
                foreach (TFoerderZahlung post in _hypoTilgFrei.HypoDarlehen.TeilZahlungListe)
                {
                    var neuePost = CreateBSVorFoerder();
                    neuePost.Posten = 2;
                    neuePost.WohnPraem = (decimal)post.rTFoerderung.WohnPraem;
                    neuePost.Jahr = FinanzUtils.NoTime((DateTime)post.rTFoerderung.Jahr);
                    neuePost.sComment = post.rTFoerderung.sComment;
                    this.BSVorFoerders.Add(neuePost);
                }
                foreach (TFoerderZahlung post in _hypoTilgFrei.HypoDarlehen.DatumTilgung)
                {
                    var neuePost = CreateBSVorFoerder();
                    neuePost.Posten = 3;
                    neuePost.WohnPraem = (decimal)post.rTFoerderung.WohnPraem;
                    neuePost.Jahr = FinanzUtils.NoTime((DateTime)post.rTFoerderung.Jahr);
                    neuePost.sComment = post.rTFoerderung.sComment;
                    this.BSVorFoerders.Add(neuePost);
                }
            }
        }

        /// <summary>
        /// Creates the child through the unit of work when one is present, so the row is created in
        /// that context; otherwise a detached instance is returned.
        /// </summary>
        internal virtual BSVorSonder CreateBSVorSonder()
        {
            if (UnitOfWork != null)
            {
                return UnitOfWork.CreateObject<BSVorSonder>();
            }
            return new BSVorSonder();
        }

        internal virtual BSVorFoerder CreateBSVorFoerder()
        {
            if (UnitOfWork != null)
            {
                return UnitOfWork.CreateObject<BSVorFoerder>();
            }
            return new BSVorFoerder();
        }

        /// <summary>
        /// Detaches every current child and deletes it through the repository when a `UnitOfWork`
        /// exists; without one, children are only detached. It works on a `ToList` copy in case
        /// clearing a back-reference changes the collection while the loop runs.
        /// </summary>
        internal virtual void DeleteBSVorSonder()
        {
            IEntityRepository<BSVorSonder> detRepo = null;
            if (UnitOfWork != null)
            {
                detRepo = UnitOfWork.GetRepository<BSVorSonder>();
            }
            foreach(var entity in BSVorSonders.ToList())
            {
                entity.BSVor = null;
                if (detRepo != null)
                {
                    detRepo.Delete(entity);
                }
            }
        }

        /// <summary>
        /// Same steps as `DeleteBSVorSonder`, for the `BSVorFoerder` children.
        /// </summary>
        internal virtual void DeleteBSVorFoerder()
        {
            IEntityRepository<BSVorFoerder> detRepo = null;
            if (UnitOfWork != null)
            {
                detRepo = UnitOfWork.GetRepository<BSVorFoerder>();
            }
            foreach(var entity in BSVorFoerders.ToList())
            {
                entity.BSVor = null;
                if (detRepo != null)
                {
                    detRepo.Delete(entity);
                }
            }
        }

        /// <summary>
        /// Children are deleted first, then the base delete logic runs for this record itself.
        /// </summary>
        protected override void DoBeforeDelete()
        {
            DeleteBSVorSonder();
            DeleteBSVorFoerder();
            base.DoBeforeDelete();
        }

        public string Baustein
        {
            get { return EnumHelper.ConvertEnumToString(Kreditbaustein.Hypo_KfWDarlehen); }
        }

        /// <summary>
        /// Converts the stored nominal amount back to calculation units; null reads as 0. With a
        /// `NominalBetrag` of 100000 and a factor of 2 the result is 50000.
        /// </summary>
        public decimal Darlehensbetrag
        {
            get { return (NominalBetrag ?? 0) / (decimal)FinanzGlobals.GlobalUFaktor; }
        }

        /// <summary>
        /// Falls back to today's date when `VertragAbDate` is not set.
        /// </summary>
        public DateTime Vom
        {
            get { return VertragAbDate ?? DateTime.Today; }
        }

        public BausteinType KreditType
        {
            get { return BausteinType.HypothekTilgungsfreiesDarlehen; }
        }

        /// <summary>
        /// Reading this builds and caches the calculation object on first access, so every
        /// `HypoTilgFrei` precondition applies.
        /// </summary>
        public IHypo Kredit
        {
            get
            {
                return HypoTilgFrei.HypoKredit;
            }
        }

        /// <summary>
        /// Requires a `UnitOfWork`; with none set, this throws `NullReferenceException` instead of
        /// deleting.
        /// </summary>
        public void Remove()
        {
            UnitOfWork.GetRepository<BSVor>().Delete(this);
        }

        /// <summary>
        /// Only clears the cached calculation object, so the next `HypoTilgFrei` or `Kredit` read
        /// rebuilds it from the current columns; column setters never clear it themselves.
        /// </summary>
        public void Reset()
        {
            _hypoTilgFrei = null;
        }
    }
}
