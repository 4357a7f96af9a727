using System;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using System.Collections;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class Termin
    {

        #region Help methods

        public bool SetEmpfaengerkontoSafe(string newContent, bool exceptOnCut)
        {
            var lengthCut = false;
            // The value is cut before the exception check. Without exceptOnCut, a value longer
            // than 100 characters is stored shortened and true is returned.
            string newContentCut = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, EmpfaengerkontoMaxLength, out lengthCut);
            
            // When the value was cut and exceptOnCut is set, the method throws before the
            // assignment, so Empfaengerkonto keeps its old value.
            if(lengthCut && exceptOnCut)
            {
                throw new StringPropertyToLongException()
                {
                    PropertyName = nameof(Empfaengerkonto),
                    MaxLength = EmpfaengerkontoMaxLength
                };
            }

            Empfaengerkonto = newContentCut;
            return lengthCut;
        }

        #endregion Help methods

        #region Fields

        /// <summary>
        /// Backing store for foreign key property <see cref="KategorieID1"/>.
        /// </summary>
        private System.Nullable<int> _kategorieID1;

        /// <summary>
        /// Foreign key for navigation property <see cref="Kategorie1"/>.
        /// </summary>
        public virtual System.Nullable<int> KategorieID1
        {
            get { return _kategorieID1; }
            set
            {
                try
                {
                    // The flag is raised for the whole setter, even when the value is unchanged,
                    // and the finally block always lowers it again. An exception from BeginEdit or
                    // OnPropertyChanged therefore cannot leave it set.
                    _settingFK = true;
                    if (_kategorieID1 != value)
                    {
                        // BeginEdit is called before any field changes, so it still sees the old
                        // key and the old navigation.
                        BeginEdit(CFieldKategorieID1);
                        // A loaded navigation that points to a different key is dropped, so key
                        // and navigation never disagree. A navigation whose key already matches
                        // the new value is kept.
                        if (Kategorie1 != null && Kategorie1.KategorieID != value)
                        {
                            Kategorie1 = null;
                        }
                        _kategorieID1 = value;
                        OnPropertyChanged(null, CFieldKategorieID1);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Backing store for foreign key property <see cref="KategorieID2"/>.
        /// </summary>
        private System.Nullable<int> _kategorieID2;

        /// <summary>
        /// Foreign key for navigation property <see cref="Kategorie2"/>.
        /// </summary>
        public virtual System.Nullable<int> KategorieID2
        {
            get { return _kategorieID2; }
            set
            {
                try
                {
                    // The flag works as in KategorieID1 and is always reset in the finally block.
                    _settingFK = true;
                    if (_kategorieID2 != value)
                    {
                        BeginEdit(CFieldKategorieID2);
                        // The navigation is dropped only when its key differs from the new value.
                        if (Kategorie2 != null && Kategorie2.KategorieID != value)
                        {
                            Kategorie2 = null;
                        }
                        _kategorieID2 = value;
                        OnPropertyChanged(null, CFieldKategorieID2);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Backing store for foreign key property <see cref="KategorieID3"/>.
        /// </summary>
        private System.Nullable<int> _kategorieID3;

        /// <summary>
        /// Foreign key for navigation property <see cref="Kategorie3"/>.
        /// </summary>
        public virtual System.Nullable<int> KategorieID3
        {
            get { return _kategorieID3; }
            set
            {
                try
                {
                    // The flag works as in KategorieID1 and is always reset in the finally block.
                    _settingFK = true;
                    if (_kategorieID3 != value)
                    {
                        BeginEdit(CFieldKategorieID3);
                        // The navigation is dropped only when its key differs from the new value.
                        if (Kategorie3 != null && Kategorie3.KategorieID != value)
                        {
                            Kategorie3 = null;
                        }
                        _kategorieID3 = value;
                        OnPropertyChanged(null, CFieldKategorieID3);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Backing store for foreign key property <see cref="KategorieID4"/>.
        /// </summary>
        private System.Nullable<int> _kategorieID4;

        /// <summary>
        /// Foreign key for navigation property <see cref="Kategorie4"/>.
        /// </summary>
        public virtual System.Nullable<int> KategorieID4
        {
            get { return _kategorieID4; }
            set
            {
                try
                {
                    // The flag works as in KategorieID1 and is always reset in the finally block.
                    _settingFK = true;
                    if (_kategorieID4 != value)
                    {
                        BeginEdit(CFieldKategorieID4);
                        // The navigation is dropped only when its key differs from the new value.
                        if (Kategorie4 != null && Kategorie4.KategorieID != value)
                        {
                            Kategorie4 = null;
                        }
                        _kategorieID4 = value;
                        OnPropertyChanged(null, CFieldKategorieID4);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Backing store for foreign key property <see cref="KategorieID5"/>.
        /// </summary>
        private System.Nullable<int> _kategorieID5;

        /// <summary>
        /// Foreign key for navigation property <see cref="Kategorie5"/>.
        /// </summary>
        public virtual System.Nullable<int> KategorieID5
        {
            get { return _kategorieID5; }
            set
            {
                try
                {
                    // The flag works as in KategorieID1 and is always reset in the finally block.
                    _settingFK = true;
                    if (_kategorieID5 != value)
                    {
                        BeginEdit(CFieldKategorieID5);
                        // The navigation is dropped only when its key differs from the new value.
                        if (Kategorie5 != null && Kategorie5.KategorieID != value)
                        {
                            Kategorie5 = null;
                        }
                        _kategorieID5 = value;
                        OnPropertyChanged(null, CFieldKategorieID5);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="MWSTSatz"/>.
        /// </summary>
        private System.Nullable<decimal> _mWSTSatz;

        /// <summary>
        /// Storeage for property <see cref="MWSTSatz"/>.
        /// </summary>
        public virtual System.Nullable<decimal> MWSTSatz
        {
            get { return _mWSTSatz; }
            set
            {
                // Nullable comparison treats null and null as equal, so assigning null twice
                // raises no second change.
                if (_mWSTSatz != value)
                {
                    // BeginEdit runs before the field changes, so the edit records the previous
                    // rate.
                    BeginEdit(CFieldMWSTSatz);
                    _mWSTSatz = value;
                    OnPropertyChanged(null, CFieldMWSTSatz);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="Notiz"/>.
        /// </summary>
        private string _notiz;

        /// <summary>
        /// Storeage for property <see cref="Notiz"/>.
        /// </summary>
        public virtual string Notiz
        {
            get { return _notiz; }
            set
            {
                // String inequality compares content ordinally, so assigning an equal string
                // raises no change and no edit.
                if (_notiz != value)
                {
                    BeginEdit(CFieldNotiz);
                    _notiz = value;
                    OnPropertyChanged(null, CFieldNotiz);
                }
            }
        }

        /// <summary>
        /// Sets <see cref="Notiz"/>. The value is never cut.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <returns>Always false.</returns>
        public bool SetNotizSafe(string newContent)
        {
            return this.SetNotizSafe(newContent, false);
        }

        /// <summary>
        /// Sets <see cref="Notiz"/>. The value is never cut.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <param name="exceptOnCut">Irrelevant, as the value is never cut.</param>
        /// <returns>Always false.</returns>
        public bool SetNotizSafe(string newContent, bool exceptOnCut)
        {
            // No length check applies here; the value goes through the setter unchanged.
            this.Notiz = newContent;
            return false;
        }
        /// <summary>
        /// Backing store for property <see cref="Verwendungszweck"/>.
        /// </summary>
        private string _verwendungszweck;

        /// <summary>
        /// Storeage for property <see cref="Verwendungszweck"/>.
        /// </summary>
        public virtual string Verwendungszweck
        {
            get { return _verwendungszweck; }
            set
            {
                if (_verwendungszweck != value)
                {
                    BeginEdit(CFieldVerwendungszweck);
                    // CheckStringLength takes the value by ref and may replace it before it is
                    // stored. It runs after BeginEdit, so the edit still records the old text.
                    CheckStringLength(CVerwendungszweckMaxLength, ref value, CFieldVerwendungszweck);
                    _verwendungszweck = value;
                    OnPropertyChanged(null, CFieldVerwendungszweck);
                }
            }
        }
        /// <summary>
        /// The limit is exposed so callers can check or cut input against the same constant the
        /// setter uses.
        /// </summary>
        public int VerwendungszweckMaxLength { get { return CVerwendungszweckMaxLength; } }

        /// <summary>
        /// Sets <see cref="Verwendungszweck"/>, cutting the value to its maximum length if necessary.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <returns>True if the value was shortened.</returns>
        public bool SetVerwendungszweckSafe(string newContent)
        {
            return this.SetVerwendungszweckSafe(newContent, false);
        }

        /// <summary>
        /// Sets <see cref="Verwendungszweck"/>, cutting the value to its maximum length if necessary.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <param name="exceptOnCut">True, if an exception should be thrown when the value is too long.</param>
        /// <returns>True if the value was shortened.</returns>
        public bool SetVerwendungszweckSafe(string newContent, bool exceptOnCut)
        {
            var wasCut = false;
            // The value is cut first. The setter's own length check then sees a value that already
            // fits the limit.
            var tempNewContent = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CVerwendungszweckMaxLength, out wasCut);
            
            // When the value was cut and exceptOnCut is set, the method throws and the property is
            // left untouched.
            if (wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException()
                {
                    PropertyName = nameof(Verwendungszweck),
                    MaxLength = CVerwendungszweckMaxLength
                };
            }
            this.Verwendungszweck = tempNewContent;
            return wasCut;
        }

        /// <summary>
        /// Backing store for property <see cref="ZAst"/>.
        /// </summary>
        private System.Nullable<decimal> _zAst;

        /// <summary>
        /// Storeage for property <see cref="ZAst"/>.
        /// </summary>
        public virtual System.Nullable<decimal> ZAst
        {
            get { return _zAst; }
            set
            {
                if (_zAst != value)
                {
                    BeginEdit(CFieldZAst);
                    _zAst = value;
                    OnPropertyChanged(null, CFieldZAst);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="SolZ"/>.
        /// </summary>
        private System.Nullable<decimal> _solZ;

        /// <summary>
        /// Storeage for property <see cref="SolZ"/>.
        /// </summary>
        public virtual System.Nullable<decimal> SolZ
        {
            get { return _solZ; }
            set
            {
                if (_solZ != value)
                {
                    BeginEdit(CFieldSolZ);
                    _solZ = value;
                    OnPropertyChanged(null, CFieldSolZ);
                }
            }
        }
        /// <summary>
        /// Backing store for foreign key property <see cref="GegenkontoID"/>.
        /// </summary>
        private System.Nullable<int> _gegenkontoID;

        /// <summary>
        /// Foreign key for navigation property <see cref="GegenKonto"/>.
        /// </summary>
        public virtual System.Nullable<int> GegenkontoID
        {
            get { return _gegenkontoID; }
            set
            {
                try
                {
                    // The flag works as in KategorieID1 and is always reset in the finally block.
                    _settingFK = true;
                    if (_gegenkontoID != value)
                    {
                        BeginEdit(CFieldGegenkontoID);
                        // The counter account is matched by KontoID. A loaded account with another
                        // key is dropped so it cannot outlive the key change.
                        if (GegenKonto != null && GegenKonto.KontoID != value)
                        {
                            GegenKonto = null;
                        }
                        _gegenkontoID = value;
                        OnPropertyChanged(null, CFieldGegenkontoID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Backing store for foreign key property <see cref="SplittID"/>.
        /// </summary>
        private System.Nullable<int> _splittID;

        /// <summary>
        /// Foreign key for navigation property <see cref="HauptSplittTermin"/>.
        /// </summary>
        public virtual System.Nullable<int> SplittID
        {
            get { return _splittID; }
            set
            {
                try
                {
                    // The flag works as in KategorieID1 and is always reset in the finally block.
                    _settingFK = true;
                    if (_splittID != value)
                    {
                        BeginEdit(CFieldSplittID);
                        // The main split entry is matched by its TerminID. It is dropped only when
                        // that ID differs from the new key.
                        if (HauptSplittTermin != null && HauptSplittTermin.TerminID != value)
                        {
                            HauptSplittTermin = null;
                        }
                        _splittID = value;
                        OnPropertyChanged(null, CFieldSplittID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="TextSchluessel"/>.
        /// </summary>
        private string _textSchluessel;

        /// <summary>
        /// Storeage for property <see cref="TextSchluessel"/>.
        /// </summary>
        public virtual string TextSchluessel
        {
            get { return _textSchluessel; }
            set
            {
                if (_textSchluessel != value)
                {
                    BeginEdit(CFieldTextSchluessel);
                    CheckStringLength(TextSchluesselMaxLength, ref value, CFieldTextSchluessel);
                    _textSchluessel = value;
                    OnPropertyChanged(null, CFieldTextSchluessel);
                }
            }
        }
        /// <summary>
        /// The limit is exposed for callers. The setter reads it, so changing it here also changes
        /// the setter's check.
        /// </summary>
        public int TextSchluesselMaxLength { get { return 100; } }

        /// <summary>
        /// Sets <see cref="TextSchluessel"/>, cutting the value to its maximum length if necessary.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <returns>True if the value was shortened.</returns>
        public bool SetTextSchluesselSafe(string newContent)
        {
            return this.SetTextSchluesselSafe(newContent, false);
        }

        /// <summary>
        /// Sets <see cref="TextSchluessel"/>, cutting the value to its maximum length if necessary.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <param name="exceptOnCut">True, if an exception should be thrown when the value is too long.</param>
        /// <returns>True if the value was shortened.</returns>
        public bool SetTextSchluesselSafe(string newContent, bool exceptOnCut)
        {
            var wasCut = false;
            var tempNewContent = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, TextSchluesselMaxLength, out wasCut);
            
            // When the value was cut and exceptOnCut is set, the method throws and TextSchluessel
            // keeps its old value.
            if (wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException()
                {
                    PropertyName = nameof(TextSchluessel),
                    MaxLength = TextSchluesselMaxLength
                };
            }
            this.TextSchluessel = tempNewContent;
            return wasCut;
        }

        /// <summary>
        /// Backing store for property <see cref="TsErgaenzung"/>.
        /// </summary>
        private string _tsErgaenzung;

        /// <summary>
        /// Storeage for property <see cref="TsErgaenzung"/>.
        /// </summary>
        public virtual string TsErgaenzung
        {
            get { return _tsErgaenzung; }
            set
            {
                if (_tsErgaenzung != value)
                {
                    BeginEdit(CFieldTsErgaenzung);
                    CheckStringLength(TsErgaenzungMaxLength, ref value, CFieldTsErgaenzung);
                    _tsErgaenzung = value;
                    OnPropertyChanged(null, CFieldTsErgaenzung);
                }
            }
        }
        /// <summary>
        /// The limit is exposed for callers. The setter reads it, so changing it here also changes
        /// the setter's check.
        /// </summary>
        public int TsErgaenzungMaxLength { get { return 50; } }

        /// <summary>
        /// Sets <see cref="TsErgaenzung"/>, cutting the value to its maximum length if necessary.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <returns>True if the value was shortened.</returns>
        public bool SetTsErgaenzungSafe(string newContent)
        {
            return this.SetTsErgaenzungSafe(newContent, false);
        }

        /// <summary>
        /// Sets <see cref="TsErgaenzung"/>, cutting the value to its maximum length if necessary.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <param name="exceptOnCut">True, if an exception should be thrown when the value is too long.</param>
        /// <returns>True if the value was shortened.</returns>
        public bool SetTsErgaenzungSafe(string newContent, bool exceptOnCut)
        {
            var wasCut = false;
            // For example, 60 characters are stored as the first 50 when exceptOnCut is false.
            var tempNewContent = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CTsErgaenzungMaxLength, out wasCut);
            
            // When the value was cut and exceptOnCut is set, the method throws and nothing is
            // assigned.
            if (wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException()
                {
                    PropertyName = nameof(TsErgaenzung),
                    MaxLength = CTsErgaenzungMaxLength
                };
            }
            this.TsErgaenzung = tempNewContent;
            return wasCut;
        }

        /// <summary>
        /// Backing store for property <see cref="LiquidProzent"/>.
        /// </summary>
        private System.Nullable<decimal> _liquidProzent;

        /// <summary>
        /// Storeage for property <see cref="LiquidProzent"/>.
        /// </summary>
        public virtual System.Nullable<decimal> LiquidProzent
        {
            get { return _liquidProzent; }
            set
            {
                if (_liquidProzent != value)
                {
                    BeginEdit(CFieldLiquidProzent);
                    _liquidProzent = value;
                    OnPropertyChanged(null, CFieldLiquidProzent);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="LiquidBetrag"/>.
        /// </summary>
        private System.Nullable<decimal> _liquidBetrag;

        /// <summary>
        /// Storeage for property <see cref="LiquidBetrag"/>.
        /// </summary>
        public virtual System.Nullable<decimal> LiquidBetrag
        {
            get { return _liquidBetrag; }
            set
            {
                if (_liquidBetrag != value)
                {
                    BeginEdit(CFieldLiquidBetrag);
                    _liquidBetrag = value;
                    OnPropertyChanged(null, CFieldLiquidBetrag);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="LiquidStart"/>.
        /// </summary>
        private System.Nullable<System.DateTime> _liquidStart;

        /// <summary>
        /// Storeage for property <see cref="LiquidStart"/>.
        /// </summary>
        public virtual System.Nullable<System.DateTime> LiquidStart
        {
            get { return _liquidStart; }
            set
            {
                // Because of the MinValue test, this setter runs even when the new value equals
                // the stored one if the stored value is DateTime.MinValue. Assigning the same date
                // again then clamps it up to PocoBase.MinPocoDate and reports a change.
                if (_liquidStart == System.DateTime.MinValue || _liquidStart != value)
                {
                    BeginEdit(CFieldLiquidStart);
                    if (value.HasValue)
                    {
                        // Clamping is done only for non-null values, so null is stored as is and
                        // clears the date. It happens after the equality check, so an out-of-range
                        // value that clamps to the current date still counts as an edit.
                        if (value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else if (value > PocoBase.MaxPocoDate)
                        {
                            value = PocoBase.MaxPocoDate;
                        }
                    }
                    _liquidStart = value;
                    OnPropertyChanged(null, CFieldLiquidStart);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="LiquidEnd"/>.
        /// </summary>
        private System.Nullable<System.DateTime> _liquidEnd;

        /// <summary>
        /// Storeage for property <see cref="LiquidEnd"/>.
        /// </summary>
        public virtual System.Nullable<System.DateTime> LiquidEnd
        {
            get { return _liquidEnd; }
            set
            {
                // The MinValue test works the same as in LiquidStart. A stored DateTime.MinValue
                // is always replaced and clamped, even when the same value is assigned again.
                if (_liquidEnd == System.DateTime.MinValue || _liquidEnd != value)
                {
                    BeginEdit(CFieldLiquidEnd);
                    // Null passes through unclamped; other dates are held within
                    // PocoBase.MinPocoDate and PocoBase.MaxPocoDate.
                    if (value.HasValue)
                    {
                        if (value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else if (value > PocoBase.MaxPocoDate)
                        {
                            value = PocoBase.MaxPocoDate;
                        }
                    }
                    _liquidEnd = value;
                    OnPropertyChanged(null, CFieldLiquidEnd);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="LiquidDatum"/>.
        /// </summary>
        private System.Nullable<System.DateTime> _liquidDatum;

        /// <summary>
        /// Storeage for property <see cref="LiquidDatum"/>.
        /// </summary>
        public virtual System.Nullable<System.DateTime> LiquidDatum
        {
            get { return _liquidDatum; }
            set
            {
                // The MinValue test works the same as in LiquidStart, so a stored
                // DateTime.MinValue never stops the setter from running.
                if (_liquidDatum == System.DateTime.MinValue || _liquidDatum != value)
                {
                    BeginEdit(CFieldLiquidDatum);
                    // Null passes through unclamped; other dates are held within
                    // PocoBase.MinPocoDate and PocoBase.MaxPocoDate.
                    if (value.HasValue)
                    {
                        if (value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else if (value > PocoBase.MaxPocoDate)
                        {
                            value = PocoBase.MaxPocoDate;
                        }
                    }
                    _liquidDatum = value;
                    OnPropertyChanged(null, CFieldLiquidDatum);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="LiquidActive"/>.
        /// </summary>
        private System.Nullable<bool> _liquidActive;

        /// <summary>
        /// Storeage for property <see cref="LiquidActive"/>.
        /// </summary>
        public virtual System.Nullable<bool> LiquidActive
        {
            get { return _liquidActive; }
            set
            {
                if (_liquidActive != value)
                {
                    BeginEdit(CFieldLiquidActive);
                    _liquidActive = value;
                    OnPropertyChanged(null, CFieldLiquidActive);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="BetragIstVariabel"/>.
        /// </summary>
        private System.Nullable<bool> _betragIstVariabel;

        /// <summary>
        /// Storeage for property <see cref="BetragIstVariabel"/>.
        /// </summary>
        public virtual System.Nullable<bool> BetragIstVariabel
        {
            get { return _betragIstVariabel; }
            set
            {
                if (_betragIstVariabel != value)
                {
                    BeginEdit(CFieldBetragIstVariabel);
                    _betragIstVariabel = value;
                    OnPropertyChanged(null, CFieldBetragIstVariabel);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="Betrag"/>.
        /// </summary>
        private System.Nullable<decimal> _betrag;

        /// <summary>
        /// Storeage for property <see cref="Betrag"/>.
        /// </summary>
        public virtual System.Nullable<decimal> Betrag
        {
            get { return _betrag; }
            set
            {
                if (_betrag != value)
                {
                    BeginEdit(CFieldBetrag);
                    _betrag = value;
                    OnPropertyChanged(null, CFieldBetrag);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="VonBank"/>.
        /// </summary>
        private System.Nullable<bool> _vonBank;

        /// <summary>
        /// Storeage for property <see cref="VonBank"/>.
        /// </summary>
        public virtual System.Nullable<bool> VonBank
        {
            get { return _vonBank; }
            set
            {
                if (_vonBank != value)
                {
                    BeginEdit(CFieldVonBank);
                    _vonBank = value;
                    OnPropertyChanged(null, CFieldVonBank);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="VerweisID"/>.
        /// </summary>
        private System.Nullable<int> _verweisID;

        /// <summary>
        /// Storeage for property <see cref="VerweisID"/>.
        /// </summary>
        public virtual System.Nullable<int> VerweisID
        {
            get { return _verweisID; }
            set
            {
                if (_verweisID != value)
                {
                    BeginEdit(CFieldVerweisID);
                    _verweisID = value;
                    OnPropertyChanged(null, CFieldVerweisID);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="SSMA_TimeStamp"/>.
        /// </summary>
        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// Storeage for property <see cref="SSMA_TimeStamp"/>.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Arrays are compared element by element, not by reference. A new array holding
                // the same bytes therefore does not count as an edit, and null equals only null.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="AnfangsTagBank"/>.
        /// </summary>
        private System.Nullable<int> _anfangsTagBank;

        /// <summary>
        /// Storeage for property <see cref="AnfangsTagBank"/>.
        /// </summary>
        public virtual System.Nullable<int> AnfangsTagBank
        {
            get { return _anfangsTagBank; }
            set
            {
                if (_anfangsTagBank != value)
                {
                    BeginEdit(CFieldAnfangsTagBank);
                    _anfangsTagBank = value;
                    OnPropertyChanged(null, CFieldAnfangsTagBank);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="CreditorId"/>.
        /// </summary>
        private string _creditorId;

        /// <summary>
        /// Storeage for property <see cref="CreditorId"/>.
        /// </summary>
        public virtual string CreditorId
        {
            get { return _creditorId; }
            set
            {
                if (_creditorId != value)
                {
                    BeginEdit(CFieldCreditorId);
                    CheckStringLength(CreditorIdMaxLength, ref value, CFieldCreditorId);
                    _creditorId = value;
                    OnPropertyChanged(null, CFieldCreditorId);
                }
            }
        }
        /// <summary>
        /// The limit is exposed for callers. The setter reads it, so changing it here also changes
        /// the setter's check.
        /// </summary>
        public int CreditorIdMaxLength { get { return 150; } }

        /// <summary>
        /// Sets <see cref="CreditorId"/>, cutting the value to its maximum length if necessary.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <returns>True if the value was shortened.</returns>
        public bool SetCreditorIdSafe(string newContent)
        {
            return this.SetCreditorIdSafe(newContent, false);
        }

        /// <summary>
        /// Sets <see cref="CreditorId"/>, cutting the value to its maximum length if necessary.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <param name="exceptOnCut">True, if an exception should be thrown when the value is too long.</param>
        /// <returns>True if the value was shortened.</returns>
        public bool SetCreditorIdSafe(string newContent, bool exceptOnCut)
        {
            var wasCut = false;
            var tempNewContent = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CCreditorIdMaxLength, out wasCut);
            
            // When the value was cut and exceptOnCut is set, the method throws before the
            // assignment.
            if (wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException()
                {
                    PropertyName = nameof(CreditorId),
                    MaxLength = CCreditorIdMaxLength
                };
            }
            this.CreditorId = tempNewContent;
            return wasCut;
        }

        /// <summary>
        /// Backing store for property <see cref="MandateDate"/>.
        /// </summary>
        private System.Nullable<System.DateTime> _mandateDate;

        /// <summary>
        /// Storeage for property <see cref="MandateDate"/>.
        /// </summary>
        public virtual System.Nullable<System.DateTime> MandateDate
        {
            get { return _mandateDate; }
            set
            {
                // The MinValue test works the same as in LiquidStart. Assigning DateTime.MinValue
                // over a stored DateTime.MinValue stores PocoBase.MinPocoDate and raises a change.
                if (_mandateDate == System.DateTime.MinValue || _mandateDate != value)
                {
                    BeginEdit(CFieldMandateDate);
                    // Null passes through unclamped; other dates are held within
                    // PocoBase.MinPocoDate and PocoBase.MaxPocoDate.
                    if (value.HasValue)
                    {
                        if (value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else if (value > PocoBase.MaxPocoDate)
                        {
                            value = PocoBase.MaxPocoDate;
                        }
                    }
                    _mandateDate = value;
                    OnPropertyChanged(null, CFieldMandateDate);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="MandateId"/>.
        /// </summary>
        private string _mandateId;

        /// <summary>
        /// Storeage for property <see cref="MandateId"/>.
        /// </summary>
        public virtual string MandateId
        {
            get { return _mandateId; }
            set
            {
                if (_mandateId != value)
                {
                    BeginEdit(CFieldMandateId);
                    CheckStringLength(MandateIdMaxLength, ref value, CFieldMandateId);
                    _mandateId = value;
                    OnPropertyChanged(null, CFieldMandateId);
                }
            }
        }
        /// <summary>
        /// The limit is exposed for callers. The setter reads it, so changing it here also changes
        /// the setter's check.
        /// </summary>
        public int MandateIdMaxLength { get { return 150; } }

        /// <summary>
        /// Sets <see cref="MandateId"/>, cutting the value to its maximum length if necessary.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <returns>True if the value was shortened.</returns>
        public bool SetMandateIdSafe(string newContent)
        {
            return this.SetMandateIdSafe(newContent, false);
        }

        /// <summary>
        /// Sets <see cref="MandateId"/>, cutting the value to its maximum length if necessary.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <param name="exceptOnCut">True, if an exception should be thrown when the value is too long.</param>
        /// <returns>True if the value was shortened.</returns>
        public bool SetMandateIdSafe(string newContent, bool exceptOnCut)
        {
            var wasCut = false;
            var tempNewContent = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CMandateIdMaxLength, out wasCut);
            
            // When the value was cut and exceptOnCut is set, the method throws before the
            // assignment.
            if (wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException()
                {
                    PropertyName = nameof(MandateId),
                    MaxLength = CMandateIdMaxLength
                };
            }
            this.MandateId = tempNewContent;
            return wasCut;
        }

        /// <summary>
        /// Backing store for property <see cref="B2B"/>.
        /// </summary>
        private System.Nullable<bool> _b2B;

        /// <summary>
        /// Storeage for property <see cref="B2B"/>.
        /// </summary>
        public virtual System.Nullable<bool> B2B
        {
            get { return _b2B; }
            set
            {
                if (_b2B != value)
                {
                    BeginEdit(CFieldB2B);
                    _b2B = value;
                    OnPropertyChanged(null, CFieldB2B);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="DirDebType"/>.
        /// </summary>
        private System.Nullable<int> _dirDebType;

        /// <summary>
        /// Storeage for property <see cref="DirDebType"/>.
        /// </summary>
        public virtual System.Nullable<int> DirDebType
        {
            get { return _dirDebType; }
            set
            {
                if (_dirDebType != value)
                {
                    BeginEdit(CFieldDirDebType);
                    _dirDebType = value;
                    OnPropertyChanged(null, CFieldDirDebType);
                }
            }
        }
        /// <summary>
        /// Backing store for foreign key property <see cref="SammlerId"/>.
        /// </summary>
        private System.Nullable<int> _sammlerId;

        /// <summary>
        /// Foreign key for navigation property <see cref="HauptSammler"/>.
        /// </summary>
        public virtual System.Nullable<int> SammlerId
        {
            get { return _sammlerId; }
            set
            {
                try
                {
                    // The flag works as in KategorieID1 and is always reset in the finally block.
                    _settingFK = true;
                    if (_sammlerId != value)
                    {
                        BeginEdit(CFieldSammlerId);
                        // The main collector entry is matched by its TerminID. It is dropped only
                        // when that ID differs from the new key.
                        if (HauptSammler != null && HauptSammler.TerminID != value)
                        {
                            HauptSammler = null;
                        }
                        _sammlerId = value;
                        OnPropertyChanged(null, CFieldSammlerId);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Backing store for foreign key property <see cref="VertragID"/>.
        /// </summary>
        private System.Nullable<int> _vertragID;

        /// <summary>
        /// Foreign key for navigation property <see cref="Vertrag"/>.
        /// </summary>
        public virtual System.Nullable<int> VertragID
        {
            get { return _vertragID; }
            set
            {
                try
                {
                    // The flag works as in KategorieID1 and is always reset in the finally block.
                    _settingFK = true;
                    if (_vertragID != value)
                    {
                        BeginEdit(CFieldVertragID);
                        // The contract navigation is dropped only when its VertragID differs from
                        // the new key.
                        if (Vertrag != null && Vertrag.VertragID != value)
                        {
                            Vertrag = null;
                        }
                        _vertragID = value;
                        OnPropertyChanged(null, CFieldVertragID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        /// <summary>
        /// Backing store for property <see cref="Deletable"/>.
        /// </summary>
        private bool? _deletable;

        /// <summary>
        /// Storeage for property <see cref="Deletable"/>.
        /// </summary>
        public virtual bool? Deletable
        {
            get { return _deletable; }
            set
            {
                // Null, true and false are three distinct states, and a change between any two of
                // them is tracked.
                if (_deletable != value)
                {
                    BeginEdit(CFieldDeletable);
                    _deletable = value;
                    OnPropertyChanged(null, CFieldDeletable);
                }
            }
        }
        /// <summary>
        /// Backing store for property <see cref="Changeable"/>.
        /// </summary>
        private bool? _changeable;

        /// <summary>
        /// Storeage for property <see cref="Changeable"/>.
        /// </summary>
        public virtual bool? Changeable
        {
            get { return _changeable; }
            set
            {
                if (_changeable != value)
                {
                    BeginEdit(CFieldChangeable);
                    _changeable = value;
                    OnPropertyChanged(null, CFieldChangeable);
                }
            }
        }

        /// <summary>
        /// Backing store for property <see cref="PainMessage"/>.
        /// </summary>
        private string _painMessage;

        /// <summary>
        /// Storeage for property <see cref="PainMessage"/>.
        /// </summary>
        public virtual string PainMessage
        {
            get { return _painMessage; }
            set
            {
                if (_painMessage != value)
                {
                    BeginEdit(CFieldPainMessage);
                    _painMessage = value;
                    OnPropertyChanged(null, CFieldPainMessage);
                }
            }
        }
        /// <summary>
        /// Sets <see cref="PainMessage"/>. No cut will occur because of NVARCHAR(MAX).
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <returns>Always false because of NVARCHAR(MAX).</returns>
        public bool SetPainMessageSafe(string newContent)
        {
           return this.SetPainMessageSafe(newContent, false);
        }

        /// <summary>
        /// Sets <see cref="PainMessage"/>. No cut will occur because of NVARCHAR(MAX).
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <param name="exceptOnCut">Is irrelevant because of NVARCHAR(MAX)!</param>
        /// <returns>Always false because of NVARCHAR(MAX)!</returns>
        public bool SetPainMessageSafe(string newContent, bool exceptOnCut)
        {
            // No length check applies here; the value goes through the setter unchanged.
            this.PainMessage = newContent;
            return false;
        }
        /// <summary>
        /// Backing store for property <see cref="Suspendable"/>.
        /// </summary>
        private bool? _suspendable;

        /// <summary>
        /// Storeage for property <see cref="Suspendable"/>.
        /// </summary>
        public virtual bool? Suspendable
        {
            get { return _suspendable; }
            set
            {
                if (_suspendable != value)
                {
                    BeginEdit(CFieldSuspendable);
                    _suspendable = value;
                    OnPropertyChanged(null, CFieldSuspendable);
                }
            }
        }

        /// <summary>
        /// Backing store for property <see cref="EndToEndID"/>.
        /// </summary>
        private string _endToEndID;

        /// <summary>
        /// Storeage for property <see cref="EndToEndID"/>.
        /// </summary>
        public virtual string EndToEndID
        {
            get { return _endToEndID; }
            set
            {
                if (_endToEndID != value)
                {
                    BeginEdit(CFieldEndToEndID);
                    // Both this check and SetEndToEndIDSafe use CEndToEndIDMaxLength, so a single
                    // constant governs the limit.
                    CheckStringLength(CEndToEndIDMaxLength, ref value, CFieldEndToEndID);
                    _endToEndID = value;
                    OnPropertyChanged(null, CFieldEndToEndID);
                }
            }
        }
        public int EndToEndIDMaxLength { get { return CEndToEndIDMaxLength; } }

        /// <summary>
        /// Sets <see cref="EndToEndID"/>, cutting the value to its maximum length if necessary.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <returns>True if the value was shortened.</returns>
        public bool SetEndToEndIDSafe(string newContent)
        {
            return this.SetEndToEndIDSafe(newContent, false);
        }

        /// <summary>
        /// Sets <see cref="EndToEndID"/>, cutting the value to its maximum length if necessary.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <param name="exceptOnCut">True, if an exception should be thrown when the value is too long.</param>
        /// <returns>True if the value was shortened.</returns>
        public bool SetEndToEndIDSafe(string newContent, bool exceptOnCut)
        {
            var wasCut = false;
            // The shared constant CEndToEndIDMaxLength keeps the cut in step with the setter's own
            // check.
            var tempNewContent = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CEndToEndIDMaxLength, out wasCut);
            
            // When the value was cut and exceptOnCut is set, the method throws and EndToEndID is
            // unchanged.
            if (wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException()
                {
                    PropertyName = nameof(EndToEndID),
                    MaxLength = CEndToEndIDMaxLength
                };
            }
            this.EndToEndID = tempNewContent;
            return wasCut;
        }

        /// <summary>
        /// Backing store for property <see cref="Descriptor"/>.
        /// </summary>
        private string _descriptor;

        /// <summary>
        /// Storeage for property <see cref="Descriptor"/>.
        /// </summary>
        public virtual string Descriptor
        {
            get { return _descriptor; }
            set
            {
                if (_descriptor != value)
                {
                    BeginEdit(CFieldDescriptor);
                    // Both this check and SetDescriptorSafe use CDescriptorMaxLength.
                    CheckStringLength(CDescriptorMaxLength, ref value, CFieldDescriptor);
                    _descriptor = value;
                    OnPropertyChanged(null, CFieldDescriptor);
                }
            }
        }
        public int DescriptorMaxLength { get { return CDescriptorMaxLength; } }

        /// <summary>
        /// Sets <see cref="Descriptor"/>, cutting the value to its maximum length if necessary.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <returns>True if the value was shortened.</returns>
        public bool SetDescriptorSafe(string newContent)
        {
            return this.SetDescriptorSafe(newContent, false);
        }

        /// <summary>
        /// Sets <see cref="Descriptor"/>, cutting the value to its maximum length if necessary.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <param name="exceptOnCut">True, if an exception should be thrown when the value is too long.</param>
        /// <returns>True if the value was shortened.</returns>
        public bool SetDescriptorSafe(string newContent, bool exceptOnCut)
        {
            var wasCut = false;
            // The shared constant CDescriptorMaxLength keeps the cut in step with the setter's own
            // check.
            var tempNewContent = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CDescriptorMaxLength, out wasCut);
            
            // When the value was cut and exceptOnCut is set, the method throws and Descriptor is
            // unchanged.
            if (wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException()
                {
                    PropertyName = nameof(Descriptor),
                    MaxLength = CDescriptorMaxLength
                };
            }
            this.Descriptor = tempNewContent;
            return wasCut;
        }
        #endregion Fields

    }
}
