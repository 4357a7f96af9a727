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
    /// POCO-Klasse der Tabelle SepaBankseitigeEmpfaenger.
    /// </summary>
    public partial class SepaBankseitigeEmpfaenger : SepaBankseitigeEmpfaengerBase, ISepaBankseitigeEmpfaengerPlain
    {
        #region Fields

        private int _sepaBankseitigeEmpfaengerID;
        private int _kontoID;
        public const int CNameMaxLength = 255;
        private string _name;
        public const int CDisplayedNameMaxLength = 255;
        private string _displayedName;
        public const int CKontonameMaxLength = 255;
        private string _kontoname;
        public const int CBLZMaxLength = 255;
        private string _bLZ;
        public const int CKontonummerMaxLength = 255;
        private string _kontonummer;
        public const int CBICMaxLength = 255;
        private string _bIC;
        public const int CIBANMaxLength = 255;
        private string _iBAN;
        private byte[] _sSMA_TimeStamp;

        public const string CFieldSepaBankseitigeEmpfaengerID = "SepaBankseitigeEmpfaengerID";
        public const string CFieldKontoID = "KontoID";
        public const string CFieldName = "Name";
        public const string CFieldDisplayedName = "DisplayedName";
        public const string CFieldKontoname = "Kontoname";
        public const string CFieldBLZ = "BLZ";
        public const string CFieldKontonummer = "Kontonummer";
        public const string CFieldBIC = "BIC";
        public const string CFieldIBAN = "IBAN";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Fields

        #region PocoBase-Implementierung

        public override bool HasId()
        {
            return !IsNew || _sepaBankseitigeEmpfaengerID > 0;
        }

        public override int GetId()
        {
            return SepaBankseitigeEmpfaengerID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        [XmlIgnore, DataMember]
        public virtual int SepaBankseitigeEmpfaengerID
        {
            get
            {
                if (_sepaBankseitigeEmpfaengerID <= 0 && IsNew)
                {
                    _sepaBankseitigeEmpfaengerID = GetNextId(_sepaBankseitigeEmpfaengerID);
                }
                return _sepaBankseitigeEmpfaengerID;
            }
            set
            {
                if (_sepaBankseitigeEmpfaengerID != value)
                {
                    BeginEdit<SepaBankseitigeEmpfaenger>(CFieldSepaBankseitigeEmpfaengerID);
                    _sepaBankseitigeEmpfaengerID = value;
                    OnPropertyChanged(null, CFieldSepaBankseitigeEmpfaengerID);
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
                        BeginEdit<SepaBankseitigeEmpfaenger>(CFieldKontoID);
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
        public virtual string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    BeginEdit<SepaBankseitigeEmpfaenger>(CFieldName);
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
            var t = Utils.CutStringToLength(newContent, CNameMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldName,
                    MaxLength = CNameMaxLength
                };
            }
            Name = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string DisplayedName
        {
            get { return _displayedName; }
            set
            {
                if (_displayedName != value)
                {
                    BeginEdit<SepaBankseitigeEmpfaenger>(CFieldDisplayedName);
                    CheckStringLength(CDisplayedNameMaxLength, ref value, CFieldDisplayedName);
                    _displayedName = value;
                    OnPropertyChanged(null, CFieldDisplayedName);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'DisplayedName'
        /// </summary>
        public int DisplayedNameMaxLength
        {
            get { return CDisplayedNameMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'DisplayedName' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetDisplayedNameSafe(string newContent)
        {
            return SetDisplayedNameSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'DisplayedName' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetDisplayedNameSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CDisplayedNameMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldDisplayedName,
                    MaxLength = CDisplayedNameMaxLength
                };
            }
            DisplayedName = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string Kontoname
        {
            get { return _kontoname; }
            set
            {
                if (_kontoname != value)
                {
                    BeginEdit<SepaBankseitigeEmpfaenger>(CFieldKontoname);
                    CheckStringLength(CKontonameMaxLength, ref value, CFieldKontoname);
                    _kontoname = value;
                    OnPropertyChanged(null, CFieldKontoname);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Kontoname'
        /// </summary>
        public int KontonameMaxLength
        {
            get { return CKontonameMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kontoname' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKontonameSafe(string newContent)
        {
            return SetKontonameSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kontoname' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKontonameSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CKontonameMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldKontoname,
                    MaxLength = CKontonameMaxLength
                };
            }
            Kontoname = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string BLZ
        {
            get { return _bLZ; }
            set
            {
                if (_bLZ != value)
                {
                    BeginEdit<SepaBankseitigeEmpfaenger>(CFieldBLZ);
                    CheckStringLength(CBLZMaxLength, ref value, CFieldBLZ);
                    _bLZ = value;
                    OnPropertyChanged(null, CFieldBLZ);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'BLZ'
        /// </summary>
        public int BLZMaxLength
        {
            get { return CBLZMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BLZ' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBLZSafe(string newContent)
        {
            return SetBLZSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BLZ' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBLZSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CBLZMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBLZ,
                    MaxLength = CBLZMaxLength
                };
            }
            BLZ = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string Kontonummer
        {
            get { return _kontonummer; }
            set
            {
                if (_kontonummer != value)
                {
                    BeginEdit<SepaBankseitigeEmpfaenger>(CFieldKontonummer);
                    CheckStringLength(CKontonummerMaxLength, ref value, CFieldKontonummer);
                    _kontonummer = value;
                    OnPropertyChanged(null, CFieldKontonummer);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Kontonummer'
        /// </summary>
        public int KontonummerMaxLength
        {
            get { return CKontonummerMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kontonummer' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKontonummerSafe(string newContent)
        {
            return SetKontonummerSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kontonummer' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKontonummerSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CKontonummerMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldKontonummer,
                    MaxLength = CKontonummerMaxLength
                };
            }
            Kontonummer = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string BIC
        {
            get { return _bIC; }
            set
            {
                if (_bIC != value)
                {
                    BeginEdit<SepaBankseitigeEmpfaenger>(CFieldBIC);
                    CheckStringLength(CBICMaxLength, ref value, CFieldBIC);
                    _bIC = value;
                    OnPropertyChanged(null, CFieldBIC);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'BIC'
        /// </summary>
        public int BICMaxLength
        {
            get { return CBICMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BIC' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBICSafe(string newContent)
        {
            return SetBICSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BIC' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBICSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CBICMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBIC,
                    MaxLength = CBICMaxLength
                };
            }
            BIC = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string IBAN
        {
            get { return _iBAN; }
            set
            {
                if (_iBAN != value)
                {
                    BeginEdit<SepaBankseitigeEmpfaenger>(CFieldIBAN);
                    CheckStringLength(CIBANMaxLength, ref value, CFieldIBAN);
                    _iBAN = value;
                    OnPropertyChanged(null, CFieldIBAN);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'IBAN'
        /// </summary>
        public int IBANMaxLength
        {
            get { return CIBANMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'IBAN' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetIBANSafe(string newContent)
        {
            return SetIBANSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'IBAN' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetIBANSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CIBANMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldIBAN,
                    MaxLength = CIBANMaxLength
                };
            }
            IBAN = t;
            return cut;
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<SepaBankseitigeEmpfaenger>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        private bool _settingFK;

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
                    if (_konto == null || _konto.GetId() != KontoID)
                    {
                        _konto = KontoID > 0 ? GetRepository<Konto>().GetById(KontoID) : null;
                    }
                }
                return _konto;
            }
            set
            {
                var currentValue = Konto;
                if (currentValue != value)
                {
                    try
                    {
                        lockKonto = true;
                        BeginEdit<SepaBankseitigeEmpfaenger>(string.Empty);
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
            if (previousValue != null && previousValue.SepaBankseitigeEmpfaengerSetNotNull)
            {
                previousValue.SepaBankseitigeEmpfaengerSet.Remove(this);
            }
            if (Konto != null)
            {
                if (!Konto.SepaBankseitigeEmpfaengerSet.Contains(this))
                {
                    Konto.SepaBankseitigeEmpfaengerSet.Add(this);
                }
                if (KontoID != Konto.GetId())
                {
                    KontoID = Konto.GetId();
                }
            }
            else if (!_settingFK)
            {
                KontoID = 0;
            }
        }
        #endregion Konto
        #endregion Navigation Properties

        #region Methods

        protected override PocoBase CreatePoco()
        {
            return new SepaBankseitigeEmpfaenger();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
            _konto = null;
        }

        protected override ulong GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            if (Konto != null) Konto.ResetSepaBankseitigeEmpfaengerSet();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than SepaBankseitigeEmpfaenger throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            var p = destination as SepaBankseitigeEmpfaenger;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            p._sepaBankseitigeEmpfaengerID = _sepaBankseitigeEmpfaengerID;
            p._kontoID = _kontoID;
            p._name = _name;
            p._displayedName = _displayedName;
            p._kontoname = _kontoname;
            p._bLZ = _bLZ;
            p._kontonummer = _kontonummer;
            p._bIC = _bIC;
            p._iBAN = _iBAN;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        public static int IdxSepaBankseitigeEmpfaengerID { get; private set; }
        public static int IdxKontoID { get; private set; }
        public static int IdxName { get; private set; }
        public static int IdxDisplayedName { get; private set; }
        public static int IdxKontoname { get; private set; }
        public static int IdxBLZ { get; private set; }
        public static int IdxKontonummer { get; private set; }
        public static int IdxBIC { get; private set; }
        public static int IdxIBAN { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            IdxSepaBankseitigeEmpfaengerID = reader.GetOrdinal(CFieldSepaBankseitigeEmpfaengerID);
            CFieldIdxDict.Add(CFieldSepaBankseitigeEmpfaengerID, IdxSepaBankseitigeEmpfaengerID);
            IdxKontoID = reader.GetOrdinal(CFieldKontoID);
            CFieldIdxDict.Add(CFieldKontoID, IdxKontoID);
            IdxName = reader.GetOrdinal(CFieldName);
            CFieldIdxDict.Add(CFieldName, IdxName);
            IdxDisplayedName = reader.GetOrdinal(CFieldDisplayedName);
            CFieldIdxDict.Add(CFieldDisplayedName, IdxDisplayedName);
            IdxKontoname = reader.GetOrdinal(CFieldKontoname);
            CFieldIdxDict.Add(CFieldKontoname, IdxKontoname);
            IdxBLZ = reader.GetOrdinal(CFieldBLZ);
            CFieldIdxDict.Add(CFieldBLZ, IdxBLZ);
            IdxKontonummer = reader.GetOrdinal(CFieldKontonummer);
            CFieldIdxDict.Add(CFieldKontonummer, IdxKontonummer);
            IdxBIC = reader.GetOrdinal(CFieldBIC);
            CFieldIdxDict.Add(CFieldBIC, IdxBIC);
            IdxIBAN = reader.GetOrdinal(CFieldIBAN);
            CFieldIdxDict.Add(CFieldIBAN, IdxIBAN);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _sepaBankseitigeEmpfaengerID, IdxSepaBankseitigeEmpfaengerID);
            preader.SetValue(ref _kontoID, IdxKontoID);
            preader.SetValue(ref _name, IdxName);
            preader.SetValue(ref _displayedName, IdxDisplayedName);
            preader.SetValue(ref _kontoname, IdxKontoname);
            preader.SetValue(ref _bLZ, IdxBLZ);
            preader.SetValue(ref _kontonummer, IdxKontonummer);
            preader.SetValue(ref _bIC, IdxBIC);
            preader.SetValue(ref _iBAN, IdxIBAN);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                var repository = GetRepository<SepaBankseitigeEmpfaenger>();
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
            Konto = null;
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                if (KontoID > 0)
                {
                    result.Add(new LinkedEntity { Entity = Konto, IsSet = false, Name = "Konto", Id = KontoID, IdName = CFieldKontoID });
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
