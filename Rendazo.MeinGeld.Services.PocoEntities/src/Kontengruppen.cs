using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Entity for an account group. A group either lists account ids directly in KontoID or lists
    /// account type ids in Kontotyp; the sum and AlleKontoIds combine both.
    /// </summary>
    public class Kontengruppen : KontengruppenBase, IKontengruppenPlain
    {
        private IActiveEntities<Konto>  _KontoActiveEntites;



        /// <summary>
        ///     Markiert, dass die Entity bearbeitet wurde
        /// </summary>
        public bool IsModified { get; set; }

        /// <summary>
        /// Recreated whenever the unit of work has changed, so the cached set never reads from a
        /// unit of work this entity no longer belongs to. Throws if UnitOfWork is null.
        /// </summary>
        public IActiveEntities<Konto>  KontoActiveEntites
        {
            get
            {
                if (_KontoActiveEntites == null || _KontoActiveEntites.UnitOfWork != UnitOfWork)
                {
                    _KontoActiveEntites = UnitOfWork.CreateActiveEntities<Konto>();
                }
                return _KontoActiveEntites;
            }
        }

        /// <summary>
        /// Parses the comma-separated KontoID text. Entries that are not integers are skipped
        /// without error, so "3,x,7" yields [3, 7]; null or empty text yields an empty list.
        /// </summary>
        public List<int> KontoIds
        {
            get
            {
                var ids = new List<int>();
                if (!string.IsNullOrEmpty(KontoID))
                {
                    foreach (string ktID in KontoID.Split(','))
                    {
                        int kktid;
                        if (int.TryParse(ktID, out kktid))
                            ids.Add(kktid);
                    }
                }
                return ids;
            }
        }

        //Nicht kachelgebundene Gruppen enthalten Kontotyp-Ids
        //Alle Konten zu den Typen hinzufügen!
        public List<int> AlleKontoIds
        {
            get
            {
                // ToList copies the list, so the AddRange below never changes a list that KontoIds
                // hands out.
                var ids = KontoIds.ToList();
                if (UnitOfWork != null)
                {
                    // Copied into a local so the query captures a plain list instead of reparsing
                    // Kontotyp for every account.
                    var kontoTypen = KontotypIds;
                    var ids2 = (UnitOfWork.GetRepository<Konto>().Where(k => kontoTypen.Contains(k.KontotypID)).Select(k => k.KontoID));
                    ids.AddRange(ids2);
                }
                // Distinct removes accounts that are listed directly and also reached through
                // their type. Example: KontoID "5", Kontotyp "(2)", account 5 has type 2 → [5].
                return ids.Distinct().ToList();
            }
        }

        /// <summary>
        /// Parses the Kontotyp text, which may be wrapped in parentheses: "(1,4)" yields [1, 4].
        /// Only one leading and one trailing parenthesis are removed per character; entries that
        /// are not integers are skipped.
        /// </summary>
        public List<int> KontotypIds
        {
            get
            {
                var ids = new List<int>();
                if (!string.IsNullOrEmpty(Kontotyp))
                {
                    foreach (string ktID in Kontotyp.TrimStart('(').TrimEnd(')').Split(','))
                    {
                        int kktid;
                        if (int.TryParse(ktID, out kktid))
                            ids.Add(kktid);
                    }
                }
                return ids;
            }
        }

        /// <summary>
        /// Accessor für die bitweisen KontoauswahlModule.
        /// </summary>
        public Rendazo.MeinGeld.Services.Base.Enums.KontoAuswahlModule ModuleEnum
        {
            get
            {
                // A null Module maps to Nichts, so callers always get a defined flag value.
                if (Module.HasValue)
                    return (Rendazo.MeinGeld.Services.Base.Enums.KontoAuswahlModule)Module;
                return Rendazo.MeinGeld.Services.Base.Enums.KontoAuswahlModule.Nichts;
            }

            set
            {
                Module = (int)value;
            }
        }

        private decimal _summe;

        /// <summary>
        ///      Summe der berücksichtigten Konten. Für die Anzeige der Summe der Vermögenswerte auf der Startseite
        /// </summary>
        public decimal Summe { get {
                // Recomputed on every read, because balances and exchange rates can change between
                // reads; the field only keeps the last result.
                _summe = CalcSum();
                return _summe;
                
            }
        }

        public bool IsSystemGroup {
            get { 
                // The ids 1 and 2 are fixed as system groups.
                return KontengruppenID == 1 || KontengruppenID == 2;
            }
        }

        /// <summary>
        /// Adds the balances of all active accounts of the listed types and of the directly listed
        /// accounts, each converted to the home currency at today's rate. An account that appears
        /// in both ways is counted twice, unlike in AlleKontoIds.
        /// </summary>
        private decimal CalcSum()
        {

            var summe = new decimal(0);
            foreach (var id in KontotypIds)
            {
                // KontoAktiv != false also counts accounts whose flag is null as active.
                foreach (var k in KontoActiveEntites.Where(k => k.KontoAktiv != false && k.KontotypID == id))
                {
                    // A null program balance counts as 0.
                    var k2 = Rendazo.MeinGeld.Services.PocoEntities.SubscriberArgs.WaehrungsCalculatorPublishArgs.ConvertFremdwaehrungToHauswaehrung((decimal)(k.Programmkontostand ?? 0M), DateTime.Today, k.Waehrung, true);
                    summe += k2;
                }
            }

            foreach (var id in KontoIds)
            {
                // Ids with no matching active account add nothing.
                var k = KontoActiveEntites.FirstOrDefault(k2 => k2.KontoID == id && k2.KontoAktiv != false);
                if (k != null)
                {
                    var k2 = Rendazo.MeinGeld.Services.PocoEntities.SubscriberArgs.WaehrungsCalculatorPublishArgs.ConvertFremdwaehrungToHauswaehrung((decimal)(k.Programmkontostand ?? 0M), DateTime.Today, k.Waehrung, true);
                    summe += k2;
                }
            }
            return (summe);
        }
        public override bool HasId()
        {
            // An entity that has been saved counts as having an id even when the id is 0; a new
            // entity only has one once a positive id is assigned.
            return !IsNew || _kontengruppenID > 0;
        }
        
        /// <summary>
        /// Abruf Entity-ID
        /// </summary>
        /// <returns>Id</returns>
        public override int GetId()
        {
            return KontengruppenID;
        }

        /// <summary>
        /// Kontengruppen
        /// </summary>
		
        public virtual int KontengruppenID
        {
            get
            {
                // A new entity gets its next id on first read, so reading the id can change the
                // field.
                if (_kontengruppenID <= 0 && IsNew)
                    _kontengruppenID = GetNextId(_kontengruppenID);

                return _kontengruppenID;
            }
            set
            {
                if (_kontengruppenID != value)
                {
                    // BeginEdit runs before the field changes, so change tracking can record the
                    // old value.
                    BeginEdit(CFieldKontengruppenID);
                    _kontengruppenID = value;
                    OnPropertyChanged(null, CFieldKontengruppenID);
                }                
            }
        }
        public const string CFieldKontengruppenID = "KontengruppenID";
        private int _kontengruppenID;


        /// <summary>
        /// Bezeichnung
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
                    // CheckStringLength can change value by reference, so the length check happens
                    // before the value is stored.
                    CheckStringLength(BezeichnungMaxLength, ref value, CFieldBezeichnung);
                    _bezeichnung = value;
                    OnPropertyChanged(null, CFieldBezeichnung);
                }                
            }
        }
        public const string CFieldBezeichnung = "Bezeichnung";
        private string _bezeichnung;

        public const int CBezeichnungMaxLength = 200;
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
            string newValue = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, Kontengruppen.CBezeichnungMaxLength, out cut);

            if (cut && exceptOnCut)
            {
                // PropertyName is given the current Bezeichnung, not the rejected value.
                throw new StringPropertyToLongException() { PropertyName = Bezeichnung, MaxLength = CBezeichnungMaxLength };
            }

            this.Bezeichnung = newValue;
            return cut;
        }
        /// <summary>
        /// Kontotypen
        /// </summary>
		
        public virtual string Kontotyp
        {
            get
            {
                return _kontotyp;
            }
            set
            {
                if (_kontotyp != value)
                {
                    BeginEdit(CFieldKontotyp);
                    _kontotyp = value;
                    OnPropertyChanged(null, CFieldKontotyp);
                }                
            }
        }
        public const string CFieldKontotyp = "Kontotyp";
        private string _kontotyp;


        public bool SetKontotypSafe(string newContent)
        {
            return SetKontotypSafe(newContent, false);
        }

        /// <summary>
        /// Setzt den Providerwert Kontotyp auf einen neuen Wert und liefert true, wenn der neue
        /// Wert an die Länge der entsprechenden Datenbank-Spalte hat angepasst werden müssen. Andernfalls
        /// (und auch bei NULL) ist das Ergebnis false.
        /// Wenn ein Datensatz gelesen incl. Providerfeldern die Laenge von Kontotyp nicht einhaelt
        /// bevor abgefragt werden kann, ob cut true ist, kann diese Funktion fuer die schreibbaren Strings benutzt
        /// werden um Exceptions wegen zu langer Strings zu vermeiden.
        /// Es sollte versucht werden die Datensaetze von der Datenbank zu korrigieren, da die String-Erweiterung,
        /// wenn sie verwendet wird, einen merkbaren Effekt auf das System hat.
        /// </summary>
        public bool SetKontotypSafe(string newContent, bool exceptOnCut)
        {
            // Kontotyp has no length limit, so this sets the value unchanged and always reports no
            // cut.
            Kontotyp = newContent;
            return false;
        }


        /// <summary>
        /// Kontonummern (ID in der Datenbank)
        /// </summary>
		
        public virtual string KontoID
        {
            get
            {
                return _kontoID;
            }
            set
            {
                if (_kontoID != value)
                {
                    BeginEdit(CFieldKontoID);
                    _kontoID = value;
                    OnPropertyChanged(null, CFieldKontoID);
                }                
            }
        }
        public const string CFieldKontoID = "KontoID";
        private string _kontoID;


        public bool SetKontoIDSafe(string newContent)
        {
            return SetKontoIDSafe(newContent, false);
        }

        /// <summary>
        /// Setzt den Providerwert KontoID auf einen neuen Wert und liefert true, wenn der neue
        /// Wert an die Länge der entsprechenden Datenbank-Spalte hat angepasst werden müssen. Andernfalls
        /// (und auch bei NULL) ist das Ergebnis false.
        /// Wenn ein Datensatz gelesen incl. Providerfeldern die Laenge von KontoID nicht einhaelt
        /// bevor abgefragt werden kann, ob cut true ist, kann diese Funktion fuer die schreibbaren Strings benutzt
        /// werden um Exceptions wegen zu langer Strings zu vermeiden.
        /// Es sollte versucht werden die Datensaetze von der Datenbank zu korrigieren, da die String-Erweiterung,
        /// wenn sie verwendet wird, einen merkbaren Effekt auf das System hat.
        /// </summary>
        public bool SetKontoIDSafe(string newContent, bool exceptOnCut)
        {
            KontoID = newContent;
            return false;
        }

        /// <summary>
        /// Module
        /// </summary>
		
        public virtual int? Module
        {
            get
            {
                return _module;
            }
            set
            {
                if (_module != value)
                {
                    BeginEdit(CFieldModule);
                    _module = value;
                    OnPropertyChanged(null, CFieldModule);
                }                
            }
        }
        public const string CFieldModule = "Module";
        private int? _module;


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
                // Compares the array contents, so a new array holding the same bytes does not
                // count as a change.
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


        /// <summary>
        /// Settings
        /// </summary>
		
        public virtual string Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                if (_settings != value)
                {
                    BeginEdit(CFieldSettings);
                    _settings = value;
                    OnPropertyChanged(null, CFieldSettings);
                }                
            }
        }
        public const string CFieldSettings = "Settings";
        private string _settings;


        public bool SetSettingsSafe(string newContent)
        {
            return SetSettingsSafe(newContent, false);
        }

        /// <summary>
        /// Setzt den Providerwert Settings auf einen neuen Wert und liefert true, wenn der neue
        /// Wert an die Länge der entsprechenden Datenbank-Spalte hat angepasst werden müssen. Andernfalls
        /// (und auch bei NULL) ist das Ergebnis false.
        /// Wenn ein Datensatz gelesen incl. Providerfeldern die Laenge von Settings nicht einhaelt
        /// bevor abgefragt werden kann, ob cut true ist, kann diese Funktion fuer die schreibbaren Strings benutzt
        /// werden um Exceptions wegen zu langer Strings zu vermeiden.
        /// Es sollte versucht werden die Datensaetze von der Datenbank zu korrigieren, da die String-Erweiterung,
        /// wenn sie verwendet wird, einen merkbaren Effekt auf das System hat.
        /// </summary>
        public bool SetSettingsSafe(string newContent, bool exceptOnCut)
        {
            Settings = newContent;
            return false;
        }

        protected override PocoBase CreatePoco()
        {
            return new Kontengruppen();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
        }

        protected override UInt64 GetRowVersion()
        {
            // The row version is stored as a byte array in the timestamp column and converted to
            // and from UInt64 for concurrency checks.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(UInt64 rowVersion)
        {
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
            // The cast comes before the type check, but the exception below stops a null dest from
            // ever being used.
            var dest = destination as Kontengruppen;
            if (!(destination is Kontengruppen))
            {
                throw new InvalidCastException();
            }

            // Copies the fields directly, so setters, change tracking and notifications are
            // skipped. The timestamp array is shared, not cloned.
            dest._kontengruppenID = _kontengruppenID;
            dest._bezeichnung = _bezeichnung;
            dest._kontotyp = _kontotyp;
            dest._kontoID = _kontoID;
            dest._module = _module;
            dest._sSMA_TimeStamp = _sSMA_TimeStamp;
            dest._settings = _settings;

        }


        public static int IdxKontengruppenID { get; private set; }
        public static int IdxBezeichnung { get; private set; }
        public static int IdxKontotyp { get; private set; }
        public static int IdxKontoID { get; private set; }
        public static int IdxModule { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static int IdxSettings { get; private set; }
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Column ordinals are static and set only once for each class; the cleanup entry below
            // resets them so they can be read again.
            if (CFieldIdxDict is object)
                return;
            if (reader is null) throw new ArgumentNullException(nameof(reader));
            CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));
            CFieldIdxDict = new Dictionary<string, int>();
            // GetOrdinal throws if the reader has no column with this name, so every field column
            // must be in the result set.
            IdxKontengruppenID = reader.GetOrdinal(CFieldKontengruppenID);
            CFieldIdxDict.Add(CFieldKontengruppenID, IdxKontengruppenID);
            IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
            CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
            IdxKontotyp = reader.GetOrdinal(CFieldKontotyp);
            CFieldIdxDict.Add(CFieldKontotyp, IdxKontotyp);
            IdxKontoID = reader.GetOrdinal(CFieldKontoID);
            CFieldIdxDict.Add(CFieldKontoID, IdxKontoID);
            IdxModule = reader.GetOrdinal(CFieldModule);
            CFieldIdxDict.Add(CFieldModule, IdxModule);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
            IdxSettings = reader.GetOrdinal(CFieldSettings);
            CFieldIdxDict.Add(CFieldSettings, IdxSettings);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict is null)
            {
                // The ordinals are taken from the first reader and reused for every later row.
                InitFieldIdxDict(reader);
            }

            var mgReader = new PocoDataReader(reader);
            // Writes the fields directly, so a load does not count as an edit.
            mgReader.SetValue(ref _kontengruppenID, IdxKontengruppenID);
            mgReader.SetValue(ref _bezeichnung, IdxBezeichnung);
            mgReader.SetValue(ref _kontotyp, IdxKontotyp);
            mgReader.SetValue(ref _kontoID, IdxKontoID);
            mgReader.SetValue(ref _module, IdxModule);
            mgReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
            mgReader.SetValue(ref _settings, IdxSettings);
        }



        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                var rep = GetRepository<Kontengruppen>();
                if (rep != null)
                    rep.Add(this);
            }
        }

        public override void UpdateNavPropsOnDelete()
        {
        	base.UpdateNavPropsOnDelete();
        }
    }
}
