using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using Rendazo.Banking.Adapter;
using Rendazo.Banking.Adapter.Interfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Contracts;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
   /// <summary>
   /// Entity for one bank contact: tracked scalar fields, a lazily built set of linked Konto
   /// entities, and the banking adapter that serves this contact.
   /// </summary>
   public class Kontakt : KontaktBase, IBankContact, IKontaktPlain
   {
      private IBankingAdapterBase _bankingAdapter = null;
      private int _kontaktID;
      private string _blob;
      private string _ltID;
      private byte[] _sSMA_TimeStamp;

      public const string CFieldKontaktID = "KontaktID";
      public const string CFieldBlob = "Blob";
      public const string CFieldLtID = "LtID";
      public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

      private FixupCollection<Konto> _kontoes;

      /// <summary>
      /// Resolved once per instance on first access and cached; a null result is not cached, so the
      /// lookup repeats until it returns an adapter.
      /// </summary>
      public IBankingAdapterBase BankingAdapter
      {
         get
         {
            if (_bankingAdapter == null)
            {
               _bankingAdapter = GlobalBankingAdapter.Instance.GetAdapter(this);
            }
            return _bankingAdapter;
         }
      }

      /// <summary>
      /// Contact Id
      /// </summary>
      public string ContactId
      {
         get { return LtID; }
         set { LtID = value; }
      }
      /// <summary>
      /// Contact als BLOB
      /// </summary>
      public string ContactBLOB
      {
         get { return Blob; }
         set { Blob = value; }
      }
      /// <summary>
      /// Rückgabe eines spezifischen benutzerdefinierten Wertes, der bei Blob-Anfragen an den Butler
      /// durchgereicht wird. Hier kann Nutzercode Werte hinterlegen, um nach der Butler-Abarbeitung
      /// Ergebnisse zu ermitteln.
      /// </summary>
      public Object DialogParameters { get; set; }
      /// <summary>
      /// additional Cache Data
      /// </summary>
      public object AdditionalCacheData { get; set; }

      /// <summary>
      /// Liefert die assoziierte IContact-Instanz aus Lets-Trade zurück
      /// </summary>
      /// <returns>IContact</returns>
      public LT5Banking.Interface.IContact GetLtContactFromBlob()
      {
         var lti = LetsTradeApp.Instance;
         var ba = lti.GetAdapter();
         // Returns null when no adapter is available instead of throwing, so callers must handle a
         // missing contact.
         return (ba != null) ? ba.GetContactByBlob(this.Blob) : null;
      }

      #region Field properties

      public override Boolean HasId()
      {
         // A record loaded from the database always counts as having an id; a new one only after a
         // positive id has been assigned or drawn.
         return !IsNew || (_kontaktID > 0);
      }

      public override Int32 GetId()
      {
         return KontaktID;
      }

      public virtual Int32 KontaktID
      {
         get
         {
            // Reading the id of a new record with no id yet draws the next id and stores it, so
            // even a getter can change this field.
            if ((_kontaktID <= 0) && IsNew)
            {
               _kontaktID = GetNextId(_kontaktID);
            }
            return _kontaktID;
         }
         set
         {
            // Setters raise edit and change notifications only on a real change, so assigning the
            // same value leaves the record clean.
            if (_kontaktID != value)
            {
               BeginEdit<Kontakt>(CFieldKontaktID);
               _kontaktID = value;
               OnPropertyChanged(null, CFieldKontaktID);
            }
         }
      }

      public virtual String Blob
      {
         get
         {
            return _blob;
         }
         set
         {
            if (_blob != value)
            {
               BeginEdit<Kontakt>(CFieldBlob);
               _blob = value;
               OnPropertyChanged(null, CFieldBlob);
            }
         }
      }
      /// <summary>
      /// ACHTUNG! Einfügen von Umbrüchen des zu speichernden Inhalts
      /// </summary>
      /// <param name="newContent">neuer Inhalt</param>
      /// <returns>true, wenn die Daten umgebrochen wurden</returns>
      public Boolean SetBlobSafe(String newContent)
      {
         return SetBlobSafe(newContent, false);
      }

      /// <summary>
      /// Einfügen von Umbrüchen des zu speichernden Inhalts
      /// </summary>
      /// <param name="newContent">neuer Inhalt</param>
      /// <param name="exceptOnCut">Exception wird geworfen, wenn der neue Inhalt umgebrochen wurde</param>
      /// <returns>true, wenn die Daten umgebrochen wurden</returns>
      public Boolean SetBlobSafe(String newContent, Boolean exceptOnCut)
      {
         Blob = newContent;
         return false;
      }

      public virtual String LtID
      {
         get
         {
            return _ltID;
         }
         set
         {
            if (_ltID != value)
            {
               BeginEdit<Kontakt>(CFieldLtID);
               _ltID = value;
               OnPropertyChanged(null, CFieldLtID);
            }
         }
      }
      /// <summary>
      /// ACHTUNG! Einfügen von Umbrüchen des zu speichernden Inhalts
      /// </summary>
      /// <param name="newContent">neuer Inhalt</param>
      /// <returns>true, wenn die Daten umgebrochen wurden</returns>
      public Boolean SetLtIDSafe(String newContent)
      {
         return SetLtIDSafe(newContent, false);
      }

      /// <summary>
      /// Einfügen von Umbrüchen des zu speichernden Inhalts
      /// </summary>
      /// <param name="newContent">neuer Inhalt</param>
      /// <param name="exceptOnCut">Exception wird geworfen, wenn der neue Inhalt umgebrochen wurde</param>
      /// <returns>true, wenn die Daten umgebrochen wurden</returns>
      public Boolean SetLtIDSafe(String newContent, Boolean exceptOnCut)
      {
         LtID = newContent;
         return false;
      }

      public virtual Byte[] SSMA_TimeStamp
      {
         get
         {
            return _sSMA_TimeStamp;
         }
         set
         {
            // Byte arrays are compared by content, so a new array holding the same bytes does not
            // count as an edit.
            if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
            {
               BeginEdit<Kontakt>(CFieldSSMA_TimeStamp);
               _sSMA_TimeStamp = value;
               OnPropertyChanged(null, CFieldSSMA_TimeStamp);
            }
         }
      }

      protected override PocoBase CreatePoco()
      {
         return new Kontakt();
      }

      public override void RestorePocoState()
      {
         base.RestorePocoState();

         // DependendPropertyNames auswertern
         _kontoes = null;  // "Kontoes"
      }

      // UInt64 interne Darstellung des TimeStamps byte[]
      protected override UInt64 GetRowVersion()
      {
         return ConvertByteArrayToUInt64(SSMA_TimeStamp);
      }

      // UInt64 interne Darstellung des TimeStamps byte[] setzt den UInt64 Userdarstellung
      protected override void SetRowVersion(UInt64 rowVersion)
      {
         SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
      }

      #endregion

      #region DependendSets

      public override void ResetDependendSets()
      {
         base.ResetDependendSets();
      }

      /// <summary>
      /// Copies backing fields directly, bypassing edit tracking and change notification; the
      /// linked set is not copied and the timestamp array is shared, not cloned.
      /// </summary>
      public override void CopyTo(IPocoBase destination)
      {
         Kontakt dest = destination as Kontakt;
         // A null destination also fails this test, so null raises InvalidCastException rather
         // than NullReferenceException.
         if (destination is Kontakt == false)
         {
            throw new InvalidCastException();
         }
         dest._kontaktID = _kontaktID;
         dest._blob = _blob;
         dest._ltID = _ltID;
         dest._sSMA_TimeStamp = _sSMA_TimeStamp;
      }

      #endregion

      #region

      public static Int32 IdxKontaktID { get; private set; }
      public static Int32 IdxBlob { get; private set; }
      public static Int32 IdxLtID { get; private set; }
      public static Int32 IdxSSMA_TimeStamp { get; private set; }
      public static Dictionary<String, Int32> CFieldIdxDict { get; private set; }

      protected override Dictionary<String, Int32> GetFieldIdxDict()
      {
         return CFieldIdxDict;
      }

      /// <summary>
      /// Column ordinals are cached in static members shared by all Kontakt instances, so every
      /// reader used later must return the columns in the same order as the first one.
      /// </summary>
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
         // Registers a reset so the shared ordinal cache can be cleared and rebuilt from the next
         // reader.
         PocoBase.CleanupList.Add(
            () =>
            {
               CFieldIdxDict = null;
            });

         CFieldIdxDict = new Dictionary<String, Int32>();
         IdxKontaktID = reader.GetOrdinal(CFieldKontaktID);
         CFieldIdxDict.Add(CFieldKontaktID, IdxKontaktID);

         IdxBlob = reader.GetOrdinal(CFieldBlob);
         CFieldIdxDict.Add(CFieldBlob, IdxBlob);

         IdxLtID = reader.GetOrdinal(CFieldLtID);
         CFieldIdxDict.Add(CFieldLtID, IdxLtID);

         IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
         CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
      }

      protected override void InternalLoadDataFromReader(DbDataReader reader)
      {
         if (CFieldIdxDict == null)
         {
            InitFieldIdxDict(reader);
         }

         PocoDataReader dataReader = new PocoDataReader(reader);
         // Fields are written directly, so loading from the database raises no edit or change
         // events.
         dataReader.SetValue(ref _kontaktID, IdxKontaktID);
         dataReader.SetValue(ref _blob, IdxBlob);
         dataReader.SetValue(ref _ltID, IdxLtID);
         dataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
      }
      #endregion

      #region Navigation Properties

      /// <summary>
      /// entfernt das Set der Kontoes, die Daten bleiben erhalten.
      /// Beim nächsten Zugriff wird das Set neu aufgebaut:
      /// 1) aus der Datenbank, wenn mind. ein Element im Set ist, das nicht neu ist
      /// 2) aus den neuen Elementen im UnitOfWork
      /// </summary>
      public void ResetKontoes()
      {
         _kontoes = null;
      }

      public Boolean KontoesNotNull
      {
         get { return _kontoes != null; }
      }

      /// <summary>
      /// Navigation-Property Kontoes:
      /// das Set wird aufgebaut, wenn noch nicht im UnitOfWork vorhanden,
      /// indem die Daten aus der Datenbank gelesen werden.
      /// Das Set und die Daten -> siehe ResetKontoes.
      /// </summary>
      public virtual FixupCollection<Konto> Kontoes
      {
         get
         {
            if (_kontoes == null)
            {
               var fixupCollection = new FixupCollection<Konto>();
               // Without a unit of work the set stays empty yet is still cached; ResetKontoes is
               // needed to load it later.
               if (UnitOfWork != null)
               {
                  IEntityRepository<Konto> repository = GetRepository<Konto>();

                  if (HasId())
                  {
                     // erster Ansatz: es sind schon IDs im Masterdatensatz vorhanden
                     // im Master von der DB gelesen
                     var id = GetId();
                     // A record with an id reads its accounts from the repository by ContactID.
                     var dataFromDb = repository.Where(item => item.ContactID == id).ToList();
                     fixupCollection.Load(dataFromDb, true, true, dataFromDb.Count);
                  }
                  else
                  {
                     // zweiter Ansatz: noch keine IDs vorhanden: Master wurde frisch angelegt
                     // Detaildatensätze aus dem UnitOfWork holen
                     var detailFromUow = repository.Where(item => item.ContactID == 0 && item.Contact == this).ToList();
                     fixupCollection.Load(detailFromUow, true, true, detailFromUow.Count);
                  }
               }
               // Keeps each account's Contact reference in step when items are added to or removed
               // from the set.
               fixupCollection.CollectionChanged += FixupKontoes;
               _kontoes = fixupCollection;
            }
            return _kontoes;
         }
      }

      /// <summary>
      /// Storniert das bestehende Set und lädt das neue Set aus der Liste.
      /// </summary>
      /// <param name="liste">Liste der Konto-Entities</param>
      private void PreloadKontoes(List<Konto> liste)
      {
         var fixupCollection = new FixupCollection<Konto>();
         // Preloaded lists are loaded with a different first flag than lazily loaded ones; the
         // handler is attached only after Load.
         fixupCollection.Load(liste, false, true, liste.Count);
         fixupCollection.CollectionChanged += FixupKontoes;
         _kontoes = fixupCollection;
      }

      /// <summary>
      /// Vorbefüllung der navigation Property des Typs "Konto" durch einen einzigen Lese-Job.
      /// </summary>
      /// <param name="unitOfWork">Einzulesendes UnitOfWork<</param>
      /// <returns>Anzahl der zugeordneten Entities</returns>
      public static Int32 PreloadKontoes(IUnitOfWork unitOfWork)
      {
         // Loads all contacts and their accounts in one pass; the equal and greater comparisons on
         // id suggest both sides are walked in id order, and details with a null ContactID are
         // filtered out.
         var preloader = new PreloadDataAndNavProps<Kontakt, Konto, Int32?>();
         preloader.UnitOfWork = unitOfWork;
         preloader.NameMaster = "Kontakt";
         preloader.NameDetail = "Konto";
         preloader.NameOfSet = "Kontoes";
         preloader.DetailMasterKey = detail => detail.ContactID;
         preloader.EqualFunc = (master, detail) => master.GetId() == detail.ContactID;
         preloader.GreaterFunc = (master, detail) => master.GetId() > detail.ContactID;
         preloader.DetailMasterKeyNotNull = detail => detail.ContactID != null;
         preloader.SetNavPropFunc = (master, detail) => detail.PreloadContact = master;
         preloader.SetNavPropSetFunc = (master, details) => master.PreloadKontoes(details);
         return preloader.PreloadNavigationProperties();
      }

      /// <summary>
      /// Vorbefüllung aller navigation Properties, die geladen werden können.
      /// Es wird für jede navigation Property ein Lese-Job genutzt.
      /// </summary>
      /// <param name="unitOfWork">Einzulesendes UnitOfWork</param>
      public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
      {
         PreloadKontoes(unitOfWork);
      }

      private void FixupKontoes(Object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
      {
         if (e.NewItems != null)
         {
            foreach (Konto add in e.NewItems)
            {
               // Every added account is pointed at this contact, taking it away from any previous
               // contact.
               add.Contact = this;
            }
         }
         if (e.OldItems != null)
         {
            foreach (Konto del in e.OldItems)
            {
               // An account is only detached if it still points here, so one already moved to
               // another contact keeps its new owner.
               if (del.Contact == this)
               {
                  del.Contact = null;
               }
            }
         }
      }

      #endregion

      #region Repository Actions

      public override void AddToRepository()
      {
         if (UnitOfWork != null)
         {
            var repos = GetRepository<Kontakt>();
            if (repos != null)
            {
               repos.Add(this);
            }
         }
      }

      /// <summary>
      /// Referenz dieses Datensatzes in verknüpften Datensätzen auf null setzen
      /// </summary>
      public override void UpdateNavPropsOnDelete()
      {
         base.UpdateNavPropsOnDelete();
         // Only a set already built is emptied; building it here would load data just to remove
         // it.
         if (KontoesNotNull)
         {
            // Iterates over a copy because removing items changes the collection; each removal
            // clears the account's Contact through FixupKontoes.
            foreach (Konto child in Kontoes.ToList())
            {
               Kontoes.Remove(child);
            }
         }
      }

      /// <summary>
      /// Gibt für eine bestimmte Klasse des Beziehungstyps die Kindobjekte nach Typ aufgeteilt zurück.
      /// </summary>
      /// <param name="type">der gesuchte Beziehungstyp</param>
      /// <param name="skipNullSets">überspringe NULL-Sets</param>
      /// <returns>Liste der LinkedEntity-Objekte</returns>
      public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, Boolean skipNullSets)
      {
         List<ILinkedEntity> linkList = new List<ILinkedEntity>();
         if (type == LinkedEntityType.Children || type == LinkedEntityType.All)
         {
            // With skipNullSets false the Kontoes getter is called, which can load the set from
            // the repository as a side effect.
            if ((_kontoes != null) || (!skipNullSets))
            {
               foreach (var item in Kontoes)
               {
                  LinkedEntity le = new LinkedEntity()
                  {
                     Entity = item,
                     IsSet = true,
                     Name = "Kontoes",
                  };
                  linkList.Add(le);
               }
            }
         }
         return linkList;
      }

      #endregion
   }
}
