/*
 * Holds one row of the DepotOrder table as an editable object. Each scalar setter calls BeginEdit
 * with the column name, writes its field and raises OnPropertyChanged. Six parent references are
 * cached objects kept in step with their id columns through the unit of work's repositories. Two
 * child sets load lazily. Paired Fixup methods and the shared _settingFK flag keep an id, its
 * cached parent and that parent's child collection in agreement, whichever side is changed. Rows
 * are read from a DbDataReader through column ordinals that are resolved once per type and kept in
 * static members.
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
    /// POCO-Klasse der Tabelle DepotOrder.
    /// </summary>
    public partial class DepotOrder : DepotOrderBase, IDepotOrderPlain
    {
        #region Fields

        /// <summary>
        /// Primary key field. Zero or a negative number means no id has been given yet. While the
        /// entity is new, the DepotOrderID getter fills it through GetNextId.
        /// </summary>
        private int _depotOrderID;
        private int? _verrechnungskontoID;
        private int _wertpapierID;
        private int _kontoID;
        private int? _buchungID;
        /// <summary>
        /// Limit for Waehrung. The Waehrung setter passes it to CheckStringLength, SetWaehrungSafe
        /// cuts to it before assigning, and WaehrungMaxLength exposes it to callers.
        /// </summary>
        public const int CWaehrungMaxLength = 255;
        private string _waehrung;
        private DateTime _orderDatum;
        private DateTime? _valuta;
        private short? _orderTyp;
        private decimal? _cashflow;
        private decimal? _nennwert;
        private decimal? _kurs;
        private decimal? _wechselKurs;
        private decimal? _courtage;
        private decimal? _spesen;
        private decimal? _fremdSpesen;
        private decimal? _gebuehren;
        private decimal? _zwischengewinn;
        private decimal? _zASt;
        private decimal? _solZ;
        private decimal? _nennwert2;
        private decimal? _stueckzinsen;
        private int? _oSTyp;
        private decimal? _kurs2;
        private decimal? _kESt;
        private decimal? _kOSt;
        private decimal? _qSt_Anrechenbar;
        private decimal? _qSt_Erstattbar;
        private decimal? _dividendenanteil;
        /// <summary>
        /// Limit for Bemerkung, used the same three ways as CWaehrungMaxLength.
        /// </summary>
        public const int CBemerkungMaxLength = 4000;
        private string _bemerkung;
        private decimal? _bestand;
        private decimal? _mittKaufKurs;
        private decimal? _mittKaufDevKurs;
        private decimal? _zinsUndDivi;
        /// <summary>
        /// Limit for Tendenz, used the same three ways as CWaehrungMaxLength.
        /// </summary>
        public const int CTendenzMaxLength = 255;
        private string _tendenz;
        private DateTime? _dSV_Valuta;
        private decimal? _dSV_Wert;
        private bool? _changed;
        private int? _kennzeichnungID;
        private decimal? _kirchensteuer;
        private decimal? _abgeltungssteuer;
        /// <summary>
        /// Row version kept as raw bytes. GetRowVersion and SetRowVersion convert it to and from a
        /// ulong, and its setter compares array contents, not references.
        /// </summary>
        private byte[] _sSMA_TimeStamp;
        private int? _erinnerungID;

        /// <summary>
        /// Column names. Each one serves three purposes: the name passed to BeginEdit and
        /// OnPropertyChanged, the name looked up with GetOrdinal in InitFieldIdxDict, and the key
        /// in CFieldIdxDict. Renaming a constant changes all three at once, so it must still match
        /// the table column.
        /// </summary>
        public const string CFieldDepotOrderID = "DepotOrderID";
        public const string CFieldVerrechnungskontoID = "VerrechnungskontoID";
        public const string CFieldWertpapierID = "WertpapierID";
        public const string CFieldKontoID = "KontoID";
        public const string CFieldBuchungID = "BuchungID";
        public const string CFieldWaehrung = "Waehrung";
        public const string CFieldOrderDatum = "OrderDatum";
        public const string CFieldValuta = "Valuta";
        public const string CFieldOrderTyp = "OrderTyp";
        public const string CFieldCashflow = "Cashflow";
        public const string CFieldNennwert = "Nennwert";
        public const string CFieldKurs = "Kurs";
        public const string CFieldWechselKurs = "WechselKurs";
        public const string CFieldCourtage = "Courtage";
        public const string CFieldSpesen = "Spesen";
        public const string CFieldFremdSpesen = "FremdSpesen";
        public const string CFieldGebuehren = "Gebuehren";
        public const string CFieldZwischengewinn = "Zwischengewinn";
        public const string CFieldZASt = "ZASt";
        public const string CFieldSolZ = "SolZ";
        public const string CFieldNennwert2 = "Nennwert2";
        public const string CFieldStueckzinsen = "Stueckzinsen";
        public const string CFieldOSTyp = "OSTyp";
        public const string CFieldKurs2 = "Kurs2";
        public const string CFieldKESt = "KESt";
        public const string CFieldKOSt = "KOSt";
        public const string CFieldQSt_Anrechenbar = "QSt_Anrechenbar";
        public const string CFieldQSt_Erstattbar = "QSt_Erstattbar";
        public const string CFieldDividendenanteil = "Dividendenanteil";
        public const string CFieldBemerkung = "Bemerkung";
        public const string CFieldBestand = "Bestand";
        public const string CFieldMittKaufKurs = "MittKaufKurs";
        public const string CFieldMittKaufDevKurs = "MittKaufDevKurs";
        public const string CFieldZinsUndDivi = "ZinsUndDivi";
        public const string CFieldTendenz = "Tendenz";
        public const string CFieldDSV_Valuta = "DSV_Valuta";
        public const string CFieldDSV_Wert = "DSV_Wert";
        public const string CFieldChanged = "Changed";
        public const string CFieldKennzeichnungID = "KennzeichnungID";
        public const string CFieldKirchensteuer = "Kirchensteuer";
        public const string CFieldAbgeltungssteuer = "Abgeltungssteuer";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        public const string CFieldErinnerungID = "ErinnerungID";
        #endregion Fields

        #region PocoBase-Implementierung

        public override bool HasId()
        {
            // True for every entity that is not new. A new entity counts only once its field holds
            // a positive id. The child set getters use this to choose between querying by id and
            // matching unsaved rows by reference. It reads the field, not DepotOrderID, so asking
            // never makes the getter assign an id.
            return !IsNew || _depotOrderID > 0;
        }

        public override int GetId()
        {
            // Goes through the DepotOrderID getter. Calling it on a new entity without a positive
            // id therefore assigns one via GetNextId as a side effect. The lazy child queries and
            // the preload EqualFunc and GreaterFunc all read this value.
            return DepotOrderID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        [XmlIgnore, DataMember]
        public virtual int DepotOrderID
        {
            get
            {
                // Lazy id: while IsNew holds and the field is zero or negative, the first read
                // replaces it with GetNextId(current value) and stores the result. Later reads
                // return the same number instead of asking again. Once the entity is no longer
                // new, a non-positive field is returned unchanged.
                if (_depotOrderID <= 0 && IsNew)
                {
                    _depotOrderID = GetNextId(_depotOrderID);
                }
                return _depotOrderID;
            }
            set
            {
                // Only a real change goes through BeginEdit, the write and OnPropertyChanged, in
                // that order. Assigning the current value again raises nothing. The same guard and
                // order recur in every scalar setter below.
                if (_depotOrderID != value)
                {
                    BeginEdit<DepotOrder>(CFieldDepotOrderID);
                    _depotOrderID = value;
                    OnPropertyChanged(null, CFieldDepotOrderID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? VerrechnungskontoID
        {
            get { return _verrechnungskontoID; }
            set
            {
                // Foreign key setter. WertpapierID, KontoID, BuchungID, KennzeichnungID and
                // ErinnerungID follow the same pattern. _settingFK is raised for the whole call
                // and lowered in finally, even when something inside throws. It must be up because
                // clearing a stale Verrechnungskonto below runs FixupVerrechnungskonto, whose null
                // branch would otherwise set this id straight back to null.
                try
                {
                    _settingFK = true;
                    if (_verrechnungskontoID != value)
                    {
                        BeginEdit<DepotOrder>(CFieldVerrechnungskontoID);
                        // Example, changing from 5 to 7 with a unit of work: the getter returns or
                        // loads account 5. Its id differs from 7, so the reference is set to null,
                        // which also removes this order from account 5's loaded
                        // DepotOrderVerrechnungskonten. Then the field becomes 7, and the next
                        // read of Verrechnungskonto loads account 7. Setting null also clears the
                        // reference, because any id differs from null.
                        if (Verrechnungskonto != null && Verrechnungskonto.GetId() != value)
                        {
                            Verrechnungskonto = null;
                        }
                        // The field is written only after the stale reference has been cleared.
                        // That way the getter in the test above still synced against the old id
                        // and found the parent the order really left.
                        _verrechnungskontoID = value;
                        OnPropertyChanged(null, CFieldVerrechnungskontoID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int WertpapierID
        {
            get { return _wertpapierID; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_wertpapierID != value)
                    {
                        BeginEdit<DepotOrder>(CFieldWertpapierID);
                        // A cached Wertpapier with a different id is dropped. When the call comes
                        // from FixupWertpapier, the getter returns the new parent under its lock.
                        // Its id equals value, so the reference is kept and only the id field
                        // changes.
                        if (Wertpapier != null && Wertpapier.GetId() != value)
                        {
                            Wertpapier = null;
                        }
                        _wertpapierID = value;
                        OnPropertyChanged(null, CFieldWertpapierID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int KontoID
        {
            get { return _kontoID; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_kontoID != value)
                    {
                        BeginEdit<DepotOrder>(CFieldKontoID);
                        // Konto and Wertpapier use plain int keys. Zero plays the part here that
                        // null plays for the nullable keys: the getter treats zero or less as no
                        // parent.
                        if (Konto != null && Konto.GetId() != value)
                        {
                            Konto = null;
                        }
                        _kontoID = value;
                        OnPropertyChanged(null, CFieldKontoID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? BuchungID
        {
            get { return _buchungID; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_buchungID != value)
                    {
                        BeginEdit<DepotOrder>(CFieldBuchungID);
                        // A cached Buchung with another id is detached before BuchungID changes.
                        // FixupBuchung then removes the order from that Buchung's loaded
                        // DepotOrderSet.
                        if (Buchung != null && Buchung.GetId() != value)
                        {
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
        public virtual string Waehrung
        {
            get { return _waehrung; }
            set
            {
                if (_waehrung != value)
                {
                    BeginEdit<DepotOrder>(CFieldWaehrung);
                    // The length check runs after BeginEdit and may change value by ref. What gets
                    // stored and announced is the checked value, not necessarily the argument. The
                    // inequality test above compares the unchecked argument.
                    CheckStringLength(CWaehrungMaxLength, ref value, CFieldWaehrung);
                    _waehrung = value;
                    OnPropertyChanged(null, CFieldWaehrung);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Waehrung'
        /// </summary>
        public int WaehrungMaxLength
        {
            get { return CWaehrungMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Waehrung' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetWaehrungSafe(string newContent)
        {
            // Delegates with exceptOnCut false. An overlong text is then stored shortened, and
            // true is returned, instead of an exception being thrown.
            return SetWaehrungSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Waehrung' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetWaehrungSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // t is what Utils.CutStringToLength returns for the limit, and cut is its flag. With
            // exceptOnCut true and a 300-character input, cut is set and the exception is thrown
            // before the assignment, so Waehrung keeps its previous value.
            var t = Utils.CutStringToLength(newContent, CWaehrungMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                // The exception names the column and its limit, so a caller handling several
                // fields can tell which one overflowed.
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldWaehrung,
                    MaxLength = CWaehrungMaxLength
                };
            }
            // Assigning through the property, not the field, keeps edit tracking and change
            // notification. The setter's own length check then sees a value the cut step already
            // produced.
            Waehrung = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual DateTime OrderDatum
        {
            get { return _orderDatum; }
            set
            {
                if (_orderDatum != value)
                {
                    BeginEdit<DepotOrder>(CFieldOrderDatum);
                    // Clamped to the range PocoBase allows: a date below MinPocoDate is stored as
                    // MinPocoDate, one above MaxPocoDate as MaxPocoDate. The clamping happens
                    // after the inequality test, which compared the caller's original date.
                    if (value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _orderDatum = value;
                    OnPropertyChanged(null, CFieldOrderDatum);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? Valuta
        {
            get { return _valuta; }
            set
            {
                if (_valuta != value)
                {
                    BeginEdit<DepotOrder>(CFieldValuta);
                    // Same clamping as OrderDatum, except that null passes through both tests and
                    // is stored as null.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _valuta = value;
                    OnPropertyChanged(null, CFieldValuta);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual short? OrderTyp
        {
            get { return _orderTyp; }
            set
            {
                // Stored as a nullable short. OrderTypEnum casts it to and from the OrderTyp enum
                // and reads null as 0 through GetValueOrDefault.
                if (_orderTyp != value)
                {
                    BeginEdit<DepotOrder>(CFieldOrderTyp);
                    _orderTyp = value;
                    OnPropertyChanged(null, CFieldOrderTyp);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Cashflow
        {
            get { return _cashflow; }
            set
            {
                // From here the decimal setters share one pattern: a nullable comparison (null
                // equals null, null differs from any number), then BeginEdit, write and notify.
                // None of them checks range, sign or scale.
                if (_cashflow != value)
                {
                    BeginEdit<DepotOrder>(CFieldCashflow);
                    _cashflow = value;
                    OnPropertyChanged(null, CFieldCashflow);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Nennwert
        {
            get { return _nennwert; }
            set
            {
                if (_nennwert != value)
                {
                    BeginEdit<DepotOrder>(CFieldNennwert);
                    _nennwert = value;
                    OnPropertyChanged(null, CFieldNennwert);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Kurs
        {
            get { return _kurs; }
            set
            {
                if (_kurs != value)
                {
                    BeginEdit<DepotOrder>(CFieldKurs);
                    _kurs = value;
                    OnPropertyChanged(null, CFieldKurs);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? WechselKurs
        {
            get { return _wechselKurs; }
            set
            {
                if (_wechselKurs != value)
                {
                    BeginEdit<DepotOrder>(CFieldWechselKurs);
                    _wechselKurs = value;
                    OnPropertyChanged(null, CFieldWechselKurs);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Courtage
        {
            get { return _courtage; }
            set
            {
                if (_courtage != value)
                {
                    BeginEdit<DepotOrder>(CFieldCourtage);
                    _courtage = value;
                    OnPropertyChanged(null, CFieldCourtage);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Spesen
        {
            get { return _spesen; }
            set
            {
                if (_spesen != value)
                {
                    BeginEdit<DepotOrder>(CFieldSpesen);
                    _spesen = value;
                    OnPropertyChanged(null, CFieldSpesen);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? FremdSpesen
        {
            get { return _fremdSpesen; }
            set
            {
                if (_fremdSpesen != value)
                {
                    BeginEdit<DepotOrder>(CFieldFremdSpesen);
                    _fremdSpesen = value;
                    OnPropertyChanged(null, CFieldFremdSpesen);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Gebuehren
        {
            get { return _gebuehren; }
            set
            {
                if (_gebuehren != value)
                {
                    BeginEdit<DepotOrder>(CFieldGebuehren);
                    _gebuehren = value;
                    OnPropertyChanged(null, CFieldGebuehren);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Zwischengewinn
        {
            get { return _zwischengewinn; }
            set
            {
                if (_zwischengewinn != value)
                {
                    BeginEdit<DepotOrder>(CFieldZwischengewinn);
                    _zwischengewinn = value;
                    OnPropertyChanged(null, CFieldZwischengewinn);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? ZASt
        {
            get { return _zASt; }
            set
            {
                if (_zASt != value)
                {
                    BeginEdit<DepotOrder>(CFieldZASt);
                    _zASt = value;
                    OnPropertyChanged(null, CFieldZASt);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? SolZ
        {
            get { return _solZ; }
            set
            {
                if (_solZ != value)
                {
                    BeginEdit<DepotOrder>(CFieldSolZ);
                    _solZ = value;
                    OnPropertyChanged(null, CFieldSolZ);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Nennwert2
        {
            get { return _nennwert2; }
            set
            {
                if (_nennwert2 != value)
                {
                    BeginEdit<DepotOrder>(CFieldNennwert2);
                    _nennwert2 = value;
                    OnPropertyChanged(null, CFieldNennwert2);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Stueckzinsen
        {
            get { return _stueckzinsen; }
            set
            {
                if (_stueckzinsen != value)
                {
                    BeginEdit<DepotOrder>(CFieldStueckzinsen);
                    _stueckzinsen = value;
                    OnPropertyChanged(null, CFieldStueckzinsen);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? OSTyp
        {
            get { return _oSTyp; }
            set
            {
                // Plain nullable int column with no lookup behind it, unlike the id properties
                // that carry a navigation reference.
                if (_oSTyp != value)
                {
                    BeginEdit<DepotOrder>(CFieldOSTyp);
                    _oSTyp = value;
                    OnPropertyChanged(null, CFieldOSTyp);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Kurs2
        {
            get { return _kurs2; }
            set
            {
                if (_kurs2 != value)
                {
                    BeginEdit<DepotOrder>(CFieldKurs2);
                    _kurs2 = value;
                    OnPropertyChanged(null, CFieldKurs2);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? KESt
        {
            get { return _kESt; }
            set
            {
                if (_kESt != value)
                {
                    BeginEdit<DepotOrder>(CFieldKESt);
                    _kESt = value;
                    OnPropertyChanged(null, CFieldKESt);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? KOSt
        {
            get { return _kOSt; }
            set
            {
                if (_kOSt != value)
                {
                    BeginEdit<DepotOrder>(CFieldKOSt);
                    _kOSt = value;
                    OnPropertyChanged(null, CFieldKOSt);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? QSt_Anrechenbar
        {
            get { return _qSt_Anrechenbar; }
            set
            {
                if (_qSt_Anrechenbar != value)
                {
                    BeginEdit<DepotOrder>(CFieldQSt_Anrechenbar);
                    _qSt_Anrechenbar = value;
                    OnPropertyChanged(null, CFieldQSt_Anrechenbar);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? QSt_Erstattbar
        {
            get { return _qSt_Erstattbar; }
            set
            {
                if (_qSt_Erstattbar != value)
                {
                    BeginEdit<DepotOrder>(CFieldQSt_Erstattbar);
                    _qSt_Erstattbar = value;
                    OnPropertyChanged(null, CFieldQSt_Erstattbar);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Dividendenanteil
        {
            get { return _dividendenanteil; }
            set
            {
                if (_dividendenanteil != value)
                {
                    BeginEdit<DepotOrder>(CFieldDividendenanteil);
                    _dividendenanteil = value;
                    OnPropertyChanged(null, CFieldDividendenanteil);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Bemerkung
        {
            get { return _bemerkung; }
            set
            {
                if (_bemerkung != value)
                {
                    BeginEdit<DepotOrder>(CFieldBemerkung);
                    // Same flow as Waehrung, with the 4000-character limit.
                    CheckStringLength(CBemerkungMaxLength, ref value, CFieldBemerkung);
                    _bemerkung = value;
                    OnPropertyChanged(null, CFieldBemerkung);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Bemerkung'
        /// </summary>
        public int BemerkungMaxLength
        {
            get { return CBemerkungMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Bemerkung' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBemerkungSafe(string newContent)
        {
            // Delegates with exceptOnCut false, so an overlong note is stored shortened.
            return SetBemerkungSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Bemerkung' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBemerkungSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Same flow as SetWaehrungSafe with the 4000 limit. A throw leaves Bemerkung
            // unchanged. Otherwise the possibly shortened text goes through the Bemerkung setter
            // and the cut flag is returned.
            var t = Utils.CutStringToLength(newContent, CBemerkungMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBemerkung,
                    MaxLength = CBemerkungMaxLength
                };
            }
            Bemerkung = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Bestand
        {
            get { return _bestand; }
            set
            {
                if (_bestand != value)
                {
                    BeginEdit<DepotOrder>(CFieldBestand);
                    _bestand = value;
                    OnPropertyChanged(null, CFieldBestand);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? MittKaufKurs
        {
            get { return _mittKaufKurs; }
            set
            {
                if (_mittKaufKurs != value)
                {
                    BeginEdit<DepotOrder>(CFieldMittKaufKurs);
                    _mittKaufKurs = value;
                    OnPropertyChanged(null, CFieldMittKaufKurs);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? MittKaufDevKurs
        {
            get { return _mittKaufDevKurs; }
            set
            {
                if (_mittKaufDevKurs != value)
                {
                    BeginEdit<DepotOrder>(CFieldMittKaufDevKurs);
                    _mittKaufDevKurs = value;
                    OnPropertyChanged(null, CFieldMittKaufDevKurs);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? ZinsUndDivi
        {
            get { return _zinsUndDivi; }
            set
            {
                if (_zinsUndDivi != value)
                {
                    BeginEdit<DepotOrder>(CFieldZinsUndDivi);
                    _zinsUndDivi = value;
                    OnPropertyChanged(null, CFieldZinsUndDivi);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Tendenz
        {
            get { return _tendenz; }
            set
            {
                if (_tendenz != value)
                {
                    BeginEdit<DepotOrder>(CFieldTendenz);
                    CheckStringLength(CTendenzMaxLength, ref value, CFieldTendenz);
                    _tendenz = value;
                    OnPropertyChanged(null, CFieldTendenz);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Tendenz'
        /// </summary>
        public int TendenzMaxLength
        {
            get { return CTendenzMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Tendenz' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetTendenzSafe(string newContent)
        {
            // Delegates with exceptOnCut false, so an overlong value is stored shortened.
            return SetTendenzSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Tendenz' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetTendenzSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Same flow as SetWaehrungSafe with the 255 limit of Tendenz.
            var t = Utils.CutStringToLength(newContent, CTendenzMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldTendenz,
                    MaxLength = CTendenzMaxLength
                };
            }
            Tendenz = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? DSV_Valuta
        {
            get { return _dSV_Valuta; }
            set
            {
                if (_dSV_Valuta != value)
                {
                    BeginEdit<DepotOrder>(CFieldDSV_Valuta);
                    // Same clamping as Valuta. Null is stored unchanged, and dates outside
                    // MinPocoDate and MaxPocoDate are pulled to the nearer bound.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _dSV_Valuta = value;
                    OnPropertyChanged(null, CFieldDSV_Valuta);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? DSV_Wert
        {
            get { return _dSV_Wert; }
            set
            {
                if (_dSV_Wert != value)
                {
                    BeginEdit<DepotOrder>(CFieldDSV_Wert);
                    _dSV_Wert = value;
                    OnPropertyChanged(null, CFieldDSV_Wert);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual bool? Changed
        {
            get { return _changed; }
            set
            {
                // An ordinary nullable column. Nothing else in this class reads or sets it apart
                // from the reader load, CopyTo and this setter.
                if (_changed != value)
                {
                    BeginEdit<DepotOrder>(CFieldChanged);
                    _changed = value;
                    OnPropertyChanged(null, CFieldChanged);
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
                    if (_kennzeichnungID != value)
                    {
                        BeginEdit<DepotOrder>(CFieldKennzeichnungID);
                        // Same foreign key pattern. A cached Kennzeichnung with another id is set
                        // to null, and FixupKennzeichnung skips its null branch because _settingFK
                        // is up.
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
        public virtual decimal? Kirchensteuer
        {
            get { return _kirchensteuer; }
            set
            {
                if (_kirchensteuer != value)
                {
                    BeginEdit<DepotOrder>(CFieldKirchensteuer);
                    _kirchensteuer = value;
                    OnPropertyChanged(null, CFieldKirchensteuer);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Abgeltungssteuer
        {
            get { return _abgeltungssteuer; }
            set
            {
                if (_abgeltungssteuer != value)
                {
                    BeginEdit<DepotOrder>(CFieldAbgeltungssteuer);
                    _abgeltungssteuer = value;
                    OnPropertyChanged(null, CFieldAbgeltungssteuer);
                }
            }
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // StructuralEqualityComparer compares arrays element by element. Assigning a new
                // array with the same bytes is therefore no change and raises nothing. Two nulls
                // are equal, and null against any array counts as a change.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<DepotOrder>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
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
                    _settingFK = true;
                    if (_erinnerungID != value)
                    {
                        BeginEdit<DepotOrder>(CFieldErinnerungID);
                        // Same foreign key pattern for Erinnerung. A cached Erinnerung with
                        // another id is detached before the id field is written.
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
        #endregion Scalar Properties

        #region Navigation Properties

        /// <summary>
        /// One flag serves all six relations. It is up only while a foreign key setter runs. The
        /// Fixup methods read it to skip resetting the id when the reference is cleared from inside
        /// that setter. Without it, changing an id would clear the reference, and that fixup would
        /// overwrite the new id with null or 0.
        /// </summary>
        private bool _settingFK;

        #region Buchung
        private bool lockBuchung;
        private Buchung _buchung;

        public virtual Buchung Buchung
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupBuchung sees the new value.
                if (!lockBuchung && UnitOfWork != null)
                {
                    // Without a unit of work this block is skipped and the cached field is
                    // returned as it is. With one, the cache follows BuchungID: no id gives null,
                    // and a missing or mismatched object is fetched with GetById. Example: the
                    // cache holds Buchung 3 and BuchungID is now 8, so Buchung 8 is loaded and
                    // replaces it.
                    if (!BuchungID.HasValue)
                    {
                        _buchung = null;
                    }
                    else if (_buchung == null || _buchung.GetId() != BuchungID.Value)
                    {
                        _buchung = GetRepository<Buchung>().GetById(BuchungID.Value);
                    }
                }
                return _buchung;
            }
            set
            {
                // Reading through the getter, not the field, makes the previous value the synced
                // one. The fixup then removes this order from the parent BuchungID really pointed
                // to. When the references are equal, the setter returns without any edit or
                // notification.
                var currentValue = Buchung;
                if (currentValue != value)
                {
                    try
                    {
                        lockBuchung = true;
                        // BeginEdit gets an empty name because the reference itself is not a
                        // column. The column change is recorded when the fixup assigns BuchungID
                        // through its setter.
                        BeginEdit<DepotOrder>(string.Empty);
                        _buchung = value;
                        // The order matters. The field must already hold the new value when
                        // FixupBuchung runs, because the fixup reads Buchung (returned raw under
                        // the lock) to decide which set to join and which id to copy.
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
            get { return _buchung; }
            set { _buchung = value; }
        }

        private void FixupBuchung(Buchung previousValue)
        {
            // Three steps keep both sides consistent. First the order leaves the old parent's
            // DepotOrderSet, but only if that set is already loaded, so an unloaded set is not
            // fetched just to drop one item. Then it joins the new parent's set once, with
            // Contains guarding against duplicates. Finally BuchungID is copied from the parent,
            // or cleared when the parent is null unless a foreign key setter is running.
            if (previousValue != null && previousValue.DepotOrderSetNotNull)
            {
                previousValue.DepotOrderSet.Remove(this);
            }
            if (Buchung != null)
            {
                if (!Buchung.DepotOrderSet.Contains(this))
                {
                    Buchung.DepotOrderSet.Add(this);
                }
                if (BuchungID != Buchung.GetId())
                {
                    // Re-enters the BuchungID setter. There the getter returns the new parent
                    // under the lock and its id matches, so the reference stays and only the id is
                    // written, with its own BeginEdit and notification.
                    BuchungID = Buchung.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Reached when Buchung is set to null from outside. Example: an order with
                // BuchungID 4 gets Buchung = null. It leaves Buchung 4's loaded set, and BuchungID
                // becomes null.
                BuchungID = null;
            }
        }
        #endregion Buchung

        #region Kennzeichnung
        private bool lockKennzeichnung;
        private Kennzeichnung _kennzeichnung;

        public virtual Kennzeichnung Kennzeichnung
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupKennzeichnung sees the new value.
                if (!lockKennzeichnung && UnitOfWork != null)
                {
                    // Same nullable sync as Buchung: no KennzeichnungID gives null, and a missing
                    // or mismatched cache is refetched by id.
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
                // Same setter sequence as Buchung: read the synced previous value, lock the
                // getter, record the edit, store, fix up, then notify.
                var currentValue = Kennzeichnung;
                if (currentValue != value)
                {
                    try
                    {
                        lockKennzeichnung = true;
                        BeginEdit<DepotOrder>(string.Empty);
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
            // Same three steps as FixupBuchung, against the DepotOrderSet of Kennzeichnung.
            if (previousValue != null && previousValue.DepotOrderSetNotNull)
            {
                previousValue.DepotOrderSet.Remove(this);
            }
            if (Kennzeichnung != null)
            {
                if (!Kennzeichnung.DepotOrderSet.Contains(this))
                {
                    Kennzeichnung.DepotOrderSet.Add(this);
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

        #region Konto
        private bool lockKonto;
        private Konto _konto;

        public virtual Konto Konto
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupKonto sees the new value.
                if (!lockKonto && UnitOfWork != null)
                {
                    // Konto has an int key. The cache is refetched whenever it is null or its id
                    // differs from KontoID. A KontoID of zero or less yields null without a
                    // lookup. With KontoID 0 and an empty cache, no query runs and every read
                    // returns null.
                    if (_konto == null || _konto.GetId() != KontoID)
                    {
                        _konto = KontoID > 0 ? GetRepository<Konto>().GetById(KontoID) : null;
                    }
                }
                return _konto;
            }
            set
            {
                // Same setter sequence as Buchung, ending with a notification named Konto.
                var currentValue = Konto;
                if (currentValue != value)
                {
                    try
                    {
                        lockKonto = true;
                        BeginEdit<DepotOrder>(string.Empty);
                        _konto = value;
                        FixupKonto(currentValue);
                        OnPropertyChanged(null, "Konto");
                    }
                    finally
                    {
                        lockKonto = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public Konto PreloadKonto
        {
            get { return _konto; }
            set { _konto = value; }
        }

        private void FixupKonto(Konto previousValue)
        {
            // Same three steps as FixupBuchung, against the account's DepotOrderSet.
            if (previousValue != null && previousValue.DepotOrderSetNotNull)
            {
                previousValue.DepotOrderSet.Remove(this);
            }
            if (Konto != null)
            {
                if (!Konto.DepotOrderSet.Contains(this))
                {
                    Konto.DepotOrderSet.Add(this);
                }
                if (KontoID != Konto.GetId())
                {
                    KontoID = Konto.GetId();
                }
            }
            else if (!_settingFK)
            {
                // The int key has no null, so detaching Konto writes 0. The Konto getter and
                // GetLinkedEntities both treat that as no account.
                KontoID = 0;
            }
        }
        #endregion Konto

        #region Verrechnungskonto
        private bool lockVerrechnungskonto;
        private Konto _verrechnungskonto;

        public virtual Konto Verrechnungskonto
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupVerrechnungskonto sees the new value.
                if (!lockVerrechnungskonto && UnitOfWork != null)
                {
                    // Same nullable sync as Buchung, but the lookup goes to the Konto repository
                    // because this relation also points at an account.
                    if (!VerrechnungskontoID.HasValue)
                    {
                        _verrechnungskonto = null;
                    }
                    else if (_verrechnungskonto == null || _verrechnungskonto.GetId() != VerrechnungskontoID.Value)
                    {
                        _verrechnungskonto = GetRepository<Konto>().GetById(VerrechnungskontoID.Value);
                    }
                }
                return _verrechnungskonto;
            }
            set
            {
                var currentValue = Verrechnungskonto;
                if (currentValue != value)
                {
                    try
                    {
                        lockVerrechnungskonto = true;
                        BeginEdit<DepotOrder>(string.Empty);
                        _verrechnungskonto = value;
                        FixupVerrechnungskonto(currentValue);
                        OnPropertyChanged(null, "Verrechnungskonto");
                    }
                    finally
                    {
                        lockVerrechnungskonto = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public Konto PreloadVerrechnungskonto
        {
            get { return _verrechnungskonto; }
            set { _verrechnungskonto = value; }
        }

        private void FixupVerrechnungskonto(Konto previousValue)
        {
            // Unlike Konto, this relation is listed in the account's separate
            // DepotOrderVerrechnungskonten collection. One account can therefore hold the same
            // order in both collections when KontoID and VerrechnungskontoID point to it.
            if (previousValue != null && previousValue.DepotOrderVerrechnungskontenNotNull)
            {
                previousValue.DepotOrderVerrechnungskonten.Remove(this);
            }
            if (Verrechnungskonto != null)
            {
                if (!Verrechnungskonto.DepotOrderVerrechnungskonten.Contains(this))
                {
                    Verrechnungskonto.DepotOrderVerrechnungskonten.Add(this);
                }
                if (VerrechnungskontoID != Verrechnungskonto.GetId())
                {
                    VerrechnungskontoID = Verrechnungskonto.GetId();
                }
            }
            else if (!_settingFK)
            {
                VerrechnungskontoID = null;
            }
        }
        #endregion Verrechnungskonto

        #region Wertpapier
        private bool lockWertpapier;
        private Wertpapier _wertpapier;

        public virtual Wertpapier Wertpapier
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupWertpapier sees the new value.
                if (!lockWertpapier && UnitOfWork != null)
                {
                    // Same int-key sync as Konto: a WertpapierID of zero or less gives null
                    // without a query.
                    if (_wertpapier == null || _wertpapier.GetId() != WertpapierID)
                    {
                        _wertpapier = WertpapierID > 0 ? GetRepository<Wertpapier>().GetById(WertpapierID) : null;
                    }
                }
                return _wertpapier;
            }
            set
            {
                // Same setter sequence as Buchung, ending with a notification named Wertpapier.
                var currentValue = Wertpapier;
                if (currentValue != value)
                {
                    try
                    {
                        lockWertpapier = true;
                        BeginEdit<DepotOrder>(string.Empty);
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
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public Wertpapier PreloadWertpapier
        {
            get { return _wertpapier; }
            set { _wertpapier = value; }
        }

        private void FixupWertpapier(Wertpapier previousValue)
        {
            // The parent's collection is named DepotOrders here, not DepotOrderSet. The steps are
            // otherwise those of FixupBuchung.
            if (previousValue != null && previousValue.DepotOrdersNotNull)
            {
                previousValue.DepotOrders.Remove(this);
            }
            if (Wertpapier != null)
            {
                if (!Wertpapier.DepotOrders.Contains(this))
                {
                    Wertpapier.DepotOrders.Add(this);
                }
                if (WertpapierID != Wertpapier.GetId())
                {
                    WertpapierID = Wertpapier.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Like Konto, the int key is set to 0 when Wertpapier is detached from outside.
                WertpapierID = 0;
            }
        }
        #endregion Wertpapier

        #region Erinnerung
        private bool lockErinnerung;
        private Erinnerung _erinnerung;

        public virtual Erinnerung Erinnerung
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupErinnerung sees the new value.
                if (!lockErinnerung && UnitOfWork != null)
                {
                    // Same nullable sync as Buchung, keyed by ErinnerungID.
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
                // Same setter sequence as Buchung, ending with a notification named Erinnerung.
                var currentValue = Erinnerung;
                if (currentValue != value)
                {
                    try
                    {
                        lockErinnerung = true;
                        BeginEdit<DepotOrder>(string.Empty);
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
            // Same three steps as FixupBuchung, against the DepotOrderSet of Erinnerung.
            if (previousValue != null && previousValue.DepotOrderSetNotNull)
            {
                previousValue.DepotOrderSet.Remove(this);
            }
            if (Erinnerung != null)
            {
                if (!Erinnerung.DepotOrderSet.Contains(this))
                {
                    Erinnerung.DepotOrderSet.Add(this);
                }
                if (ErinnerungID != Erinnerung.GetId())
                {
                    ErinnerungID = Erinnerung.GetId();
                }
            }
            else if (!_settingFK)
            {
                ErinnerungID = null;
            }
        }
        #endregion Erinnerung

        #region DokumentZuordnungSet
        /// <summary>
        /// Children whose WertpapierOrderID points at this order. The field is null until the first
        /// read, and again after ResetDokumentZuordnungSet or RestorePocoState.
        /// </summary>
        private FixupCollection<DokumentZuordnung> _dokumentZuordnungSet;

        public bool DokumentZuordnungSetNotNull
        {
            // Lets callers test whether the set is loaded without the getter's side effect of
            // querying the repository.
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
                    // Without a unit of work the set is created empty and stays cached. A unit of
                    // work attached later does not refill it until ResetDokumentZuordnungSet
                    // clears the field.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DokumentZuordnung>();
                        if (HasId())
                        {
                            var id = GetId();
                            // The child's key column is WertpapierOrderID. The id is copied to a
                            // local, so the filter captures the value rather than the property.
                            var listItems = repository.Where(item => item.WertpapierOrderID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // A new order without a positive id matches children by reference,
                            // finding only those whose DepotOrder property already holds this very
                            // instance.
                            var listItems = repository.Where(item => item.DepotOrder == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // The handler is attached after Load. Anything Load raises on the collection
                    // is not handled here; only later adds and removes are.
                    list.CollectionChanged += FixupDokumentZuordnungSet;
                    _dokumentZuordnungSet = list;
                }
                return _dokumentZuordnungSet;
            }
        }

        public void PreloadDokumentZuordnungSet(List<DokumentZuordnung> liste)
        {
            // Installs a set built from a list fetched elsewhere and replaces any cached set
            // without querying. It reads liste.Count, so liste must not be null. The first Load
            // flag is false here, where the lazy getter passes true.
            var list = new FixupCollection<DokumentZuordnung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupDokumentZuordnungSet;
            _dokumentZuordnungSet = list;
        }

        private void FixupDokumentZuordnungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Keeps each child's back reference in step with this set. An added item is pointed at
            // this order. A removed item is detached only if it still points here, so removing an
            // item that has already moved to another order leaves it with that order.
            if (e.NewItems != null)
            {
                foreach (DokumentZuordnung item in e.NewItems)
                {
                    item.DepotOrder = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (DokumentZuordnung item in e.OldItems)
                {
                    if (item.DepotOrder == this)
                    {
                        item.DepotOrder = null;
                    }
                }
            }
        }
        #endregion DokumentZuordnungSet

        #region VertragZuordnungSet
        private FixupCollection<VertragZuordnung> _vertragZuordnungSet;

        /// <summary>
        /// Same role as DokumentZuordnungSetNotNull for the VertragZuordnung children.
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
                    // Same lazy build as DokumentZuordnungSet, over VertragZuordnung rows keyed by
                    // WertpapierOrderID.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<VertragZuordnung>();
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.WertpapierOrderID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.DepotOrder == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupVertragZuordnungSet;
                    _vertragZuordnungSet = list;
                }
                return _vertragZuordnungSet;
            }
        }

        public void PreloadVertragZuordnungSet(List<VertragZuordnung> liste)
        {
            // Same as the DokumentZuordnung preload: liste must not be null, and any cached set is
            // replaced.
            var list = new FixupCollection<VertragZuordnung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupVertragZuordnungSet;
            _vertragZuordnungSet = list;
        }

        private void FixupVertragZuordnungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Same back-reference rules as FixupDokumentZuordnungSet, applied to VertragZuordnung
            // items.
            if (e.NewItems != null)
            {
                foreach (VertragZuordnung item in e.NewItems)
                {
                    item.DepotOrder = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (VertragZuordnung item in e.OldItems)
                {
                    if (item.DepotOrder == this)
                    {
                        item.DepotOrder = null;
                    }
                }
            }
        }
        #endregion VertragZuordnungSet
        #endregion Navigation Properties

        #region Methods

        protected override PocoBase CreatePoco()
        {
            // Overrides the PocoBase hook by returning a new, empty DepotOrder with none of this
            // instance's values.
            return new DepotOrder();
        }

        public override void RestorePocoState()
        {
            // After the base restore, every cached parent and child set is dropped. The next reads
            // rebuild them from the restored ids, instead of showing objects that belonged to the
            // discarded state.
            base.RestorePocoState();
            _buchung = null;
            _kennzeichnung = null;
            _konto = null;
            _verrechnungskonto = null;
            _wertpapier = null;
            _erinnerung = null;
            _dokumentZuordnungSet = null;
            _vertragZuordnungSet = null;
        }

        protected override ulong GetRowVersion()
        {
            // The timestamp bytes become the ulong row version through the PocoBase helper.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Assigned through the property. A different byte pattern therefore goes through
            // BeginEdit and raises OnPropertyChanged, while identical bytes change nothing.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            // Each parent's child collection is reset so that it is queried again on next access.
            // Each parent is read through its getter, so with a unit of work an uncached parent
            // may be fetched by id just to be reset. A parent that reads as null is skipped.
            base.ResetDependendSets();
            if (Buchung != null) Buchung.ResetDepotOrderSet();
            if (Kennzeichnung != null) Kennzeichnung.ResetDepotOrderSet();
            if (Konto != null) Konto.ResetDepotOrderSet();
            if (Verrechnungskonto != null) Verrechnungskonto.ResetDepotOrderVerrechnungskonten();
            if (Wertpapier != null) Wertpapier.ResetDepotOrders();
            if (Erinnerung != null) Erinnerung.ResetDepotOrderSet();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than DepotOrder throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            // The as-cast yields null both for a null destination and for a foreign type, so both
            // throw InvalidCastException. A subclass of DepotOrder passes.
            var p = destination as DepotOrder;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            // Fields are written directly. The destination gets no BeginEdit, notification,
            // clamping or length check, and the timestamp array is shared by reference. Its cached
            // parents and child sets stay as they were, though with a unit of work the parent
            // getters resync from the copied ids on next read.
            p._depotOrderID = _depotOrderID;
            p._verrechnungskontoID = _verrechnungskontoID;
            p._wertpapierID = _wertpapierID;
            p._kontoID = _kontoID;
            p._buchungID = _buchungID;
            p._waehrung = _waehrung;
            p._orderDatum = _orderDatum;
            p._valuta = _valuta;
            p._orderTyp = _orderTyp;
            p._cashflow = _cashflow;
            p._nennwert = _nennwert;
            p._kurs = _kurs;
            p._wechselKurs = _wechselKurs;
            p._courtage = _courtage;
            p._spesen = _spesen;
            p._fremdSpesen = _fremdSpesen;
            p._gebuehren = _gebuehren;
            p._zwischengewinn = _zwischengewinn;
            p._zASt = _zASt;
            p._solZ = _solZ;
            p._nennwert2 = _nennwert2;
            p._stueckzinsen = _stueckzinsen;
            p._oSTyp = _oSTyp;
            p._kurs2 = _kurs2;
            p._kESt = _kESt;
            p._kOSt = _kOSt;
            p._qSt_Anrechenbar = _qSt_Anrechenbar;
            p._qSt_Erstattbar = _qSt_Erstattbar;
            p._dividendenanteil = _dividendenanteil;
            p._bemerkung = _bemerkung;
            p._bestand = _bestand;
            p._mittKaufKurs = _mittKaufKurs;
            p._mittKaufDevKurs = _mittKaufDevKurs;
            p._zinsUndDivi = _zinsUndDivi;
            p._tendenz = _tendenz;
            p._dSV_Valuta = _dSV_Valuta;
            p._dSV_Wert = _dSV_Wert;
            p._changed = _changed;
            p._kennzeichnungID = _kennzeichnungID;
            p._kirchensteuer = _kirchensteuer;
            p._abgeltungssteuer = _abgeltungssteuer;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
            p._erinnerungID = _erinnerungID;
        }

        /// <summary>
        /// Column ordinals, shared by every DepotOrder and set by InitFieldIdxDict from the first
        /// reader. Every later reader must return the columns at the same positions, because the
        /// ordinals are not looked up again until the map is cleared.
        /// </summary>
        public static int IdxDepotOrderID { get; private set; }
        public static int IdxVerrechnungskontoID { get; private set; }
        public static int IdxWertpapierID { get; private set; }
        public static int IdxKontoID { get; private set; }
        public static int IdxBuchungID { get; private set; }
        public static int IdxWaehrung { get; private set; }
        public static int IdxOrderDatum { get; private set; }
        public static int IdxValuta { get; private set; }
        public static int IdxOrderTyp { get; private set; }
        public static int IdxCashflow { get; private set; }
        public static int IdxNennwert { get; private set; }
        public static int IdxKurs { get; private set; }
        public static int IdxWechselKurs { get; private set; }
        public static int IdxCourtage { get; private set; }
        public static int IdxSpesen { get; private set; }
        public static int IdxFremdSpesen { get; private set; }
        public static int IdxGebuehren { get; private set; }
        public static int IdxZwischengewinn { get; private set; }
        public static int IdxZASt { get; private set; }
        public static int IdxSolZ { get; private set; }
        public static int IdxNennwert2 { get; private set; }
        public static int IdxStueckzinsen { get; private set; }
        public static int IdxOSTyp { get; private set; }
        public static int IdxKurs2 { get; private set; }
        public static int IdxKESt { get; private set; }
        public static int IdxKOSt { get; private set; }
        public static int IdxQSt_Anrechenbar { get; private set; }
        public static int IdxQSt_Erstattbar { get; private set; }
        public static int IdxDividendenanteil { get; private set; }
        public static int IdxBemerkung { get; private set; }
        public static int IdxBestand { get; private set; }
        public static int IdxMittKaufKurs { get; private set; }
        public static int IdxMittKaufDevKurs { get; private set; }
        public static int IdxZinsUndDivi { get; private set; }
        public static int IdxTendenz { get; private set; }
        public static int IdxDSV_Valuta { get; private set; }
        public static int IdxDSV_Wert { get; private set; }
        public static int IdxChanged { get; private set; }
        public static int IdxKennzeichnungID { get; private set; }
        public static int IdxKirchensteuer { get; private set; }
        public static int IdxAbgeltungssteuer { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static int IdxErinnerungID { get; private set; }

        /// <summary>
        /// Static map from column name to ordinal, filled together with the Idx properties. Null
        /// means it has not been built, and InternalLoadDataFromReader then builds it.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Built once per type: an existing map is returned at once, even if this reader's
            // columns differ.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registers a callback that sets the map back to null. After CleanupList runs it, the
            // next load resolves the ordinals again. Until then the Idx properties keep their old
            // numbers.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            // GetOrdinal throws when a column is absent, so the reader must supply all 43 columns
            // named above. Each ordinal goes into its Idx property, read by
            // InternalLoadDataFromReader, and into the map returned by GetFieldIdxDict.
            IdxDepotOrderID = reader.GetOrdinal(CFieldDepotOrderID);
            CFieldIdxDict.Add(CFieldDepotOrderID, IdxDepotOrderID);
            IdxVerrechnungskontoID = reader.GetOrdinal(CFieldVerrechnungskontoID);
            CFieldIdxDict.Add(CFieldVerrechnungskontoID, IdxVerrechnungskontoID);
            IdxWertpapierID = reader.GetOrdinal(CFieldWertpapierID);
            CFieldIdxDict.Add(CFieldWertpapierID, IdxWertpapierID);
            IdxKontoID = reader.GetOrdinal(CFieldKontoID);
            CFieldIdxDict.Add(CFieldKontoID, IdxKontoID);
            IdxBuchungID = reader.GetOrdinal(CFieldBuchungID);
            CFieldIdxDict.Add(CFieldBuchungID, IdxBuchungID);
            IdxWaehrung = reader.GetOrdinal(CFieldWaehrung);
            CFieldIdxDict.Add(CFieldWaehrung, IdxWaehrung);
            IdxOrderDatum = reader.GetOrdinal(CFieldOrderDatum);
            CFieldIdxDict.Add(CFieldOrderDatum, IdxOrderDatum);
            IdxValuta = reader.GetOrdinal(CFieldValuta);
            CFieldIdxDict.Add(CFieldValuta, IdxValuta);
            IdxOrderTyp = reader.GetOrdinal(CFieldOrderTyp);
            CFieldIdxDict.Add(CFieldOrderTyp, IdxOrderTyp);
            IdxCashflow = reader.GetOrdinal(CFieldCashflow);
            CFieldIdxDict.Add(CFieldCashflow, IdxCashflow);
            IdxNennwert = reader.GetOrdinal(CFieldNennwert);
            CFieldIdxDict.Add(CFieldNennwert, IdxNennwert);
            IdxKurs = reader.GetOrdinal(CFieldKurs);
            CFieldIdxDict.Add(CFieldKurs, IdxKurs);
            IdxWechselKurs = reader.GetOrdinal(CFieldWechselKurs);
            CFieldIdxDict.Add(CFieldWechselKurs, IdxWechselKurs);
            IdxCourtage = reader.GetOrdinal(CFieldCourtage);
            CFieldIdxDict.Add(CFieldCourtage, IdxCourtage);
            IdxSpesen = reader.GetOrdinal(CFieldSpesen);
            CFieldIdxDict.Add(CFieldSpesen, IdxSpesen);
            IdxFremdSpesen = reader.GetOrdinal(CFieldFremdSpesen);
            CFieldIdxDict.Add(CFieldFremdSpesen, IdxFremdSpesen);
            IdxGebuehren = reader.GetOrdinal(CFieldGebuehren);
            CFieldIdxDict.Add(CFieldGebuehren, IdxGebuehren);
            IdxZwischengewinn = reader.GetOrdinal(CFieldZwischengewinn);
            CFieldIdxDict.Add(CFieldZwischengewinn, IdxZwischengewinn);
            IdxZASt = reader.GetOrdinal(CFieldZASt);
            CFieldIdxDict.Add(CFieldZASt, IdxZASt);
            IdxSolZ = reader.GetOrdinal(CFieldSolZ);
            CFieldIdxDict.Add(CFieldSolZ, IdxSolZ);
            IdxNennwert2 = reader.GetOrdinal(CFieldNennwert2);
            CFieldIdxDict.Add(CFieldNennwert2, IdxNennwert2);
            IdxStueckzinsen = reader.GetOrdinal(CFieldStueckzinsen);
            CFieldIdxDict.Add(CFieldStueckzinsen, IdxStueckzinsen);
            IdxOSTyp = reader.GetOrdinal(CFieldOSTyp);
            CFieldIdxDict.Add(CFieldOSTyp, IdxOSTyp);
            IdxKurs2 = reader.GetOrdinal(CFieldKurs2);
            CFieldIdxDict.Add(CFieldKurs2, IdxKurs2);
            IdxKESt = reader.GetOrdinal(CFieldKESt);
            CFieldIdxDict.Add(CFieldKESt, IdxKESt);
            IdxKOSt = reader.GetOrdinal(CFieldKOSt);
            CFieldIdxDict.Add(CFieldKOSt, IdxKOSt);
            IdxQSt_Anrechenbar = reader.GetOrdinal(CFieldQSt_Anrechenbar);
            CFieldIdxDict.Add(CFieldQSt_Anrechenbar, IdxQSt_Anrechenbar);
            IdxQSt_Erstattbar = reader.GetOrdinal(CFieldQSt_Erstattbar);
            CFieldIdxDict.Add(CFieldQSt_Erstattbar, IdxQSt_Erstattbar);
            IdxDividendenanteil = reader.GetOrdinal(CFieldDividendenanteil);
            CFieldIdxDict.Add(CFieldDividendenanteil, IdxDividendenanteil);
            IdxBemerkung = reader.GetOrdinal(CFieldBemerkung);
            CFieldIdxDict.Add(CFieldBemerkung, IdxBemerkung);
            IdxBestand = reader.GetOrdinal(CFieldBestand);
            CFieldIdxDict.Add(CFieldBestand, IdxBestand);
            IdxMittKaufKurs = reader.GetOrdinal(CFieldMittKaufKurs);
            CFieldIdxDict.Add(CFieldMittKaufKurs, IdxMittKaufKurs);
            IdxMittKaufDevKurs = reader.GetOrdinal(CFieldMittKaufDevKurs);
            CFieldIdxDict.Add(CFieldMittKaufDevKurs, IdxMittKaufDevKurs);
            IdxZinsUndDivi = reader.GetOrdinal(CFieldZinsUndDivi);
            CFieldIdxDict.Add(CFieldZinsUndDivi, IdxZinsUndDivi);
            IdxTendenz = reader.GetOrdinal(CFieldTendenz);
            CFieldIdxDict.Add(CFieldTendenz, IdxTendenz);
            IdxDSV_Valuta = reader.GetOrdinal(CFieldDSV_Valuta);
            CFieldIdxDict.Add(CFieldDSV_Valuta, IdxDSV_Valuta);
            IdxDSV_Wert = reader.GetOrdinal(CFieldDSV_Wert);
            CFieldIdxDict.Add(CFieldDSV_Wert, IdxDSV_Wert);
            IdxChanged = reader.GetOrdinal(CFieldChanged);
            CFieldIdxDict.Add(CFieldChanged, IdxChanged);
            IdxKennzeichnungID = reader.GetOrdinal(CFieldKennzeichnungID);
            CFieldIdxDict.Add(CFieldKennzeichnungID, IdxKennzeichnungID);
            IdxKirchensteuer = reader.GetOrdinal(CFieldKirchensteuer);
            CFieldIdxDict.Add(CFieldKirchensteuer, IdxKirchensteuer);
            IdxAbgeltungssteuer = reader.GetOrdinal(CFieldAbgeltungssteuer);
            CFieldIdxDict.Add(CFieldAbgeltungssteuer, IdxAbgeltungssteuer);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
            IdxErinnerungID = reader.GetOrdinal(CFieldErinnerungID);
            CFieldIdxDict.Add(CFieldErinnerungID, IdxErinnerungID);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The first load of any DepotOrder resolves the ordinals from this reader. Later loads
            // reuse them.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // Values go straight into the fields by ref through PocoDataReader, bypassing the
            // property setters. There is no BeginEdit, notification, date clamping, length check
            // or clearing of cached parents. A cached parent with a stale id is corrected by its
            // getter on next read when a unit of work is set.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _depotOrderID, IdxDepotOrderID);
            preader.SetValue(ref _verrechnungskontoID, IdxVerrechnungskontoID);
            preader.SetValue(ref _wertpapierID, IdxWertpapierID);
            preader.SetValue(ref _kontoID, IdxKontoID);
            preader.SetValue(ref _buchungID, IdxBuchungID);
            preader.SetValue(ref _waehrung, IdxWaehrung);
            preader.SetValue(ref _orderDatum, IdxOrderDatum);
            preader.SetValue(ref _valuta, IdxValuta);
            preader.SetValue(ref _orderTyp, IdxOrderTyp);
            preader.SetValue(ref _cashflow, IdxCashflow);
            preader.SetValue(ref _nennwert, IdxNennwert);
            preader.SetValue(ref _kurs, IdxKurs);
            preader.SetValue(ref _wechselKurs, IdxWechselKurs);
            preader.SetValue(ref _courtage, IdxCourtage);
            preader.SetValue(ref _spesen, IdxSpesen);
            preader.SetValue(ref _fremdSpesen, IdxFremdSpesen);
            preader.SetValue(ref _gebuehren, IdxGebuehren);
            preader.SetValue(ref _zwischengewinn, IdxZwischengewinn);
            preader.SetValue(ref _zASt, IdxZASt);
            preader.SetValue(ref _solZ, IdxSolZ);
            preader.SetValue(ref _nennwert2, IdxNennwert2);
            preader.SetValue(ref _stueckzinsen, IdxStueckzinsen);
            preader.SetValue(ref _oSTyp, IdxOSTyp);
            preader.SetValue(ref _kurs2, IdxKurs2);
            preader.SetValue(ref _kESt, IdxKESt);
            preader.SetValue(ref _kOSt, IdxKOSt);
            preader.SetValue(ref _qSt_Anrechenbar, IdxQSt_Anrechenbar);
            preader.SetValue(ref _qSt_Erstattbar, IdxQSt_Erstattbar);
            preader.SetValue(ref _dividendenanteil, IdxDividendenanteil);
            preader.SetValue(ref _bemerkung, IdxBemerkung);
            preader.SetValue(ref _bestand, IdxBestand);
            preader.SetValue(ref _mittKaufKurs, IdxMittKaufKurs);
            preader.SetValue(ref _mittKaufDevKurs, IdxMittKaufDevKurs);
            preader.SetValue(ref _zinsUndDivi, IdxZinsUndDivi);
            preader.SetValue(ref _tendenz, IdxTendenz);
            preader.SetValue(ref _dSV_Valuta, IdxDSV_Valuta);
            preader.SetValue(ref _dSV_Wert, IdxDSV_Wert);
            preader.SetValue(ref _changed, IdxChanged);
            preader.SetValue(ref _kennzeichnungID, IdxKennzeichnungID);
            preader.SetValue(ref _kirchensteuer, IdxKirchensteuer);
            preader.SetValue(ref _abgeltungssteuer, IdxAbgeltungssteuer);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
            preader.SetValue(ref _erinnerungID, IdxErinnerungID);
        }

        public override void AddToRepository()
        {
            // Does nothing when there is no unit of work or it yields no repository for
            // DepotOrder.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<DepotOrder>();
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
            // Each assignment that changes a non-null parent to null runs its Fixup with
            // _settingFK down. The order leaves that parent's loaded collection, and the id
            // becomes null, or 0 for Konto and Wertpapier. A parent that already reads as null is
            // left alone, and so is its id.
            Buchung = null;
            Kennzeichnung = null;
            Konto = null;
            Verrechnungskonto = null;
            Wertpapier = null;
            Erinnerung = null;
            // Only sets that are already loaded are emptied; the NotNull test avoids loading a set
            // just to clear it. ToList takes a snapshot so the removals do not change the sequence
            // being walked. Each Remove fires the set's handler, which detaches the child.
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

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            // Parents appear only when their id is set: a nullable id with a value, or an int id
            // above zero. Entity comes from the getter, so it may trigger a repository load, or be
            // null without a unit of work. Children appear one entry per item with IsSet true and
            // no id.
            var result = new List<ILinkedEntity>();
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                if (BuchungID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Buchung, IsSet = false, Name = "Buchung", Id = BuchungID, IdName = CFieldBuchungID });
                }
                if (KennzeichnungID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Kennzeichnung, IsSet = false, Name = "Kennzeichnung", Id = KennzeichnungID, IdName = CFieldKennzeichnungID });
                }
                if (KontoID > 0)
                {
                    result.Add(new LinkedEntity { Entity = Konto, IsSet = false, Name = "Konto", Id = KontoID, IdName = CFieldKontoID });
                }
                if (VerrechnungskontoID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Verrechnungskonto, IsSet = false, Name = "Verrechnungskonto", Id = VerrechnungskontoID, IdName = CFieldVerrechnungskontoID });
                }
                if (WertpapierID > 0)
                {
                    result.Add(new LinkedEntity { Entity = Wertpapier, IsSet = false, Name = "Wertpapier", Id = WertpapierID, IdName = CFieldWertpapierID });
                }
                if (ErinnerungID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Erinnerung, IsSet = false, Name = "Erinnerung", Id = ErinnerungID, IdName = CFieldErinnerungID });
                }
            }
            if (type == LinkedEntityType.Children || type == LinkedEntityType.All)
            {
                // With skipNullSets true an unloaded set is left out. With false the getter loads
                // it, which can cost one query per set. Example: a fresh instance asked for
                // Children with skipNullSets true returns an empty list.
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
        /// Loads all DepotOrder and DokumentZuordnung rows once and links both sides of 'DokumentZuordnungSet' without further queries.
        /// </summary>
        public static int PreloadDokumentZuordnungSet(IUnitOfWork unitOfWork)
        {
            // The detail's WertpapierOrderID is the join key. EqualFunc matches an order to its
            // details, GreaterFunc compares the two keys, and DetailMasterKeyNotNull filters out
            // details with a null key. Pairs are wired through PreloadDepotOrder on the detail and
            // the instance PreloadDokumentZuordnungSet on the order, so no fixup or edit tracking
            // runs. The returned count comes from PreloadNavigationProperties.
            return new PreloadDataAndNavProps<DepotOrder, DokumentZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "DepotOrder",
                NameDetail = "DokumentZuordnung",
                NameOfSet = "DokumentZuordnungSet",
                DetailMasterKey = detail => detail.WertpapierOrderID,
                EqualFunc = (master, detail) => master.GetId() == detail.WertpapierOrderID,
                GreaterFunc = (master, detail) => master.GetId() > detail.WertpapierOrderID,
                DetailMasterKeyNotNull = detail => detail.WertpapierOrderID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadDepotOrder = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadDokumentZuordnungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all DepotOrder and VertragZuordnung rows once and links both sides of 'VertragZuordnungSet' without further queries.
        /// </summary>
        public static int PreloadVertragZuordnungSet(IUnitOfWork unitOfWork)
        {
            // Same join as the DokumentZuordnung preload, over VertragZuordnung rows and their
            // WertpapierOrderID.
            return new PreloadDataAndNavProps<DepotOrder, VertragZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "DepotOrder",
                NameDetail = "VertragZuordnung",
                NameOfSet = "VertragZuordnungSet",
                DetailMasterKey = detail => detail.WertpapierOrderID,
                EqualFunc = (master, detail) => master.GetId() == detail.WertpapierOrderID,
                GreaterFunc = (master, detail) => master.GetId() > detail.WertpapierOrderID,
                DetailMasterKeyNotNull = detail => detail.WertpapierOrderID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadDepotOrder = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadVertragZuordnungSet(details),
            }.PreloadNavigationProperties();
        }

        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            // Runs both preloads in turn with the same unit of work and discards their returned
            // counts.
            PreloadDokumentZuordnungSet(unitOfWork);
            PreloadVertragZuordnungSet(unitOfWork);
        }

        #endregion Methods
    }
    #endregion
}
