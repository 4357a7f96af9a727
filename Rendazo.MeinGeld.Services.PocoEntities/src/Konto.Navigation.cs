namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.MeinGeld.Services.Base.Enums;

    /// <summary>
    /// Navigationseigenschaften des Kontos und die Member, die die übrigen Teile der Klasse lesen, aber
    /// nicht enthalten.
    /// </summary>
    public partial class Konto
    {
        #region Navigation Properties

        private bool _settingFK;
        private Erinnerung _erinnerung;
        private bool lockErinnerung;

        /// <summary>
        /// Resolved lazily from ErinnerungID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Erinnerung Erinnerung
        {
            get
            {
                if (!lockErinnerung && UnitOfWork != null)
                {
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
                var oldValue = Erinnerung;
                if (oldValue != value)
                {
                    lockErinnerung = true;
                    try
                    {
                        BeginEdit<Konto>(string.Empty);
                        _erinnerung = value;
                        FixupErinnerung(oldValue);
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
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Erinnerung PreloadErinnerung
        {
            get { return _erinnerung; }
            set { _erinnerung = value; }
        }
        private FPlanMaster _fPlanMaster;
        private bool lockFPlanMaster;

        /// <summary>
        /// Resolved lazily from FPlanMasterID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual FPlanMaster FPlanMaster
        {
            get
            {
                if (!lockFPlanMaster && UnitOfWork != null)
                {
                    if (!FPlanMasterID.HasValue)
                    {
                        _fPlanMaster = null;
                    }
                    else if (_fPlanMaster == null || _fPlanMaster.GetId() != FPlanMasterID.Value)
                    {
                        _fPlanMaster = GetRepository<FPlanMaster>().GetById(FPlanMasterID.Value);
                    }
                }
                return _fPlanMaster;
            }
            set
            {
                var oldValue = FPlanMaster;
                if (oldValue != value)
                {
                    lockFPlanMaster = true;
                    try
                    {
                        BeginEdit<Konto>(string.Empty);
                        _fPlanMaster = value;
                        FixupFPlanMaster(oldValue);
                        OnPropertyChanged(null, "FPlanMaster");
                    }
                    finally
                    {
                        lockFPlanMaster = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public FPlanMaster PreloadFPlanMaster
        {
            get { return _fPlanMaster; }
            set { _fPlanMaster = value; }
        }
        private Kategorie _tilgungsKategorie;
        private bool lockTilgungsKategorie;

        /// <summary>
        /// Resolved lazily from TilgungskategorieID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kategorie TilgungsKategorie
        {
            get
            {
                if (!lockTilgungsKategorie && UnitOfWork != null)
                {
                    if (!TilgungskategorieID.HasValue)
                    {
                        _tilgungsKategorie = null;
                    }
                    else if (_tilgungsKategorie == null || _tilgungsKategorie.GetId() != TilgungskategorieID.Value)
                    {
                        _tilgungsKategorie = GetRepository<Kategorie>().GetById(TilgungskategorieID.Value);
                    }
                }
                return _tilgungsKategorie;
            }
            set
            {
                var oldValue = TilgungsKategorie;
                if (oldValue != value)
                {
                    lockTilgungsKategorie = true;
                    try
                    {
                        BeginEdit<Konto>(string.Empty);
                        _tilgungsKategorie = value;
                        FixupTilgungsKategorie(oldValue);
                        OnPropertyChanged(null, "TilgungsKategorie");
                    }
                    finally
                    {
                        lockTilgungsKategorie = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Kategorie PreloadTilgungsKategorie
        {
            get { return _tilgungsKategorie; }
            set { _tilgungsKategorie = value; }
        }
        private Kategorie _zinsKategorie;
        private bool lockZinsKategorie;

        /// <summary>
        /// Resolved lazily from ZinskategorieID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kategorie ZinsKategorie
        {
            get
            {
                if (!lockZinsKategorie && UnitOfWork != null)
                {
                    if (!ZinskategorieID.HasValue)
                    {
                        _zinsKategorie = null;
                    }
                    else if (_zinsKategorie == null || _zinsKategorie.GetId() != ZinskategorieID.Value)
                    {
                        _zinsKategorie = GetRepository<Kategorie>().GetById(ZinskategorieID.Value);
                    }
                }
                return _zinsKategorie;
            }
            set
            {
                var oldValue = ZinsKategorie;
                if (oldValue != value)
                {
                    lockZinsKategorie = true;
                    try
                    {
                        BeginEdit<Konto>(string.Empty);
                        _zinsKategorie = value;
                        FixupZinsKategorie(oldValue);
                        OnPropertyChanged(null, "ZinsKategorie");
                    }
                    finally
                    {
                        lockZinsKategorie = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Kategorie PreloadZinsKategorie
        {
            get { return _zinsKategorie; }
            set { _zinsKategorie = value; }
        }
        private Kennzeichnung _kennzeichnung;
        private bool lockKennzeichnung;

        /// <summary>
        /// Resolved lazily from KennzeichnungID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kennzeichnung Kennzeichnung
        {
            get
            {
                if (!lockKennzeichnung && UnitOfWork != null)
                {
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
                var oldValue = Kennzeichnung;
                if (oldValue != value)
                {
                    lockKennzeichnung = true;
                    try
                    {
                        BeginEdit<Konto>(string.Empty);
                        _kennzeichnung = value;
                        FixupKennzeichnung(oldValue);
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
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Kennzeichnung PreloadKennzeichnung
        {
            get { return _kennzeichnung; }
            set { _kennzeichnung = value; }
        }
        private Konto _gegenKonto;
        private bool lockGegenKonto;

        /// <summary>
        /// Resolved lazily from GegenkontoID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Konto GegenKonto
        {
            get
            {
                if (!lockGegenKonto && UnitOfWork != null)
                {
                    if (!GegenkontoID.HasValue)
                    {
                        _gegenKonto = null;
                    }
                    else if (_gegenKonto == null || _gegenKonto.GetId() != GegenkontoID.Value)
                    {
                        _gegenKonto = GetRepository<Konto>().GetById(GegenkontoID.Value);
                    }
                }
                return _gegenKonto;
            }
            set
            {
                var oldValue = GegenKonto;
                if (oldValue != value)
                {
                    lockGegenKonto = true;
                    try
                    {
                        BeginEdit<Konto>(string.Empty);
                        _gegenKonto = value;
                        FixupGegenKonto(oldValue);
                        OnPropertyChanged(null, "GegenKonto");
                    }
                    finally
                    {
                        lockGegenKonto = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Konto PreloadGegenKonto
        {
            get { return _gegenKonto; }
            set { _gegenKonto = value; }
        }
        private Kontotyp _kontotyp;
        private bool lockKontotyp;

        /// <summary>
        /// Resolved lazily from KontotypID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kontotyp Kontotyp
        {
            get
            {
                if (!lockKontotyp && UnitOfWork != null)
                {
                    if (_kontotyp == null || _kontotyp.GetId() != KontotypID)
                    {
                        _kontotyp = GetRepository<Kontotyp>().GetById(KontotypID);
                    }
                }
                return _kontotyp;
            }
            set
            {
                var oldValue = Kontotyp;
                if (oldValue != value)
                {
                    lockKontotyp = true;
                    try
                    {
                        BeginEdit<Konto>(string.Empty);
                        _kontotyp = value;
                        FixupKontotyp(oldValue);
                        OnPropertyChanged(null, "Kontotyp");
                    }
                    finally
                    {
                        lockKontotyp = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Kontotyp PreloadKontotyp
        {
            get { return _kontotyp; }
            set { _kontotyp = value; }
        }
        private Waehrung _waehrung;
        private bool lockWaehrung;

        /// <summary>
        /// Resolved lazily from WaehrungID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Waehrung Waehrung
        {
            get
            {
                if (!lockWaehrung && UnitOfWork != null)
                {
                    if (!WaehrungID.HasValue)
                    {
                        _waehrung = null;
                    }
                    else if (_waehrung == null || _waehrung.GetId() != WaehrungID.Value)
                    {
                        _waehrung = GetRepository<Waehrung>().GetById(WaehrungID.Value);
                    }
                }
                return _waehrung;
            }
            set
            {
                var oldValue = Waehrung;
                if (oldValue != value)
                {
                    lockWaehrung = true;
                    try
                    {
                        BeginEdit<Konto>(string.Empty);
                        _waehrung = value;
                        FixupWaehrung(oldValue);
                        OnPropertyChanged(null, "Waehrung");
                    }
                    finally
                    {
                        lockWaehrung = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Waehrung PreloadWaehrung
        {
            get { return _waehrung; }
            set { _waehrung = value; }
        }

        /// <summary>
        /// Loads all Konto and Buchung rows once and links both sides of 'BuchungKontoIDSet' without further queries.
        /// </summary>
        public static int PreloadBuchungKontoIDSet(IUnitOfWork unitOfWork)
        {
            return new PreloadDataAndNavProps<Konto, Buchung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Konto",
                NameDetail = "Buchung",
                NameOfSet = "BuchungKontoIDSet",
                DetailMasterKey = detail => detail.KontoID,
                EqualFunc = (master, detail) => master.GetId() == detail.KontoID,
                GreaterFunc = (master, detail) => master.GetId() > detail.KontoID,
                DetailMasterKeyNotNull = detail => detail.KontoID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadKonto = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadBuchungKontoIDSet(details),
            }.PreloadNavigationProperties();
        }
        private FixupCollection<DepotOrder> _depotOrderSet;

        public bool DepotOrderSetNotNull
        {
            get { return _depotOrderSet != null; }
        }

        public virtual FixupCollection<DepotOrder> DepotOrderSet
        {
            // Built lazily: rows pointing to this entity, or for a new entity the unsaved rows that already
            // point to this instance.
            get
            {
                if (_depotOrderSet == null)
                {
                    var list = new FixupCollection<DepotOrder>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DepotOrder>();
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.KontoID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Konto == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupDepotOrderSet;
                    _depotOrderSet = list;
                }
                return _depotOrderSet;
            }
        }

        public void PreloadDepotOrderSet(List<DepotOrder> liste)
        {
            var list = new FixupCollection<DepotOrder>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupDepotOrderSet;
            _depotOrderSet = list;
        }

        /// <summary>
        /// Loads all Konto and DepotOrder rows once and links both sides of 'DepotOrderSet' without further queries.
        /// </summary>
        public static int PreloadDepotOrderSet(IUnitOfWork unitOfWork)
        {
            return new PreloadDataAndNavProps<Konto, DepotOrder, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Konto",
                NameDetail = "DepotOrder",
                NameOfSet = "DepotOrderSet",
                DetailMasterKey = detail => detail.KontoID,
                EqualFunc = (master, detail) => master.GetId() == detail.KontoID,
                GreaterFunc = (master, detail) => master.GetId() > detail.KontoID,
                DetailMasterKeyNotNull = detail => detail.KontoID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadKonto = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadDepotOrderSet(details),
            }.PreloadNavigationProperties();
        }
        private FixupCollection<DokumentZuordnung> _dokumentZuordnungSet;

        public bool DokumentZuordnungSetNotNull
        {
            get { return _dokumentZuordnungSet != null; }
        }

        public virtual FixupCollection<DokumentZuordnung> DokumentZuordnungSet
        {
            // Built lazily: rows pointing to this entity, or for a new entity the unsaved rows that already
            // point to this instance.
            get
            {
                if (_dokumentZuordnungSet == null)
                {
                    var list = new FixupCollection<DokumentZuordnung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DokumentZuordnung>();
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.KontoID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Konto == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupDokumentZuordnungSet;
                    _dokumentZuordnungSet = list;
                }
                return _dokumentZuordnungSet;
            }
        }

        public void PreloadDokumentZuordnungSet(List<DokumentZuordnung> liste)
        {
            var list = new FixupCollection<DokumentZuordnung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupDokumentZuordnungSet;
            _dokumentZuordnungSet = list;
        }

        /// <summary>
        /// Loads all Konto and DokumentZuordnung rows once and links both sides of 'DokumentZuordnungSet' without further queries.
        /// </summary>
        public static int PreloadDokumentZuordnungSet(IUnitOfWork unitOfWork)
        {
            return new PreloadDataAndNavProps<Konto, DokumentZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Konto",
                NameDetail = "DokumentZuordnung",
                NameOfSet = "DokumentZuordnungSet",
                DetailMasterKey = detail => detail.KontoID,
                EqualFunc = (master, detail) => master.GetId() == detail.KontoID,
                GreaterFunc = (master, detail) => master.GetId() > detail.KontoID,
                DetailMasterKeyNotNull = detail => detail.KontoID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadKonto = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadDokumentZuordnungSet(details),
            }.PreloadNavigationProperties();
        }
        private FixupCollection<VertragZuordnung> _vertragZuordnungSet;

        public bool VertragZuordnungSetNotNull
        {
            get { return _vertragZuordnungSet != null; }
        }

        public virtual FixupCollection<VertragZuordnung> VertragZuordnungSet
        {
            // Built lazily: rows pointing to this entity, or for a new entity the unsaved rows that already
            // point to this instance.
            get
            {
                if (_vertragZuordnungSet == null)
                {
                    var list = new FixupCollection<VertragZuordnung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<VertragZuordnung>();
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.KontoID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Konto == this).ToList();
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
            var list = new FixupCollection<VertragZuordnung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupVertragZuordnungSet;
            _vertragZuordnungSet = list;
        }

        /// <summary>
        /// Loads all Konto and VertragZuordnung rows once and links both sides of 'VertragZuordnungSet' without further queries.
        /// </summary>
        public static int PreloadVertragZuordnungSet(IUnitOfWork unitOfWork)
        {
            return new PreloadDataAndNavProps<Konto, VertragZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Konto",
                NameDetail = "VertragZuordnung",
                NameOfSet = "VertragZuordnungSet",
                DetailMasterKey = detail => detail.KontoID,
                EqualFunc = (master, detail) => master.GetId() == detail.KontoID,
                GreaterFunc = (master, detail) => master.GetId() > detail.KontoID,
                DetailMasterKeyNotNull = detail => detail.KontoID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadKonto = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadVertragZuordnungSet(details),
            }.PreloadNavigationProperties();
        }
        private FixupCollection<Konto> _gegenKontoSet;

        public bool GegenKontoSetNotNull
        {
            get { return _gegenKontoSet != null; }
        }

        public virtual FixupCollection<Konto> GegenKontoSet
        {
            // Built lazily: rows pointing to this entity, or for a new entity the unsaved rows that already
            // point to this instance.
            get
            {
                if (_gegenKontoSet == null)
                {
                    var list = new FixupCollection<Konto>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Konto>();
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.GegenkontoID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.GegenKonto == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupGegenKontoSet;
                    _gegenKontoSet = list;
                }
                return _gegenKontoSet;
            }
        }

        public void PreloadGegenKontoSet(List<Konto> liste)
        {
            var list = new FixupCollection<Konto>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupGegenKontoSet;
            _gegenKontoSet = list;
        }

        /// <summary>
        /// Loads all Konto and Konto rows once and links both sides of 'GegenKontoSet' without further queries.
        /// </summary>
        public static int PreloadGegenKontoSet(IUnitOfWork unitOfWork)
        {
            return new PreloadDataAndNavProps<Konto, Konto, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Konto",
                NameDetail = "Konto",
                NameOfSet = "GegenKontoSet",
                DetailMasterKey = detail => detail.GegenkontoID,
                EqualFunc = (master, detail) => master.GetId() == detail.GegenkontoID,
                GreaterFunc = (master, detail) => master.GetId() > detail.GegenkontoID,
                DetailMasterKeyNotNull = detail => detail.GegenkontoID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadGegenKonto = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadGegenKontoSet(details),
            }.PreloadNavigationProperties();
        }


        #endregion Navigation Properties

        #region IPrognoseKonto

        /// <summary>
        /// Der Kontostand, wie ihn das Programm führt: bei einem Depot der zuletzt abgefragte Depotwert, sonst
        /// der Anfangsbestand (Kontostand) plus die gebuchten Beträge; vorgemerkte Buchungen zählen nur, wenn
        /// <see cref="AddNonBookedToProgrammSaldo"/> gesetzt ist.
        /// </summary>
        public decimal? Programmkontostand
        {
            get
            {
                if (IsDepot)
                {
                    return Bankkontostand;
                }
                return (Kontostand ?? 0) + HauptBuchungen()
                    .Where(b => IstGebucht(b) || (AddNonBookedToProgrammSaldo == true && b.Buchungstyp == (int)BuchungsTyp.Vorgemerkt))
                    .Sum(b => b.Betrag);
            }
        }

        /// <summary>
        /// true, wenn ein online geführtes Konto einen Bankkontostand hat, der vom Programmkontostand abweicht.
        /// </summary>
        public bool KontostandAbweichung
        {
            get
            {
                return IsOnlineKonto && Bankkontostand.HasValue && Programmkontostand.HasValue
                    && Math.Round(Bankkontostand.Value, 2) != Math.Round(Programmkontostand.Value, 2);
            }
        }

        /// <summary>
        /// Der Kontostand zu einem Datum: Anfangsbestand plus die Beträge der Buchungen mit Valuta bis
        /// einschließlich <paramref name="datum"/>. Gebuchte Buchungen zählen immer, die übrigen je nach
        /// Schalter.
        /// </summary>
        public decimal GetKontostandZuDatum(DateTime datum, bool erwartet, bool anstehend, bool vorgemerkt)
        {
            return (Kontostand ?? 0) + HauptBuchungen()
                .Where(b => b.Valuta.Date <= datum.Date)
                .Where(b => IstGebucht(b)
                    || (vorgemerkt && b.Buchungstyp == (int)BuchungsTyp.Vorgemerkt)
                    || (erwartet && b.Buchungstyp == (int)BuchungsTyp.Erwartet)
                    || (anstehend && (b.Buchungstyp == (int)BuchungsTyp.Geplant || b.Buchungstyp == (int)BuchungsTyp.Prognose)))
                .Sum(b => b.Betrag);
        }

        /// <summary>
        /// true, wenn es Buchungen mit Valuta nach <paramref name="datum"/> gibt; vorgemerkte (kursive)
        /// Buchungen zählen nur mit <paramref name="kursive"/>.
        /// </summary>
        public bool ExistierenBuchungenInZukunft(DateTime datum, bool kursive)
        {
            return HauptBuchungen().Any(b => b.Valuta.Date > datum.Date
                && (IstGebucht(b) || (kursive && b.Buchungstyp == (int)BuchungsTyp.Vorgemerkt)));
        }

        /// <summary>
        /// Die Buchungen des Kontos ohne die Teile von Splittbuchungen (deren Betrag steckt in der Hauptbuchung).
        /// </summary>
        private IEnumerable<Buchung> HauptBuchungen()
        {
            return BuchungKontoIDSet.Where(b => b.SplittID == null);
        }

        /// <summary>
        /// Gebucht ist eine Buchung, die weder vorgemerkt noch nur geplant, erwartet oder prognostiziert ist.
        /// </summary>
        private static bool IstGebucht(Buchung buchung)
        {
            var typ = (BuchungsTyp)buchung.Buchungstyp;
            return typ != BuchungsTyp.Vorgemerkt && typ != BuchungsTyp.Geplant && typ != BuchungsTyp.Erwartet && typ != BuchungsTyp.Prognose;
        }

        #endregion IPrognoseKonto
    }
}
