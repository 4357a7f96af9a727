/*
 * Maps one bank-connection row (account number, bank code, IBAN, BIC, several flags and a
 * row-version timestamp) onto change-tracked properties, and links it to a parent Adresse and a
 * child collection of OnlineName entries. Every scalar setter follows the same sequence: skip if
 * the value is unchanged, call BeginEdit, store the value, then call OnPropertyChanged. Loading
 * from a DbDataReader fills the backing fields directly, using column ordinals that are resolved
 * once and shared by all instances through static members. The Adresse reference and the
 * OnlineNameSet collection load lazily through the unit of work's repositories, and the fixup
 * methods keep both sides of each link consistent. DoOnPropertyChanged derives IBAN, BIC and bank
 * data when account fields change, and the static helpers validate and compare account data,
 * preload bank data in bulk and find duplicates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Linq;
using Rendazo.Utils.Classes;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities.AdditionalSets;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;

#pragma warning disable
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    // T_Bankverbindung
    public class Bankverbindung : BankverbindungBase, IBankverbindungPlain
    {
        /// <summary>
        /// These names serve as the column names passed to reader.GetOrdinal and as the property
        /// names passed to BeginEdit, OnPropertyChanged and DoOnPropertyChanged, so each must match
        /// its column exactly.
        /// </summary>
        public const string CFieldBankverbindungID = "BankverbindungID";
        public const string CFieldAdresseID = "AdresseID";
        public const string CFieldKontonummer = "Kontonummer";
        public const string CFieldBLZ = "BLZ";
        public const string CFieldIBAN = "IBAN";
        public const string CFieldBIC = "BIC";
        public const string CFieldAbbuchungserlaubnis = "Abbuchungserlaubnis";
        public const string CFieldAlsEmpfaengerVerwenden = "AlsEmpfaengerVerwenden";
        public const string CFieldIstBevorzugteBV = "IstBevorzugteBV";
        public const string CFieldIbanBicBerechnet = "IbanBicBerechnet";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        /// <summary>
        /// This flag is true only while the AdresseID setter runs. FixupAdresse reads it so that
        /// dropping the Adresse reference from inside that setter does not write null back into
        /// AdresseID over the value being set.
        /// </summary>
        private bool _settingFK;
        /// <summary>
        /// Caches the text built by Information. DoOnPropertyChanged clears it on every property
        /// change, so the next read rebuilds it from current values.
        /// </summary>
        private string _information;

        #region PrimaryProperty
        /// <summary>
        /// A stored entity always counts as having an id; a new one counts only once its backing
        /// field is positive. The field is read directly, so this check does not trigger the id
        /// allocation done by the BankverbindungID getter.
        /// </summary>
        public override Boolean HasId()
        {
          return IsNew == false || _bankverbindungID > 0;
        }

        public override int GetId()
        {
          return BankverbindungID;
        }

        // BankverbindungID : int
        public virtual int BankverbindungID
        { 
            // For a new entity whose id is still zero or negative, reading the id stores what
            // GetNextId returns. Reading BankverbindungID, GetId or Information on a new entity
            // therefore fixes its id.
            get 
            {
                if (_bankverbindungID <= 0 && IsNew)
                {
                    _bankverbindungID = GetNextId(_bankverbindungID);
                }
                return _bankverbindungID; 
            } 
            set
            {
                // The id is written only when it really changes, with BeginEdit called before the
                // store and OnPropertyChanged after it. Every scalar setter below repeats this
                // order.
                if (_bankverbindungID != value)
                {
                    BeginEdit<Bankverbindung>(CFieldBankverbindungID);
                    _bankverbindungID = value;
                    OnPropertyChanged(null, CFieldBankverbindungID);
                }
            }
        }
        private int _bankverbindungID;

        #endregion PrimaryProperty
        
        #region Properties

        // AdresseID : int?
        public virtual int? AdresseID
        {
            get { return _adresseID; }
            set 
            {
              // The finally block resets _settingFK even if BeginEdit or the Adresse setter
              // throws, so later FixupAdresse calls are not left suppressed.
              try
              {
                  _settingFK = true;
                  if (_adresseID != value)
                  {
                      BeginEdit<Bankverbindung>(CFieldAdresseID);
                      // Reading Adresse here can itself load the address for the old key from the
                      // repository. If that address does not match the new key, the reference is
                      // dropped through the Adresse setter, and the getter reloads it for the new
                      // key on the next access.
                      if ((Adresse != null) && (Adresse.AdresseID != value))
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
        private int? _adresseID;
        // Kontonummer : string (nvarchar)
        public virtual string Kontonummer
        {
            get { return _kontonummer; }
            set 
            {
                if (_kontonummer != value)
                {
                    BeginEdit<Bankverbindung>(CFieldKontonummer);

                    // The value is passed by ref, so what gets stored is whatever
                    // CheckStringLength leaves in it. The equality check above still compares the
                    // caller's unmodified text.
                    CheckStringLength(KontonummerMaxLength, ref value, CFieldKontonummer);
                      
                    _kontonummer = value;
                    OnPropertyChanged(null, CFieldKontonummer);
                }
            }
        }

        public int KontonummerMaxLength => CKontonummerMaxLength;
        /// <summary>
        /// Stored account numbers may be up to 50 characters, but IsBlzUndKontonummerValid accepts
        /// at most 34.
        /// </summary>
        public const int CKontonummerMaxLength = 50;
        string _kontonummer;

        public bool SetKontonummerSafe(string newContent)
        {
            return SetKontonummerSafe(newContent, false);
        }

        /// <summary>
        /// CutStringToLength limits newContent to 50 characters and reports through cut whether it
        /// shortened it. With exceptOnCut true, a shortened value throws
        /// StringPropertyToLongException and nothing is stored. Otherwise the text goes through the
        /// normal setter and the method returns cut; for example, a 60-character input with
        /// exceptOnCut false is stored in shortened form and true is returned.
        /// </summary>
        public bool SetKontonummerSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            string safeContent = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CKontonummerMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = nameof(Kontonummer),
                    MaxLength = CKontonummerMaxLength
                };

            }
            Kontonummer = safeContent;
            return cut;
        }
        // BLZ : string (nvarchar)
        public virtual string BLZ
        {
            get { return _bLZ; }
            set 
            {
                if (_bLZ != value)
                {
                    BeginEdit<Bankverbindung>(CFieldBLZ);

                    CheckStringLength(BLZMaxLength, ref value, CFieldBLZ);
                      
                    _bLZ = value;
                    OnPropertyChanged(null, CFieldBLZ);
                }
            }
        }

        public int BLZMaxLength => CBLZMaxLength;
        /// <summary>
        /// A BLZ of 12 to 15 characters can be stored, but IsBlzUndKontonummerValid rejects it
        /// because it allows at most 11.
        /// </summary>
        public const int CBLZMaxLength = 15;
        string _bLZ;

        public bool SetBLZSafe(string newContent)
        {
            return SetBLZSafe(newContent, false);
        }

        /// <summary>
        /// This works the same way as SetKontonummerSafe, with the 15-character BLZ limit.
        /// </summary>
        public bool SetBLZSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            string safeContent = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CBLZMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = nameof(BLZ),
                    MaxLength = CBLZMaxLength
                };

            }
            BLZ = safeContent;
            return cut;
        }
        // IBAN : string (nvarchar)
        public virtual string IBAN
        {
            get { return _iBAN; }
            set 
            {
                if (_iBAN != value)
                {
                    BeginEdit<Bankverbindung>(CFieldIBAN);

                    CheckStringLength(IBANMaxLength, ref value, CFieldIBAN);
                      
                    _iBAN = value;
                    OnPropertyChanged(null, CFieldIBAN);
                }
            }
        }

        public int IBANMaxLength => CIBANMaxLength;
        public const int CIBANMaxLength = 50;
        string _iBAN;

        public bool SetIBANSafe(string newContent)
        {
            return SetIBANSafe(newContent, false);
        }

        /// <summary>
        /// This works the same way as SetKontonummerSafe, with the 50-character IBAN limit.
        /// </summary>
        public bool SetIBANSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            string safeContent = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CIBANMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = nameof(IBAN),
                    MaxLength = CIBANMaxLength
                };

            }
            IBAN = safeContent;
            return cut;
        }
        // BIC : string (nvarchar)
        public virtual string BIC
        {
            get { return _bIC; }
            set 
            {
                if (_bIC != value)
                {
                    BeginEdit<Bankverbindung>(CFieldBIC);

                    CheckStringLength(BICMaxLength, ref value, CFieldBIC);
                      
                    _bIC = value;
                    OnPropertyChanged(null, CFieldBIC);
                }
            }
        }

        public int BICMaxLength => CBICMaxLength;
        public const int CBICMaxLength = 15;
        string _bIC;

        public bool SetBICSafe(string newContent)
        {
            return SetBICSafe(newContent, false);
        }

        /// <summary>
        /// This works the same way as SetKontonummerSafe, with the 15-character BIC limit.
        /// </summary>
        public bool SetBICSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            string safeContent = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CBICMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = nameof(BIC),
                    MaxLength = CBICMaxLength
                };

            }
            BIC = safeContent;
            return cut;
        }
        // Abbuchungserlaubnis : bool?
        public virtual bool? Abbuchungserlaubnis
        {
            get { return _abbuchungserlaubnis; }
            set 
            {
                // The comparison is lifted to bool?, so changing between null and false counts as
                // a change and is recorded.
                if (_abbuchungserlaubnis != value)
                {
                    BeginEdit<Bankverbindung>(CFieldAbbuchungserlaubnis);
                    _abbuchungserlaubnis = value;
                    OnPropertyChanged(null, CFieldAbbuchungserlaubnis);
                }
            }
        }
        private bool? _abbuchungserlaubnis;
        // AlsEmpfaengerVerwenden : bool? (bit)
        public virtual bool? AlsEmpfaengerVerwenden
        {
            get { return _alsEmpfaengerVerwenden; }
            set 
            {
                // DoOnPropertyChanged reacts to this property's name by calling
                // UpdateAlsEmpfaengerVerwenden(false) on the linked address.
                if (_alsEmpfaengerVerwenden != value)
                {
                    BeginEdit<Bankverbindung>(CFieldAlsEmpfaengerVerwenden);
                    _alsEmpfaengerVerwenden = value;
                    OnPropertyChanged(null, CFieldAlsEmpfaengerVerwenden);
                }
            }
        }
        private bool? _alsEmpfaengerVerwenden;
        // IstBevorzugteBV : bool? (bit)
        public virtual bool? IstBevorzugteBV
        {
            get { return _istBevorzugteBV; }
            set 
            {
                if (_istBevorzugteBV != value)
                {
                    BeginEdit<Bankverbindung>(CFieldIstBevorzugteBV);
                    _istBevorzugteBV = value;
                    OnPropertyChanged(null, CFieldIstBevorzugteBV);
                }
            }
        }
        private bool? _istBevorzugteBV;
        // IbanBicBerechnet : bool? (bit)
        public virtual bool? IbanBicBerechnet
        {
            get { return _ibanBicBerechnet; }
            set 
            {
                // DoOnPropertyChanged sets this flag to true when it derives IBAN and BIC itself.
                // While the flag is true, later changes to Kontonummer or BLZ derive them again
                // even though IBAN is already filled.
                if (_ibanBicBerechnet != value)
                {
                    BeginEdit<Bankverbindung>(CFieldIbanBicBerechnet);
                    _ibanBicBerechnet = value;
                    OnPropertyChanged(null, CFieldIbanBicBerechnet);
                }
            }
        }
        private bool? _ibanBicBerechnet;
        // SSMA_TimeStamp : byte[]
        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set 
            {
                // Arrays are compared by content rather than by reference. A freshly read
                // timestamp with the same bytes therefore starts no edit; for example, {0,0,1}
                // against a different array holding {0,0,1} counts as equal.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Bankverbindung>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        private byte[] _sSMA_TimeStamp;
        
        #endregion Properties
        
        #region Methods

        protected override PocoBase CreatePoco()
        {
            return new Bankverbindung();
        }

        /// <summary>
        /// After the base state is restored, the cached address and child collection are dropped.
        /// The next access to Adresse or OnlineNameSet then loads them again for the restored keys.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            _adresse = null;
            _onlineNameSet = null;
        }

        /// <summary>
        /// The timestamp bytes are turned into a UInt64 with the base conversion helper. A null or
        /// unusual array is handled however that helper handles it.
        /// </summary>
        protected override UInt64 GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        /// <summary>
        /// The converted bytes go through the SSMA_TimeStamp setter, so a different version starts
        /// an edit and raises a change notification.
        /// </summary>
        protected override void SetRowVersion(UInt64 rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        /// <summary>
        /// Besides the base reset, this tells the parent address to reset its BankverbindungSet,
        /// the collection FixupAdresse adds this entity to. Reading Adresse here may load the
        /// address first.
        /// </summary>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            Adresse?.ResetBankverbindungSet();
        }
        
        /// <summary>
        /// The backing fields are copied directly, so the destination records no edit and raises no
        /// notifications. The cached address, child collection, bank and information text are not
        /// copied, and the timestamp array is shared by reference rather than duplicated.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
          var convDestination = destination as Bankverbindung;
          // A null destination also fails this type test, so it throws InvalidCastException as
          // well.
          if (!(destination is Bankverbindung))
            throw new InvalidCastException();
              
          convDestination._bankverbindungID = _bankverbindungID; 
          convDestination._adresseID = _adresseID; 
          convDestination._kontonummer = _kontonummer; 
          convDestination._bLZ = _bLZ; 
          convDestination._iBAN = _iBAN; 
          convDestination._bIC = _bIC; 
          convDestination._abbuchungserlaubnis = _abbuchungserlaubnis; 
          convDestination._alsEmpfaengerVerwenden = _alsEmpfaengerVerwenden; 
          convDestination._istBevorzugteBV = _istBevorzugteBV; 
          convDestination._ibanBicBerechnet = _ibanBicBerechnet; 
          convDestination._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// These ordinals are static and shared by every instance. InitFieldIdxDict fills them from
        /// the first reader it sees, so every later reader must return the columns at the same
        /// positions.
        /// </summary>
        public static int IdxBankverbindungID { get; private set; }
        public static int IdxAdresseID { get; private set; }
        public static int IdxKontonummer { get; private set; }
        public static int IdxBLZ { get; private set; }
        public static int IdxIBAN { get; private set; }
        public static int IdxBIC { get; private set; }
        public static int IdxAbbuchungserlaubnis { get; private set; }
        public static int IdxAlsEmpfaengerVerwenden { get; private set; }
        public static int IdxIstBevorzugteBV { get; private set; }
        public static int IdxIbanBicBerechnet { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        
        /// <summary>
        /// When this dictionary is null, the column positions still have to be resolved;
        /// InternalLoadDataFromReader checks it before every load.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }
        
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }
        
        /// <summary>
        /// The method does nothing once the dictionary exists, so only the first reader after
        /// startup or after cleanup decides the ordinals. GetOrdinal throws if one of the eleven
        /// columns is missing from the reader.
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
          if (CFieldIdxDict != null)
            return;
      
          if (reader == null)
              throw new ArgumentNullException(nameof(reader));
      
          // The registered cleanup only resets the dictionary to null. The Idx properties keep
          // their old values until the next build overwrites them.
          CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));
      
          CFieldIdxDict = new Dictionary<string, int>();
      
          IdxBankverbindungID = reader.GetOrdinal(CFieldBankverbindungID);
          CFieldIdxDict.Add(CFieldBankverbindungID, IdxBankverbindungID);
          IdxAdresseID = reader.GetOrdinal(CFieldAdresseID);
          CFieldIdxDict.Add(CFieldAdresseID, IdxAdresseID);
          IdxKontonummer = reader.GetOrdinal(CFieldKontonummer);
          CFieldIdxDict.Add(CFieldKontonummer, IdxKontonummer);
          IdxBLZ = reader.GetOrdinal(CFieldBLZ);
          CFieldIdxDict.Add(CFieldBLZ, IdxBLZ);
          IdxIBAN = reader.GetOrdinal(CFieldIBAN);
          CFieldIdxDict.Add(CFieldIBAN, IdxIBAN);
          IdxBIC = reader.GetOrdinal(CFieldBIC);
          CFieldIdxDict.Add(CFieldBIC, IdxBIC);
          IdxAbbuchungserlaubnis = reader.GetOrdinal(CFieldAbbuchungserlaubnis);
          CFieldIdxDict.Add(CFieldAbbuchungserlaubnis, IdxAbbuchungserlaubnis);
          IdxAlsEmpfaengerVerwenden = reader.GetOrdinal(CFieldAlsEmpfaengerVerwenden);
          CFieldIdxDict.Add(CFieldAlsEmpfaengerVerwenden, IdxAlsEmpfaengerVerwenden);
          IdxIstBevorzugteBV = reader.GetOrdinal(CFieldIstBevorzugteBV);
          CFieldIdxDict.Add(CFieldIstBevorzugteBV, IdxIstBevorzugteBV);
          IdxIbanBicBerechnet = reader.GetOrdinal(CFieldIbanBicBerechnet);
          CFieldIdxDict.Add(CFieldIbanBicBerechnet, IdxIbanBicBerechnet);
          IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
          CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// The backing fields are filled without the setters, so a load records no edits, runs no
        /// fixup and raises no change handling. The ordinals must be resolved first, because before
        /// that every Idx property is still zero.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
          if (CFieldIdxDict == null)
          {
            InitFieldIdxDict(reader);
          }
          var preader = new PocoDataReader(reader);

          // PocoDataReader.SetValue receives each field by ref together with its column position
          // and writes the read value into it.
          preader.SetValue(ref _bankverbindungID, IdxBankverbindungID);
          preader.SetValue(ref _adresseID, IdxAdresseID);
          preader.SetValue(ref _kontonummer, IdxKontonummer);
          preader.SetValue(ref _bLZ, IdxBLZ);
          preader.SetValue(ref _iBAN, IdxIBAN);
          preader.SetValue(ref _bIC, IdxBIC);
          preader.SetValue(ref _abbuchungserlaubnis, IdxAbbuchungserlaubnis);
          preader.SetValue(ref _alsEmpfaengerVerwenden, IdxAlsEmpfaengerVerwenden);
          preader.SetValue(ref _istBevorzugteBV, IdxIstBevorzugteBV);
          preader.SetValue(ref _ibanBicBerechnet, IdxIbanBicBerechnet);
          preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        #endregion Methods
        
        #region NavigationProperties

        /// <summary>
        /// Drops the cached child collection, so the next access to OnlineNameSet queries the
        /// repository again.
        /// </summary>
        public void ResetOnlineNameSet()
        {
            _onlineNameSet = null;
        }

        // Reference
        public virtual Adresse Adresse
        {
          // When the reference is not locked and a unit of work exists, the address is reloaded if
          // none is cached or the cached one carries a different key. A null key clears the
          // reference. Without a unit of work, whatever was cached or preloaded is returned
          // unchanged.
          get
          {
          if (!lockAdresse && UnitOfWork != null)
          {
            if (_adresse == null || _adresse.AdresseID != AdresseID)
            {
            if (AdresseID == null)
            {
              _adresse = null;
              return null;
            }
            // The null case has already returned above, so this only unwraps the key.
            var itemID = AdresseID ?? default(int);
            _adresse = GetRepository<Adresse>().GetById(itemID);
            }
          }
          return _adresse;
        }
        set
        {
            // The previous address is read through the getter, which may load it, so that
            // FixupAdresse can remove this entity from that address's BankverbindungSet.
            var current = Adresse;
            if (current != value)
            {
                // While FixupAdresse runs, AdresseID still holds the old key. Without this lock,
                // the getter would see a mismatch and reload the old address over the one just
                // assigned.
                lockAdresse = true;
                try
                {
                    BeginEdit<Bankverbindung>(nameof(Adresse));
                    _adresse = value;
                    // FixupAdresse runs after the new reference is stored, so its reads of Adresse
                    // return the new object.
                    FixupAdresse(current);
                    OnPropertyChanged(null, nameof(Adresse));
                }
                finally
                {
                    lockAdresse = false;
                }
            }
        }
      }
      private Adresse _adresse;

      /// <summary>
      /// This reads and writes the cache directly, without an edit, fixup or notification. The
      /// getter keeps a preloaded address as long as its AdresseID matches this entity's key.
      /// </summary>
      public Adresse PreloadAdresse
      {
        get { return _adresse; }
        set { _adresse = value; }
      }
      /// <summary>
      /// True only during the Adresse setter. It makes the getter return the cached reference
      /// without checking the key.
      /// </summary>
      private bool lockAdresse;
   
        // Collection
        public bool OnlineNameSetNotNull
        {
          get { return _onlineNameSet != null; }
        }
        /// <summary>
        /// The collection is built once and cached. Without a unit of work it stays empty; with
        /// one, it is filled from the repository by foreign key.
        /// </summary>
        public virtual FixupCollection<OnlineName> OnlineNameSet
        {
          get
          {
            if (_onlineNameSet == null)
            {
              var invoiceSet = new FixupCollection<OnlineName>();
      
              if (UnitOfWork != null)
              {
                IEntityRepository<OnlineName> repo = GetRepository<OnlineName>();
                if (HasId())
                {
                  // GetId runs only after HasId is true, so building the collection never
                  // allocates an id for a new entity.
                  int Id = GetId();
                  List<OnlineName> list = repo.Where(item => item.BankverbindungID == Id).ToList();
                  invoiceSet.Load(list, true, true, list.Count);
                }
                else
                {
                  // A new entity has no id yet, so children are found by key zero together with a
                  // reference to this very object.
                  List<OnlineName> list = repo.Where(item => item.BankverbindungID == 0 && item.Bankverbindung == this).ToList();
                  invoiceSet.Load(list, true, true, list.Count);
                }
              }
      
              // The handler is attached after Load, so items added by Load do not run
              // FixupOnlineNameSet. Only later adds and removals do.
              invoiceSet.CollectionChanged += FixupOnlineNameSet;
              _onlineNameSet = invoiceSet;
            }
            return _onlineNameSet;
          }
        }
        private FixupCollection<OnlineName> _onlineNameSet;

        /// <summary>
        /// Installs a list that was already fetched as the child collection, with no query. The
        /// static preloader calls it through SetNavPropSetFunc.
        /// </summary>
        private void PreloadOnlineNameSet(List<OnlineName> liste)
        {
            var invoiceSet = new FixupCollection<OnlineName>();
            invoiceSet.Load(liste, false, true, liste.Count);
            invoiceSet.CollectionChanged += FixupOnlineNameSet;
            _onlineNameSet = invoiceSet;
        }

        /// <summary>
        /// Configures PreloadDataAndNavProps with the detail key selector, equality and
        /// greater-than comparisons between the master id and the detail's BankverbindungID, and
        /// callbacks that set each detail's back reference and each master's child list. Every
        /// detail key counts as non-null. The count returned by PreloadNavigationProperties is
        /// passed through.
        /// </summary>
        public static int PreloadOnlineNameSet(IUnitOfWork unitOfWork)
        {
            var preloader = new PreloadDataAndNavProps<Bankverbindung, OnlineName, int?>
            {
                UnitOfWork = unitOfWork, NameMaster = nameof(Bankverbindung), NameDetail = nameof(OnlineName),
                NameOfSet = nameof(OnlineNameSet),
                DetailMasterKey = detail => detail.BankverbindungID,
                EqualFunc = (master, detail) => master.GetId() == detail.BankverbindungID,
                GreaterFunc = (master, detail) => master.GetId() > detail.BankverbindungID,
                DetailMasterKeyNotNull = detail => true,
                SetNavPropFunc = (master, detail) => { detail.PreloadBankverbindung = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadOnlineNameSet(details)
            };
            return preloader.PreloadNavigationProperties();
        }

        /// <summary>
        /// OnlineNameSet is the only child set of this type, so this runs just that preload and
        /// discards its count.
        /// </summary>
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            PreloadOnlineNameSet(unitOfWork);
        }

        #endregion NavigationProperties
        
        #region Fixup

        /// <summary>
        /// Keeps both ends of the address link in step: this entity leaves the old address's set
        /// and joins the new one, and the new address's key is copied into AdresseID. For example,
        /// moving from address 3 to address 7 removes this entity from 3's set, adds it to 7's set
        /// and sets AdresseID to 7. Inside the AdresseID setter the reference then already matches,
        /// so it is kept.
        /// </summary>
        protected void FixupAdresse(Adresse previousValue)
        {
            // The old set is touched only if it has already been loaded, so detaching does not
            // force a repository query just to remove one item.
            if (previousValue != null && previousValue.BankverbindungSetNotNull)
            {
                previousValue.BankverbindungSet.Remove(this);
            }

            if (Adresse != null)
            {
                Adresse.BankverbindungSet.Add(this);
                if (AdresseID != Adresse.AdresseID)
                {
                    AdresseID = Adresse.AdresseID;
                }
            }
            else if (!_settingFK)
            {
                // A cleared reference nulls the key only when the change did not come from the
                // AdresseID setter, which is about to store its own value.
                AdresseID = null;
            }
        }

        /// <summary>
        /// New children get this entity as their back reference. A removed child is cleared only if
        /// it still points here, so a child that has already been moved to another connection keeps
        /// its new owner.
        /// </summary>
        private void FixupOnlineNameSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (OnlineName item in e.NewItems)
                {
                    item.Bankverbindung = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (OnlineName item in e.OldItems)
                {
                    if (ReferenceEquals(item.Bankverbindung, this))
                    {
                        item.Bankverbindung = null;
                    }
                }
            }
        }
        #endregion Fixup

        /// <summary>
        /// This does nothing when there is no unit of work or it returns no repository.
        /// </summary>
        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                var repository = GetRepository<Bankverbindung>();
                if (repository != null)
                {
                    repository.Add(this);
                }
            }
        }
        
        /// <summary>
        /// The parent is cleared through the setter, so FixupAdresse removes this entity from the
        /// address's set and nulls AdresseID. Children are detached only if their collection was
        /// already loaded.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            Adresse = null;
            if (OnlineNameSetNotNull)
            {
                // The loop runs over a snapshot copy, so the removals do not change the sequence
                // being enumerated. Each removal runs FixupOnlineNameSet, which clears the child's
                // back reference.
                foreach (var item in OnlineNameSet.ToList())
                {
                    OnlineNameSet.Remove(item);
                }
            }
        }

        #region ILinkedEntities
        /// <summary>
        /// The parent entry is added only when AdresseID has a value, and building it reads
        /// Adresse, which may load it. Asking for neither parents nor children returns an empty
        /// list.
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();

            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                if (AdresseID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Adresse, IsSet = false, Name = nameof(Adresse), Id = AdresseID, IdName = CFieldAdresseID });
                }
            }

            if (type == LinkedEntityType.Children || type == LinkedEntityType.All)
            {
                // With skipNullSets true, a child collection that was never loaded is left out.
                // With false, it is loaded here through the OnlineNameSet getter.
                if ((_onlineNameSet != null) || !skipNullSets)
                {
                    foreach (var item in OnlineNameSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = nameof(OnlineNameSet) });
                    }
                }
            }
            return result;
        }
        #endregion ILinkedEntities

        /// <summary>
        /// The child collection is loaded if needed, and every child is removed and then deleted
        /// through its repository. This needs a non-null UnitOfWork.
        /// </summary>
        protected override void DoBeforeDelete()
        {
            base.DoBeforeDelete();
            var repoOnlineName = UnitOfWork.GetRepository<OnlineName>();
            // Each Remove shrinks the collection, so repeatedly taking index 0 until Count reaches
            // zero visits every child exactly once.
            while (OnlineNameSet.Count > 0)
            {
                var item = OnlineNameSet[0];
                OnlineNameSet.Remove(item);
                repoOnlineName.Delete(item);
            }
        }

        #region Helper
        /// <summary>
        /// Aus der Anzeigeperformance im Datenblatt...
        /// </summary>
        public override string ToString()
        {
            // Returns the cached Information text, which is rebuilt only after a property change
            // has cleared it.
            return Information;
        }
        /// <summary>
        /// Every property change clears the information cache. Specific property names additionally
        /// start the address update, the IBAN/BIC derivation or the bank lookup below.
        /// </summary>
        protected override void DoOnPropertyChanged(string propertyName)
        {
            base.DoOnPropertyChanged(propertyName);
            _information = null;
            if (propertyName == CFieldAlsEmpfaengerVerwenden)
            {
                // Checking AdresseID first avoids reading the Adresse reference, and possibly
                // loading it, when there is no key.
                if (AdresseID.HasValue && Adresse != null)
                {
                    Adresse.UpdateAlsEmpfaengerVerwenden(false);  
                }
            }
            // A change to Kontonummer or BLZ resets the BlzAsInt cache. IBAN and BIC are derived
            // only when both fields are filled and the IBAN is empty or was itself derived
            // earlier, so an IBAN entered by hand is kept. For example, setting BLZ with
            // Kontonummer "12345" and an empty IBAN starts a lookup.
            if (propertyName == CFieldKontonummer || propertyName == CFieldBLZ)
            {
                _blzAsInt = -1;
                if (!String.IsNullOrEmpty(Kontonummer)
                    && !String.IsNullOrEmpty(BLZ)
                    && (String.IsNullOrEmpty(IBAN) || (IbanBicBerechnet == true)))
                {
                    // Without an adapter, nothing is derived and the current IBAN and BIC remain.
                    var adapter = Rendazo.MeinGeld.LetsTrade.Contracts.LetsTradeApp.Instance.GetAdapter();
                    if (adapter != null)
                    {
                        // The three notifications are raised in the finally block after the lock
                        // is released. Listeners therefore hear about IBAN, BIC and
                        // IbanBicBerechnet even when the lookup throws or fails.
                        PropertyChangedLocked = true;
                        try
                        {
                            // IBAN and BIC are cleared before the lookup. A failed or skipped
                            // lookup leaves them empty while IbanBicBerechnet is true, so the next
                            // change to Kontonummer or BLZ tries again.
                            IBAN = string.Empty;
                            BIC = string.Empty;
                            IbanBicBerechnet = true;
                            try
                            {
                                // An account number of "n/a" skips the lookup, leaving IBAN and
                                // BIC empty.
                                if (Kontonummer != "n/a")
                                {
                                    var ibanBicResponse = adapter.RetrieveIbanAndBic(BLZ, Kontonummer);
                                    if (ibanBicResponse.Success)
                                    {
                                        IBAN = ibanBicResponse.IBAN;
                                        BIC = ibanBicResponse.BIC;
                                    }
                                    ((IDisposable)ibanBicResponse).Dispose();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Lookup errors are logged and not rethrown, so assigning
                                // Kontonummer or BLZ does not fail because of the adapter.
                                DefaultLogging.Log(ex);
                            }
                        }
                        finally
                        {
                            PropertyChangedLocked = false;
                            OnPropertyChanged(CFieldBIC, nameof(DoOnPropertyChanged));
                            OnPropertyChanged(CFieldIBAN, nameof(DoOnPropertyChanged));
                            OnPropertyChanged(CFieldIbanBicBerechnet, nameof(DoOnPropertyChanged));
                        }
                    }
                }
            }
            // A newly set IBAN without a BIC looks up its bank. Assigning Bank writes BLZ and BIC
            // through their setters, which runs this method again for those names.
            if (propertyName == CFieldIBAN)
            {
                if (!string.IsNullOrEmpty(IBAN) && string.IsNullOrEmpty(BIC))
                {
                    try
                    {
                        // Hack: diese Aktion triggert auch eine onPropertyChanged, hier kommen wir also wieder rein, _bank ist aber noch 
                        // nicht gesetzt, aus diesem Grund auch die Prüfung auf die Invalid-Exception in Bank.Getter
                        var bank = BankenSet.GetBankFromIban(IBAN);
                        if (bank != null)
                        {
                            Bank = bank;
                        }
                    }
                    catch (Exception ex)
                    {
                        DefaultLogging.Log(ex);
                    }
                }
            }
        }

        /// <summary>
        /// The text is built on the first read after a change. For example, id 5, BLZ "100",
        /// Kontonummer "42", no IBAN or BIC and a null AdresseID give " BVID 5 BLZ: 100 Konto: 42
        /// AdrID: ", because a null int? turns into an empty string.
        /// </summary>
        public string Information
        {
            get
            {
                if (string.IsNullOrEmpty(_information))
                {
                    string result = " BVID " + BankverbindungID.ToString();
                    if (!string.IsNullOrEmpty(BLZ) || !string.IsNullOrEmpty(Kontonummer))
                    {
                        result += " BLZ: ";
                        result += BLZ;
                        result += " Konto: ";
                        result += Kontonummer;
                    }
                    if (!string.IsNullOrEmpty(BIC) || !string.IsNullOrEmpty(IBAN))
                    {
                        result += " BIC: ";
                        result += BIC;
                        result += " IBAN: ";
                        result += IBAN;
                    }
                    // Reading BankverbindungID above may allocate an id for a new entity, so even
                    // building display text can fix the id.
                    result += " AdrID: " + AdresseID.ToString();
                    _information = result;
                }
                return _information;
            }
        }

        /// <summary>
        /// UnitOfWork.Save is called after every assignment, even when the value did not change and
        /// the setter recorded no edit. A null UnitOfWork throws after the value is already set.
        /// </summary>
        public bool? AbbuchungserlaubnisMitSave
        {
            get { return Abbuchungserlaubnis; }
            set
            {
                Abbuchungserlaubnis = value;
                UnitOfWork.Save();
            }
        }

        /// <summary>
        /// This works like AbbuchungserlaubnisMitSave, for AlsEmpfaengerVerwenden. The change also
        /// triggers the address update in DoOnPropertyChanged before the save.
        /// </summary>
        public bool? AlsEmpfaengerVerwendenMitSave
        {
            get { return AlsEmpfaengerVerwenden; }
            set
            {
                AlsEmpfaengerVerwenden = value;
                UnitOfWork.Save();
            }
        }

        /// <summary>
        /// The Name and Bankname setters only store their value here, and neither getter reads it,
        /// so assigning them does not change the entity.
        /// </summary>
        protected Object Dummy { get; private set; }

        /// <summary>
        /// Returns "n/a" without an address. Otherwise it returns the address's SpeichernUnter,
        /// reading Adresse, which may load it.
        /// </summary>
        public string Name
        {
            get { return Adresse == null ? "n/a" : Adresse.SpeichernUnter; }
            set { Dummy = value; }
        }
        /// <summary>
        /// An InvalidOperationException thrown while reading Bank gives the same fallback text as a
        /// missing bank.
        /// </summary>
        public string Bankname
        {
            get
            {
                try
                {
                    return Bank == null ? "nicht hinterlegt" : Bank.Bankname;
                }
                catch (InvalidOperationException)
                {
                    return "nicht hinterlegt";
                }
            }
            set { Dummy = value; }
        }
        /// <summary>
        /// An explicitly assigned or preloaded bank always wins. Otherwise a non-empty BLZ alone
        /// decides the lookup, and the BIC is tried only when BLZ is empty, using a case-sensitive
        /// match. Lookup results are not cached, so each read searches again.
        /// </summary>
        public BankAusHB3 Bank
        {
            get
            {
                if (_bank != null)
                {
                    return _bank;
                }
                // Whatever GetBank returns for the BLZ is passed through, even if no bank matches.
                // In that case BIC is not tried.
                if (!string.IsNullOrEmpty(BLZ))
                {
                    return BankenSet.GetBank(BLZ);
                }
                if (!string.IsNullOrEmpty(BIC))
                {
                    return BankenSet.Banken.FirstOrDefault<BankAusHB3>(b => b.BIC == BIC);
                }
                // This placeholder is created anew on each read and is never stored.
                return new BankAusHB3 { Bankname = "nicht hinterlegt" };
            }
            // Assigning null is ignored, so Bank cannot be cleared through this setter.
            set
            {
                if (value != null)
                {
                    // _bank is stored before BLZ and BIC are written, so reads of Bank during the
                    // notifications those setters raise already return the new bank.
                    _bank = value;
                    BLZ = value.BLZString;
                    BIC = value.BIC;
                    OnPropertyChanged(null, nameof(Bank));
                    OnPropertyChanged(nameof(Bankname), nameof(Bank));
                }
            }
        }
        private BankAusHB3 _bank = null;

        /// <summary>
        /// Loads the children if needed and joins their names with "; ". The separator is added
        /// only when the text so far is non-empty; for example, names "A", "" and "B" give "A; ;
        /// B", while "" and "B" give "B".
        /// </summary>
        public string BezeichnungenAsString
        {
            get
            {
                string result = string.Empty;
                foreach (var bezi in OnlineNameSet)
                {
                    if (!string.IsNullOrEmpty(result))
                    {
                        result += "; ";
                    }
                    result += bezi.Name;
                }
                return result;
            }
        }
        /// <summary>
        /// Empty for a German IBAN, otherwise the stored BIC. DoppelteBankverbindungen groups by
        /// it, so German entries with the same IBAN match whatever BIC they store.
        /// </summary>
        public string DeBic => GetDeBic(BIC, IBAN);

        public bool IsIbanValid()
        {
            return IsIbanValid(IBAN);
        }
        public bool IsBicValid()
        {
            return IsBicValid(BIC, IBAN);
        }
        public bool IsBlzUndKontonummerValid()
        {
            return IsBlzUndKontonummerValid(BLZ, Kontonummer);
        }
        public bool IsBicUndIbanValid()
        {
            return IsBicUndIbanValid(BIC, IBAN);
        }
        /// <summary>
        /// Values made only of whitespace count as empty, as do null and "".
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrWhiteSpace(IBAN) &&
                string.IsNullOrWhiteSpace(BIC) &&
                string.IsNullOrWhiteSpace(BLZ) &&
                string.IsNullOrWhiteSpace(Kontonummer);
        }
        /// <summary>
        /// Blank input always matches an empty entity. Otherwise the comparison uses IBAN and BIC
        /// when this entity's IBAN is valid, and Kontonummer and BLZ when it is not. The
        /// account-or-IBAN argument is passed first to IsEqualBankverbindung.
        /// </summary>
        public bool Passt(string blzOrBic, string kontonummerOrIban, bool? isSepa)
        {
            if (string.IsNullOrWhiteSpace(blzOrBic) && string.IsNullOrWhiteSpace(kontonummerOrIban) && IsEmpty())
            {
                return true;
            }
            BankverbindungUtils utils = new BankverbindungUtils();
            // This selects the IBAN/BIC pair for the comparison only when the stored IBAN passes
            // SepaUtils validation.
            if (IsIbanValid())
            {
                return utils.IsEqualBankverbindung(kontonummerOrIban, blzOrBic, IBAN, BIC);
            }
            return utils.IsEqualBankverbindung(kontonummerOrIban, blzOrBic, Kontonummer, BLZ);
        }
        public static bool IsIbanValid(string iban)
        {
            return SepaUtils.IsIbanValid(iban);
        }
        /// <summary>
        /// An empty BIC is accepted when paired with a valid IBAN starting with "DE" in any case.
        /// For example, "" with a valid "de…" IBAN gives true, while "" with a valid "AT…" IBAN
        /// falls through to IsBicValid("").
        /// </summary>
        public static bool IsBicValid(string bic, string iban)
        {
            // Es ist gültig, wenn die Iban Deutsch ist und kein BIC enthalten ist, IBAN gibt dabei den BIC eindeutig vor
            if (
                String.IsNullOrEmpty(bic) &&
                !String.IsNullOrEmpty(iban) &&
                Bankverbindung.IsIbanValid(iban) &&
                iban.StartsWith("DE", StringComparison.OrdinalIgnoreCase)
                )
            {
                return true;
            }
            return Bankverbindung.IsBicValid(bic);
        }
        public static bool IsBicValid(string bic)
        {
            return SepaUtils.IsBicValid(bic);
        }
        /// <summary>
        /// Only presence and length are checked, not digits. For example, an 8-character BLZ with a
        /// 10-character account gives true, a 12-character BLZ gives false, and a null or empty
        /// value in either gives false.
        /// </summary>
        public static bool IsBlzUndKontonummerValid(string blz, string kontonummer)
        {
            if (
                String.IsNullOrEmpty(blz) ||
                String.IsNullOrEmpty(kontonummer)
                )
            {
                return false;
            }
            if (blz.Length <= 11 && kontonummer.Length <= 34)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// An empty IBAN always fails. Otherwise the BIC is checked in the context of the IBAN, and
        /// only if that passes is the IBAN itself validated.
        /// </summary>
        public static bool IsBicUndIbanValid(string bic, string iban)
        {
            if (String.IsNullOrEmpty(iban))
            {
                return false;
            }
            bool result = Bankverbindung.IsBicValid(bic, iban);
            if (result)
            {
                result = Bankverbindung.IsIbanValid(iban);
            }
            return result;
        }

        /// <summary>
        /// -1 means not yet computed. DoOnPropertyChanged resets it whenever Kontonummer or BLZ
        /// changes.
        /// </summary>
        private Int32 _blzAsInt = -1;
        /// <summary>
        /// Gives 0 for an empty BLZ, a non-numeric one or one too large for an int. For example,
        /// "10020030" gives 10020030, while "1002 0030" and "99999999999" both give 0, and
        /// PreloadBank skips every entity whose value is 0.
        /// </summary>
        private Int32 BlzAsInt
        {
            get
            {
                if (_blzAsInt != -1)
                {
                    return _blzAsInt;
                }

                _blzAsInt = 0;
                int loopVar;
                if (!string.IsNullOrEmpty(BLZ) && int.TryParse(BLZ, out loopVar))
                {
                    _blzAsInt = loopVar;
                }
                return _blzAsInt;
            }
        }


        /// <summary>
        /// Loads every stored connection and assigns each one a bank entry from BankenSet.Banken in
        /// two passes: first by BIC, then by numeric BLZ for those still without a bank. Each pass
        /// sorts both lists and walks them together, moving forward through the banks only. _bank
        /// is set directly, with no edit or notification, and any exception is logged.
        /// </summary>
        public static void PreloadBank(IUnitOfWork unitOfWork)
        {
            if (unitOfWork == null)
            {
                throw new ArgumentNullException(nameof(unitOfWork));
            }
            var bvListe = unitOfWork.GetRepository<Bankverbindung>().GetAll().ToList();
            try
            {
                // Despite its name, this list is sorted by BIC for the first pass.
                var blzsOrderedByBlz = BankenSet.Banken
                    .OrderBy(bank => bank.BIC)
                    .ToList();
                // Only entities with no bank yet, a non-empty BIC and a BIC that was not derived
                // take part in the BIC pass.
                var bankverbindungListTempBIC = bvListe
                    .Where(bv => bv._bank == null && !string.IsNullOrEmpty(bv.BIC) && bv.IbanBicBerechnet != true)
                    .OrderBy(bv => bv.BIC)
                    .ToList();
                int tempI = 0;
                int tempJ = 0;
                int blzI = bankverbindungListTempBIC.Count;
                int blzJ = blzsOrderedByBlz.Count;
                BankAusHB3 b = blzsOrderedByBlz[tempJ];
                // An empty BankenSet.Banken makes the indexing just above throw, which the catch
                // logs, so no bank is assigned at all. The loop ends when either list runs out.
                for (; tempI < blzI && tempJ < blzJ; tempI++)
                {
                    var bv1 = bankverbindungListTempBIC[tempI];
                    // The bank pointer moves forward past every bank whose BIC sorts below the
                    // current entity's. For example, entity BICs [A, C] against banks [A, B, C]
                    // match A at once, then skip B and match C, so each list is walked only once.
                    while (b != null && string.Compare(bv1.BIC, b.BIC, StringComparison.CurrentCultureIgnoreCase) > 0)
                    {
                        tempJ++;
                        b = tempJ < blzJ ? blzsOrderedByBlz[tempJ] : null;
                    }
                    // The skip loop compares without regard to case, but the final match uses
                    // exact ==. A BIC that differs only in case therefore stays unassigned.
                    if (b != null && bv1.BIC == b.BIC)
                    {
                        bv1._bank = b;
                    }
                }
                // This query runs after the BIC pass, so entities matched there are already
                // excluded. Derived entries are not filtered out here, so they can still match by
                // BLZ.
                var bankverbindungListTempBLZ = bvListe
                    .Where(bv => bv._bank == null && bv.BlzAsInt != 0)
                    .OrderBy(bv => bv.BlzAsInt)
                    .ToList();
                // This walk matches on numeric BlzAsInt values, so leading zeros and differences
                // in text form do not prevent a match.
                var blzsOrderedBybvBLZ = BankenSet.Banken
                    .OrderBy(bank => bank.BLZ)
                    .ToList();
                tempI = 0;
                tempJ = 0;
                blzI = bankverbindungListTempBLZ.Count;
                blzJ = blzsOrderedBybvBLZ.Count;
                b = blzsOrderedBybvBLZ[tempJ];
                for (; tempI < blzI && tempJ < blzJ; tempI++)
                {
                    var bv1 = bankverbindungListTempBLZ[tempI];
                    while (b != null && bv1.BlzAsInt > b.BlzAsInt)
                    {
                        tempJ++;
                        b = tempJ < blzJ ? blzsOrderedBybvBLZ[tempJ] : null;
                    }
                    if (b != null && bv1.BlzAsInt == b.BlzAsInt)
                    {
                        bv1._bank = b;
                    }
                }
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }
        }

        /// <summary>
        /// Ermittelt doppelte Bankverbindungen nach BLZ+Konto und IBAN+BIC
        /// </summary>
        public static IList<Bankverbindung> DoppelteBankverbindungen(IList<Bankverbindung> bvs)
        {

            // nach BLZ und Konto gruppieren.
            var duplicateBlzUndKonto = bvs
                .Where(bv => !String.IsNullOrEmpty(bv.BLZ) || !String.IsNullOrEmpty(bv.Kontonummer))
                .GroupBy(bv => new { bv.BLZ, bv.Kontonummer })
                .Where(g => g.Count() > 1)
                .ToList();

            // Only entries with an IBAN take part here. The anonymous key compares by value, so
            // two German entries with the same IBAN but different BICs count as duplicates, since
            // DeBic is empty for both.
            var duplicateBicUndIban = bvs
                .Where(bv => !String.IsNullOrEmpty(bv.IBAN))
                .GroupBy(bv => new { bv.DeBic, bv.IBAN })
                .Where(g => g.Count() > 1)
                .ToList();

            List<Bankverbindung> result = new List<Bankverbindung>();
            // Groups from the BLZ and account query come first in the result. In that query, two
            // entries with the same BLZ and both accounts null also count as duplicates.
            foreach (var blzUndKonto in duplicateBlzUndKonto)
            {
                result.AddRange(blzUndKonto);
            }
            foreach (var bicUndIban in duplicateBicUndIban)
            {
                result.AddRange(bicUndIban);
            }

            // An entry in both a BLZ/account group and an IBAN group appears twice in result, and
            // Distinct leaves one copy.
            return result.Distinct().ToList();
        }

        /// <summary>
        /// No IBAN returns the BIC unchanged, including null. An IBAN starting with "DE" in any
        /// case gives an empty string, and any other IBAN returns the BIC. For example, ("X",
        /// "de44…") gives "", while ("X", "AT61…") gives "X".
        /// </summary>
        public static string GetDeBic(string bic, string iban)
        {
            if (String.IsNullOrEmpty(iban))
            {
                return bic;
            }
            if (iban.StartsWith("DE", StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }
            return bic;
        }
        #endregion

    }
}
#pragma warning restore
