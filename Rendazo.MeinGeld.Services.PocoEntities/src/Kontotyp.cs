/*
 * Kontotyp is a persisted entity with four columns: KontotypID, Bezeichnung,
 * KontotickerAktivierbar and SSMA_TimeStamp. Its setters report each real change through BeginEdit
 * and OnPropertyChanged, while loading from a DbDataReader writes the fields directly. The loaders
 * use column ordinals that are stored statically and shared by all instances. InitFieldIdxDict
 * fills them from the first reader, and InternalLoadDataFromReader calls it before reading any
 * values. The Kontoes navigation set holds Konto entities; it is built lazily from the repository
 * or filled in bulk by PreloadKontoes, and FixupKontoes keeps each Konto's Kontotyp back-reference
 * in line with the set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class Kontotyp : KontotypBase, IKontotypPlain
    {

        /// <summary>
        /// The repository is queried on every access; nothing is cached here, unlike Kontoes.
        /// UnitOfWork must be set, or the call fails with a NullReferenceException.
        /// </summary>
        public IEnumerable<Konto> CorrespondingAccounts
        {
            get { return UnitOfWork.GetRepository<Konto>().Where(k => k.KontotypID == KontotypID); }
        }

        public Rendazo.MeinGeld.LetsTrade.Constanten.AccountType AccountType
        {
            // This is a plain numeric cast with no range check, so a KontotypID with no matching
            // AccountType member gives an unnamed enum value instead of an error.
            get { return (Rendazo.MeinGeld.LetsTrade.Constanten.AccountType)this.KontotypID; }
        }

        public override bool HasId()
        {
            // This reads the field and not the KontotypID property, because the property getter
            // assigns a new id to a new entity. Asking HasId therefore never allocates an id.
            return !IsNew || _kontotypID > 0;
        }
        
        /// <summary>
        /// Abruf Entity-ID
        /// </summary>
        /// <returns>Id</returns>
        public override int GetId()
        {
            return KontotypID;
        }

        /// <summary>
        /// Kontotypen, von Professional mitgeliefert
        /// </summary>
		
        public virtual int KontotypID
        {
            get
            {
                // A new entity with an id of zero or less gets its id from GetNextId the first
                // time it is read. Any read of KontotypID, including through GetId, therefore
                // fixes the id for good.
                if (_kontotypID <= 0 && IsNew)
                    _kontotypID = GetNextId(_kontotypID);

                return _kontotypID;
            }
            set
            {
                // Assigning the value the property already holds is a no-op: it starts no edit and
                // raises no change notification.
                if (_kontotypID != value)
                {
                    BeginEdit(CFieldKontotypID);
                    _kontotypID = value;
                    OnPropertyChanged(null, CFieldKontotypID);
                }                
            }
        }
        public const string CFieldKontotypID = "KontotypID";
        private int _kontotypID;


        /// <summary>
        /// Bezeichnung der Kontotypen, von Professional mitgeliefert
        /// </summary>
		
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
                    // The value is passed by ref, so CheckStringLength can change it before it is
                    // stored; the limit here is 50 characters.
                    CheckStringLength(BezeichnungMaxLength, ref value, CFieldBezeichnung);
                    _bezeichnung = value;
                    OnPropertyChanged(null, CFieldBezeichnung);
                }                
            }
        }
        public const string CFieldBezeichnung = "Bezeichnung";
        private string _bezeichnung;

        public const int CBezeichnungMaxLength = 50;
        public int BezeichnungMaxLength { get { return CBezeichnungMaxLength; } }

        /// <summary>
        /// Setzt den Providerwert Bezeichnung auf einen neuen Wert und liefert true, wenn der neue
        /// Wert an die Länge der entsprechenden Datenbank-Spalte hat angepasst werden müssen. Andernfalls
        /// (und auch bei NULL) ist das Ergebnis false.
        /// Der uebergebene Wert wird auf die maximale Laenge CBezeichnungMaxLength abgeschnitten.
        /// </summary>
        public bool SetBezeichnungSafe(string newContent)
        {
            return SetBezeichnungSafe(newContent, false);
        }

        /// <summary>
        /// Setzt den Providerwert Bezeichnung auf einen neuen Wert und liefert true, wenn der neue
        /// Wert an die Länge der entsprechenden Datenbank-Spalte hat angepasst werden müssen. Andernfalls
        /// (und auch bei NULL) ist das Ergebnis false.
        /// Der uebergebene Wert wird auf die maximale Laenge CBezeichnungMaxLength abgeschnitten.
        /// Wenn der korrigierte Wert nicht dem uebergebenen Wert entspricht wird eine StringPropertyToLongException
        /// geworfen, wenn exceptOnCut true ist.
        /// </summary>
        public bool SetBezeichnungSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // For example, a 60-character input is cut to 50 characters and cut becomes true, so
            // the method returns true. Input of 50 characters or fewer is stored unchanged and the
            // method returns false.
            string newValue = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, Kontotyp.CBezeichnungMaxLength, out cut);

            // The exception is thrown before the assignment, so with exceptOnCut set, Bezeichnung
            // keeps its old value when the input is too long.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException() { PropertyName = Bezeichnung, MaxLength = CBezeichnungMaxLength };
            }

            this.Bezeichnung = newValue;
            return cut;
        }
        /// <summary>
        /// Einige Kontotypen, von Professional mitgeliefert, erlauben die Abfrage von Kontoständen
        /// </summary>
		
        public virtual bool? KontotickerAktivierbar
        {
            get
            {
                return _kontotickerAktivierbar;
            }
            set
            {
                if (_kontotickerAktivierbar != value)
                {
                    BeginEdit(CFieldKontotickerAktivierbar);
                    _kontotickerAktivierbar = value;
                    OnPropertyChanged(null, CFieldKontotickerAktivierbar);
                }                
            }
        }
        public const string CFieldKontotickerAktivierbar = "KontotickerAktivierbar";
        private bool? _kontotickerAktivierbar;


        /// <summary>
        /// SSMA_TimeStamp
        /// </summary>
		
        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // Byte arrays are compared by content, so a new array holding the same bytes does
                // not mark the entity as edited.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }                
            }
        }
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        private byte[] _sSMA_TimeStamp;

        protected override PocoBase CreatePoco()
        {
            return new Kontotyp();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // The cached set is dropped after the base state is restored, so the next read of
            // Kontoes rebuilds it from the repository.
            _kontoes = null;
        }

        protected override UInt64 GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(UInt64 rowVersion)
        {
            // This goes through the SSMA_TimeStamp setter, so a changed row version is tracked
            // like any other edit.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
#pragma warning disable 612,618
            base.ResetDependendSets();
#pragma warning restore 612,618
        }

        public override void CopyTo(IPocoBase destination)
        {
            var dest = destination as Kontotyp;
            // The type check also rejects null. The copy writes the fields directly, so the
            // destination raises no change notifications, shares the same timestamp array
            // reference and receives no Kontoes set.
            if (!(destination is Kontotyp))
            {
                throw new InvalidCastException();
            }

            dest._kontotypID = _kontotypID;
            dest._bezeichnung = _bezeichnung;
            dest._kontotickerAktivierbar = _kontotickerAktivierbar;
            dest._sSMA_TimeStamp = _sSMA_TimeStamp;

        }


        public static int IdxKontotypID { get; private set; }
        public static int IdxBezeichnung { get; private set; }
        public static int IdxKontotickerAktivierbar { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // The dictionary and the Idx properties are static, so the first reader sets the
            // ordinals for every later load. All later readers must return the columns in the same
            // positions. The registered cleanup sets the dictionary back to null so that it is
            // built again.
            if (CFieldIdxDict is object)
                return;
            if (reader is null) throw new ArgumentNullException(nameof(reader));
            CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));
            CFieldIdxDict = new Dictionary<string, int>();
            // GetOrdinal throws if the reader has no column of this name, and in that case the
            // dictionary is left half filled but no longer null.
            IdxKontotypID = reader.GetOrdinal(CFieldKontotypID);
            CFieldIdxDict.Add(CFieldKontotypID, IdxKontotypID);
            IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
            CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
            IdxKontotickerAktivierbar = reader.GetOrdinal(CFieldKontotickerAktivierbar);
            CFieldIdxDict.Add(CFieldKontotickerAktivierbar, IdxKontotickerAktivierbar);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict is null)
            {
                InitFieldIdxDict(reader);
            }

            var mgReader = new PocoDataReader(reader);
            // The values go straight into the backing fields, so a load never counts as an edit.
            mgReader.SetValue(ref _kontotypID, IdxKontotypID);
            mgReader.SetValue(ref _bezeichnung, IdxBezeichnung);
            mgReader.SetValue(ref _kontotickerAktivierbar, IdxKontotickerAktivierbar);
            mgReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }


#region "Navigationseigenschaften"

        private FixupCollection<Konto> _kontoes;

        public void ResetKontoes()
        {
            _kontoes = null;
        }

        public bool KontoesNotNull
        {
            get {return _kontoes != null;}
        }



        public virtual FixupCollection<Konto> Kontoes
        {
            get
            {
                if (this._kontoes == null)
                {
                    var fixupSet = new FixupCollection<Konto>();
                    if (UnitOfWork != null)
                    {
                        IEntityRepository<Konto> rep = GetRepository<Konto>();

                        // An entity with an id finds its accounts by foreign key. A new entity
                        // without an id instead takes accounts whose KontotypID is still 0 and
                        // whose Kontotyp reference is this exact instance.
                        if (HasId())
                        {
                            int id = GetId();
                            var list = rep.Where(item => item.KontotypID == id).ToList();
                            fixupSet.Load(list, true, true, list.Count);
                        }
                        else
                        {
                            var list = rep.Where(item => item.KontotypID == 0 && item.Kontotyp == this).ToList();
                            fixupSet.Load(list, true, true, list.Count);
                        }
                    }
                    // The handler is attached only after Load has been called, so no change event
                    // raised during loading reaches FixupKontoes.
                    fixupSet.CollectionChanged += FixupKontoes;
                    this._kontoes = fixupSet;
                }
                return this._kontoes;
            }
        }

        private void PreloadKontoes(List<Konto> liste)
        {
            var fixupSet = new FixupCollection<Konto>();
            fixupSet.Load(liste, false, true, liste.Count);
            fixupSet.CollectionChanged += FixupKontoes;
            this._kontoes = fixupSet;
        }

        public static int PreloadKontoes(IUnitOfWork unitOfWork)
        {
            // Masters and details are paired by comparing the master id with the detail's
            // KontotypID. Each matched Konto gets PreloadKontotyp, and each master receives its
            // list through the private PreloadKontoes. The set of master keys is treated as never
            // null.
            var preload =  new PreloadDataAndNavProps<Kontotyp, Konto, int?>()
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Kontotyp",
                NameDetail = "Konto",
                NameOfSet = "Kontoes",
                DetailMasterKey = (detail => detail.KontotypID),
                EqualFunc = ((master, detail) => master.GetId() == detail.KontotypID),
                GreaterFunc = ((master, detail) => master.GetId() > detail.KontotypID),
                DetailMasterKeyNotNull = ((detail) => true),
                SetNavPropFunc = ((master, detail) => detail.PreloadKontotyp = master),
                SetNavPropSetFunc = ((master, details) => master.PreloadKontoes(details))
            };
            return preload.PreloadNavigationProperties();
        }

        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            Kontotyp.PreloadKontoes(unitOfWork);
        }

        private void FixupKontoes(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // An added Konto is pointed at this Kontotyp, so the set and the back-reference
                // stay in step.
                foreach (Konto item in e.NewItems)
                {
                    item.Kontotyp = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Konto item in e.OldItems)
                {
                    // A removed Konto is cleared only if it still points here, so an item that
                    // already belongs to another Kontotyp keeps that reference.
                    if (item.Kontotyp == this)
                    {
                        item.Kontotyp = null;
                    }
                }
            }
        }
#endregion // Navigationseigenschaften


        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                var rep = GetRepository<Kontotyp>();
                if (rep != null)
                    rep.Add(this);
            }
        }

        public override void UpdateNavPropsOnDelete()
        {
        	base.UpdateNavPropsOnDelete();
                        // Liste wird geleert
            if (KontoesNotNull)
            {
                foreach (Konto item in Kontoes.ToList())
                {
                    Kontoes.Remove(item);
                }
            }
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, 
                                                                        bool skipNullSets)
        {
            var entities = new List<ILinkedEntity>(); 
            
            
            // Only Children and All include the one-to-many Kontoes set.
            bool reverseOneToMany = (type == LinkedEntityType.Children) || 
                                        (type == LinkedEntityType.All);

            if (reverseOneToMany)
            {
            // If skipNullSets is false, reading Kontoes here loads an unloaded set from the
            // repository; if it is true, an unloaded set is skipped.
            if (_kontoes is object || !skipNullSets)
            {
                foreach (Konto item in this.Kontoes)
                {
                    entities.Add(new LinkedEntity ()
                                /* 1:m  KontoesReverseNavigationProperty "Kontotyp" */
                                {Entity = item, IsSet = true, Name = ("Kontoes"), NavigationProperty = (item.Kontotyp)});
                }
            }
            }
            return entities;
        }
    }
}
