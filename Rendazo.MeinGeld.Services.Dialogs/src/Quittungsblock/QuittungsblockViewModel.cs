/*
 * Backs the receipt dialog: a net, VAT and gross amount that stay in step with each other, a
 * sender, a recipient, and optionally a booking and a stored PDF document. Init loads the
 * remembered receipt number, tax number, account, category, folder and checkbox states from the
 * program and user settings. When the user confirms, Ok_Execute checks the input and creates the
 * booking and applies rules to it. It then exports the report and registers it as a document,
 * saves the unit of work and writes the state back to settings. Changing the net, gross or VAT
 * rate recomputes the other two amounts and raises change notifications for their euro, cent and
 * word views.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts.Export.DataExport.Writer.Filters;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Configurations;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.Dialogs.AdressenUebersichtDialog;
using Rendazo.MeinGeld.Services.Dialogs.KategorieAuswahlFilterDialog;
using Rendazo.MeinGeld.Services.Dialogs.KontoAuswahlDialog;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.Services.PrintEngine.Reports.Dialogs;
using Rendazo.MeinGeld.Services.Schnellerfassung.DataManager;
using Rendazo.MeinGeld.Services.Schnellerfassung.Interfaces;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.Extensions;
using DevExpress.XtraPrinting;
using Microsoft.Practices.Prism.CollectionExtensions;
using Microsoft.Practices.Prism.Commands;
using Environment = System.Environment;

namespace Rendazo.MeinGeld.Services.Dialogs.Quittungsblock
{
    public class QuittungsblockViewModel : DialogBaseViewModel
    {
        protected Adresse _empfaenger;
        protected decimal _gesamtbetrag;
        protected string _gesamtbetragWort;
        protected string _vonString;
        protected decimal _mwstBetrag;
        protected decimal _mwstValue;
        protected decimal _nettobetrag;
        protected Adresse _von;

        /// <summary>
        /// Recipient choices are the addresses that own at least one account; SetInhaberCollection
        /// fills this list.
        /// </summary>
        private IEnumerable<Adresse> _empfaengers;
        private Waehrung _hauswaehrung;
        private DateTime _selectedDate;
        private string _nummer;
        private string _steuernr;
        private bool _isShowBuchungDokumentChecked;
        private bool _isBuchungErzeugenChecked;
        private bool _isDokumentErzeugenChecked;
        private Konto _selectedKonto;
        private Kategorie _selectedKategorie;
        private IEnumerable<Konto> _kontoCollection;
        private Baum _baum;
        private DokumentOrdner _selectedFolder;

        /// <summary>
        /// Suffix number for duplicate document names; CheckIfNameExist raises it, and Ok_Execute
        /// resets it to 1 so the first duplicate of the next receipt gets "(2)".
        /// </summary>
        private int _counter = 1;
        /// <summary>
        /// Starting height; the IsShowBuchungDokumentChecked setter then switches between 570 and
        /// 425.
        /// </summary>
        private decimal _dialogHeight = 700M;
        private string _showBuchungDokumentText = "mehr >>";
        protected IUnitOfWork UnitOfWork { get; set; }

        /// <summary>
        /// The VAT rate is set while the net amount is still 0, so the VAT and gross amounts both
        /// start at 0.
        /// </summary>
        public QuittungsblockViewModel()
        {
            MwstValue = 19;
            SelectedDate = DateTime.Now;

            AdressauswahlVonCommand = new DelegateCommand<object>(ExecuteVonWaehlen);
            AdressauswahlEmpfCommand = new DelegateCommand<object>(ExecuteEmpfWaehlen);
            ShowKontenAuswahlDialogCommand = new DelegateCommand<object>(ShowKontenAuswahlDialog);
            ShowCategorySelectionCommand = new DelegateCommand<object>(ShowCategorySelection);
            ShowBuchungDokumentCommand = new DelegateCommand<object>(ExecuteShowBuchungDokument);
            ShowFolderTreeCommand = new DelegateCommand<object>(ShowFolderTree_Execute);
        }

        /// <summary>
        /// The order matters. UnitOfWork must exist before GetLastSelectedKonto, which calls Save
        /// on it. CacheHauswaehrung must be loaded before the checkbox setters, which read it.
        /// </summary>
        public void Init()
        {
            GetUnitOfWork();
            // Proposes the next receipt number from the last stored one; Ok_Execute writes it
            // back.
            Nummer = LetzteNummerHochzaehlen();
            Steuernr = ProgrammEinstellungen.LetzteSteuerNummer;

            SetIsMG();
            SetInhaberCollection();
            SetKategorien();
            SetKonten();
            GetLastSelectedKonto();
            GetLastSelectedKategory();
            GetLastSelectedOrdner();

            CacheHauswaehrung = GetCacheHauswaehrung();

            // Set before the booking flag, so this setter still sees booking as off and picks the
            // cached house currency.
            IsShowBuchungDokumentChecked = LetzteIsShowBuchungDokumentChecked;
            IsBuchungErzeugenChecked = LetzteIsBuchungChecked;
            IsDokumentErzeugenChecked = LetzteIsDokumentChecked;

            // With booking on and an account chosen, the IsBuchungErzeugenChecked setter has
            // already taken the account's currency; otherwise the cached house currency applies.
            if (!IsBuchungErzeugenChecked)
            {
                Hauswaehrung = CacheHauswaehrung;
            }
        }

        protected virtual void SetIsMG()
        {
            IsMG = true;
        }

        protected virtual void GetUnitOfWork()
        {
            UnitOfWork = DataProviderContainer.DefaultUnitOfWork;
        }

        public Waehrung CacheHauswaehrung { get; set; }

        protected virtual Waehrung GetCacheHauswaehrung()
        {
            return cacheRepository.Hauswaehrung;
        }

        private void ExecuteShowBuchungDokument(object obj)
        {
            IsShowBuchungDokumentChecked = !IsShowBuchungDokumentChecked;
        }

        /// <summary>
        /// Increments a numeric last number, e.g. "41" becomes "42". A value that does not parse as
        /// an int, such as "Q-7" or null, is returned unchanged.
        /// </summary>
        private string LetzteNummerHochzaehlen()
        {
            int an;
            if (int.TryParse(ProgrammEinstellungen.LetzteNummer, out an))
            {
                an++;
                return an.ToString(CultureInfo.CurrentCulture);
            }
            return ProgrammEinstellungen.LetzteNummer;
        }

        /// <summary>
        /// -1 in the settings means no account was remembered. Then the first active account that
        /// is not a depot, points, credit or securities account is chosen, using the same filter as
        /// SetKonten.
        /// </summary>
        protected virtual void GetLastSelectedKonto()
        {
            if (ProgrammEinstellungen.LetzteKontoId == -1)
            {
                IEnumerable<Konto> konten =
                    KontoRepository.Where(
                        k => k.KontoAktiv == true && k.IsDepot == false && k.IsPunktekonto == false && k.IsKreditOrHypothek == false && k.IsWertpapierDepot == false);
                SelectedKonto = konten.FirstOrDefault();
                UnitOfWork.Save();
            }
            else
            {
                // An id that no longer exists gives a null SelectedKonto, which Ok_Execute rejects
                // when booking is on.
                IEnumerable<Konto> k1 = KontoRepository.Where(x => x.KontoID == ProgrammEinstellungen.LetzteKontoId);
                SelectedKonto = k1.FirstOrDefault();
                UnitOfWork.Save();
            }
        }

        protected virtual void GetLastSelectedKategory()
        {
            // -1 means no remembered category, and the selection is left as it is.
            if (ProgrammEinstellungen.LetzteKategoryId == -1)
            {
                return;
            }
            IEnumerable<Kategorie> k1 =
                KategorieRepository.Where(x => x.KategorieID == ProgrammEinstellungen.LetzteKategoryId && x.BaumID == 1);
            SelectedKategorie = k1.FirstOrDefault();
        }

        protected virtual void GetLastSelectedOrdner()
        {
            // -1 is the default returned by LetzteOrdnerId when nothing has been stored; a folder
            // the picker cannot find leaves SelectedFolder unchanged.
            if (LetzteOrdnerId != -1)
            {
                DokumentOrdner folder = DataProviderContainer.Resolve<IDocumentFolderPicker>()?.GetFolderById(LetzteOrdnerId);

                if (folder != null)
                {
                    SelectedFolder = folder;
                }
            }
        }

        protected virtual void SetInhaberCollection()
        {
            IEnumerable<Adresse> adressen = AdresseRepository.GetAll();
            IEnumerable<Konto> konten = KontoRepository.GetAll();

            // The join keeps an address once per matching account, so Distinct is needed to list
            // an owner of several accounts only once.
            IEnumerable<Adresse> allInhabers = adressen.Join(konten, b => b.AdresseID, a => a.AdresseID, (b, a) => b).Distinct();

            Empfaengers = allInhabers;
        }

        /// <summary>
        /// Each repository property reads DataProviderContainer.DefaultUnitOfWork at every access,
        /// independent of the UnitOfWork property.
        /// </summary>
        protected virtual IEntityRepository<Adresse> AdresseRepository
        {
            get
            {
                return DataProviderContainer.DefaultUnitOfWork.GetRepository<Adresse>();
            }
        }

        protected virtual IEntityRepository<Konto> KontoRepository
        {
            get
            {
                return DataProviderContainer.DefaultUnitOfWork.GetRepository<Konto>();
            }
        }

        protected virtual IEntityRepository<Kategorie> KategorieRepository
        {
            get
            {
                return DataProviderContainer.DefaultUnitOfWork.GetRepository<Kategorie>();
            }
        }

        protected virtual IEntityRepository<Dokument> DokumentRepository
        {
            get
            {
                return DataProviderContainer.DefaultUnitOfWork.GetRepository<Dokument>();
            }
        }

        protected virtual IEntityRepository<Buchung> BuchungRepository
        {
            get
            {
                return DataProviderContainer.DefaultUnitOfWork.GetRepository<Buchung>();
            }
        }

        protected virtual IEntityRepository<DokumentArt> DokumentArtRepository
        {
            get
            {
                return DataProviderContainer.DefaultUnitOfWork.GetRepository<DokumentArt>();
            }
        }

        protected virtual IEntityRepository<Baum> BaumRepository
        {
            get
            {
                return DataProviderContainer.DefaultUnitOfWork.GetRepository<Baum>();
            }
        }

        protected virtual IWaehrungsCache cacheRepository
        {
            get
            {
                return DataProviderContainer.Resolve<IWaehrungsCache>();
            }
        }

        public IEnumerable<Adresse> Empfaengers
        {
            get
            {
                return _empfaengers;
            }
            set
            {
                if (!Equals(value, _empfaengers))
                {
                    _empfaengers = value;
                    OnPropertyChanged();
                }
            }
        }

        public Waehrung Hauswaehrung
        {
            get
            {
                return _hauswaehrung;
            }
            set
            {
                // Uses the type's != operator, so a reference or overloaded comparison decides
                // whether a change is raised.
                if (value != _hauswaehrung)
                {
                    _hauswaehrung = value;
                    OnPropertyChanged();
                }
            }
        }

        public DelegateCommand<object> AdressauswahlVonCommand { get; set; }

        public DelegateCommand<object> AdressauswahlEmpfCommand { get; set; }

        public DelegateCommand<object> ShowKontenAuswahlDialogCommand { get; set; }

        public DelegateCommand<object> ShowCategorySelectionCommand { get; set; }

        public DelegateCommand<object> ShowBuchungDokumentCommand { get; set; }

        public DelegateCommand<object> ShowFolderTreeCommand { get; set; }

        public DateTime SelectedDate
        {
            get { return _selectedDate; }
            set
            {
                _selectedDate = value;
                OnPropertyChanged();
            }
        }

        public string Nummer
        {
            get { return _nummer; }
            set
            {
                _nummer = value;
                OnPropertyChanged();
            }
        }

        public string Steuernr
        {
            get { return _steuernr; }
            set
            {
                _steuernr = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// These Letzte* properties store the checkbox states and the folder id in the user-scoped
        /// "Quittungsblock" config section, so they carry over to the next time the dialog opens.
        /// </summary>
        public virtual bool LetzteIsBuchungChecked
        {
            get
            {
                return Config.GetProperty<bool>("Quittungsblock", "LetzteIsBuchungChecked");
            }
            set
            {
                Config.SetProperty(Config.Scope.User, "Quittungsblock", "LetzteIsBuchungChecked", value);
            }
        }

        public virtual int LetzteOrdnerId
        {
            get
            {
                // Returns -1 when no folder id has been stored, which GetLastSelectedOrdner treats
                // as none.
                return Config.GetIntProperty("Quittungsblock", "LetzteOrdnerID", -1);
            }
            set
            {
                Config.SetProperty(Config.Scope.User, "Quittungsblock", "LetzteOrdnerID", value);
            }
        }

        public virtual bool LetzteIsDokumentChecked
        {
            get
            {
                return Config.GetProperty<bool>("Quittungsblock", "LetzteIsDokumentChecked");
            }
            set
            {
                Config.SetProperty(Config.Scope.User, "Quittungsblock", "LetzteIsDokumentChecked", value);
            }
        }

        public virtual bool LetzteIsShowBuchungDokumentChecked
        {
            get
            {
                return Config.GetProperty<bool>("Quittungsblock", "LetzteIsShowBuchungDokumentChecked");
            }
            set
            {
                Config.SetProperty(Config.Scope.User, "Quittungsblock", "LetzteIsShowBuchungDokumentChecked", value);
            }
        }

        public override void Ok_Execute(Window obj)
        {
            // The number and tax number are stored before validation, so they are kept even when
            // the checks below stop the dialog.
            if (!string.IsNullOrWhiteSpace(Nummer))
            {
                ProgrammEinstellungen.LetzteNummer = Nummer;
            }

            if (!string.IsNullOrWhiteSpace(Steuernr))
            {
                ProgrammEinstellungen.LetzteSteuerNummer = Steuernr;
            }

            if (IsBuchungErzeugenChecked == true && SelectedKonto == null)
            {
                HinweisProvider.Show(HinweisKonstanten.HZuerstKontoWaehlen);
                return;
            }

            // An absolute amount below 0.0005 counts as zero, so neither a positive nor a negative
            // near-zero gross amount gets through.
            if (Math.Abs(Gesamtbetrag) < 0.0005M)
            {
                HinweisProvider.Show(HinweisKonstanten.HZuerstBetragWaehlen);
                return;
            }
            
            if (IsBuchungErzeugenChecked == true && SelectedKonto != null)
            {
                ProgrammEinstellungen.LetzteKontoId = SelectedKonto.KontoID;
                // -1 is stored when no category is chosen; GetLastSelectedKategory reads it as
                // none.
                ProgrammEinstellungen.LetzteKategoryId = SelectedKategorie?.KategorieID ?? -1;
            }
            Buchung booking = null;
            if (IsBuchungErzeugenChecked == true)
            {
                // BuchungErzeugen returns null on failure; ApplyRules and CreatePDF both accept a
                // null booking.
                booking = BuchungErzeugen();
                ApplyRules(booking);
            }
            if (IsDokumentErzeugenChecked == true)
            {
                // The export must run before CreatePDF. Both compute the file name with GetNewPath
                // from the same document repository, so the exported file sits at the path the new
                // document points to.
                ExportQuittungsblockToPdf();
                CreatePDF(booking);
            }

            // Commits the new document, the document type and any folder flag set in CreatePDF;
            // the booking itself was saved earlier in BuchungErzeugen.
            UnitOfWork.Save();
            _counter = 1;

            if (SelectedFolder != null)
            {
                LetzteOrdnerId = SelectedFolder.DokumentOrdnerID;
            }

            LetzteIsBuchungChecked = IsBuchungErzeugenChecked;
            LetzteIsDokumentChecked = IsDokumentErzeugenChecked;
            LetzteIsShowBuchungDokumentChecked = IsShowBuchungDokumentChecked;

            // Writes the transfer XML only after all changes are saved.
            ActivateXmlWriter();

            base.Ok_Execute(obj);
        }

        private void ActivateXmlWriter()
        {
            var bseManager = DataProviderContainer.Resolve<IBseManager>();
            // The target is the transfer file name built from the default database directory.
            bseManager.WriteXml(GetTransferFilePathWithName());
        }

        private string GetTransferFilePathWithName()
        {
            return BseUtils.GetTransferFilePathWithName(SpecialFolders.GetDefaultDatabaseDirectory(true));
        }

        private void ApplyRules(Buchung booking)
        {
            if (booking == null)
            {
                return;
            }
 
            // Rules are applied only when the product license permits the single-rule feature.
            if (!LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.RuleServiceSingleRule))
            {
                return;
            }

            // The rule manager receives an ArrayList holding a one-element booking list, the unit
            // of work and false. If Resolve returns null, the call is skipped.
            ArrayList param = new ArrayList { new List<Buchung> { booking }, UnitOfWork, false };
            ((IUmbuchungChecker)DataProviderContainer.Resolve<IRuleManager>())?.Execute(param);
        }

        private void ExportQuittungsblockToPdf()
        {
            // The report reads this view model's amounts, addresses and texts, and is disposed
            // once the PDF is written.
            using (QuittungsblockReport report = new QuittungsblockReport(this))
            {
                report.ExportToPdf(GetNewPath(), null);
            }
        }

        private string GetNewPath()
        {
            IEntityRepository<Dokument> dokumentRepository = DokumentRepository;
            int maxId = 0;
            // An empty repository gives maxId 0 and the file "1.pdf". A highest DokumentID of 57
            // gives "58.pdf" in the database's document directory.
            if (dokumentRepository.Count() > 0)
            {
                maxId = dokumentRepository.GetAll().Max(d => d.DokumentID);
            }
            string dbFolder = SpecialFolders.GetDocumentDirectoryForDatabase();
            string fileName = string.Format(CultureInfo.InvariantCulture, "{0}.pdf", maxId + 1);
            return System.IO.Path.Combine(dbFolder, fileName);
        }

        private void CreatePDF(Buchung booking)
        {
            IEntityRepository<DokumentArt> repo = DokumentArtRepository;
            // Finds the receipt document type by SysID 3 or by name "Quittung". It is created when
            // missing, and a match with no SysID gets 3 filled in.
            DokumentArt type = repo.FirstOrDefault(d => d.SysID == 3 || d.Name == "Quittung");

            if (type == null)
            {
                type = repo.CreateObject();
                type.Beschreibung = "Quittung";
                type.Name = "Quittung";
                type.SysID = 3;
                repo.Add(type);
            }
            else
            {
                if (type.SysID == null)
                {
                    type.SysID = 3;
                }
            }

            CreateSilentParams createDocParameters = new CreateSilentParams
            {
                UnitOfWork = UnitOfWork,
                DocumentDir = SelectedPath,
                Note = Fuer,
                Date = DateTime.Today,
                DocumentPath = GetNewPath(),
                Link = true,
                NoModifyForBse = false,
                DokumentArt = type
            };

            // Buchung
            if (IsBuchungErzeugenChecked == true && booking != null)
            {
                List<RelationshipItem> relations = new List<RelationshipItem>();
                relations.Add(new RelationshipItem
                {
                    ZuordnungEnum = DokumentZuordnungEnum.Buchung,
                    Poco = booking
                });
                createDocParameters.RelationShips.AddRange(relations);
            }

            // Ordner
            if (SelectedFolder != null)
            {
                // The chosen folder is flagged as selected before being passed, and the flag is
                // saved with the rest in Ok_Execute.
                SelectedFolder.Auswahl = true;
                createDocParameters.Ordners.Add(SelectedFolder);
            }

            //Dokument
            string newName = CheckIfNameExist("Quittung " + Nummer);
            createDocParameters.Name = newName;
            
            // The document creator builds the Dokument from the parameters; it is added here and
            // saved by Ok_Execute.
            Dokument document = DataProviderContainer.Resolve<IDocumentCreator>().CreateSilent(createDocParameters);
            DokumentRepository.Add(document);
        }

        /// <summary>
        /// Recurses until a free name is found. If "Quittung 42" exists, _counter becomes 2 and
        /// "Quittung 42 (2)" is tried. If that exists too, "Quittung 42 (3)" is tried, and so on.
        /// </summary>
        private string CheckIfNameExist(string name)
        {
            if (DokumentRepository.Where(x => x.Name == name).Any())
            {
                _counter += 1;
                return CheckIfNameExist("Quittung " + Nummer + " (" + _counter + ")");
            }
            return name;
        }

        private Buchung GetNewBuchung()
        {
            // With a unit of work, the booking comes from the repository's CreateObject; otherwise
            // it is a plain new object.
            if (UnitOfWork != null)
            {
                return BuchungRepository.CreateObject();
            }
            return new Buchung();
        }

        /// <summary>
        /// Needs SelectedKonto to be non-null, because the account is dereferenced at once.
        /// Ok_Execute guarantees this when booking is on.
        /// </summary>
        protected void BuchungsdatenSetzen(Buchung buchung)
        {
            buchung.Konto = SelectedKonto;
            // The account decides the actual booking and value dates derived from the chosen
            // receipt date.
            buchung.Buchungsdatum = buchung.Konto.GetNextBuchungsdatum(SelectedDate);
            buchung.Valuta = buchung.Konto.GetNextValuta(SelectedDate);

            if (SelectedEmpfaengerAdresse != null)
            {
                buchung.Empfaenger = SelectedEmpfaengerAdresse.AuswahlAnzeige;
            }
            else
            {
                buchung.Empfaenger = "";
            }

            buchung.Vorgang = "Ausgabe";

            // The VAT rate is not taken from the category: the dialog's own rate is set below.
            buchung.SetCategoryRelatedData(SelectedKategorie, false);

            // When the chosen category leaves no Kategorie1, the category id is set to 0
            // explicitly.
            if (buchung.Kategorie1 == null)
            {
                buchung.KategorieID1 = 0;
            }

            // The purpose text is taken only when a recipient has been chosen.
            buchung.Verwendungszweck = SelectedEmpfaengerAdresse == null ? "" : Fuer;
            buchung.Kurs = 1;
            // The receipt is booked as an outflow, so a gross amount of 119 gives a Betrag of
            // -119.
            buchung.Betrag = -Gesamtbetrag;
            buchung.MWSTSatz = MwstValue;
            // Offline accounts get the type Ausgabe and all others get Lastschrift.
            buchung.BuchungstypEnum = buchung.Konto.IsOfflineKonto ? BuchungsTyp.Ausgabe : BuchungsTyp.Lastschrift;

            buchung.ArtEnum = Buchungsart.DirektUeberweisung;
            buchung.Legitimiert = true;

            // Must follow the amount and the rate of 1, since house-currency amounts are derived
            // from them.
            buchung.SetHauswaehrungsBetraege();

            // Recalculates the account balance after the new negative amount has been set on the
            // booking.
            buchung.Konto.CalculateAccountBalance(false);
        }

        private Buchung BuchungErzeugen()
        {
            try
            {
                // The booking is saved at once so it exists before rules run on it and before a
                // document links to it.
                if (IsBuchungErzeugenChecked)
                {
                    var buchung = GetNewBuchung();
                    BuchungsdatenSetzen(buchung);
                    UnitOfWork.GetRepository<Buchung>().Add(buchung);
                    UnitOfWork.Save();
                    return buchung;
                }
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }
            return null;
        }

        public string SelectedPath
        {
            get
            {
                // A trailing backslash is appended to the directory; CreatePDF passes this as the
                // document directory.
                return SpecialFolders.GetDocumentDirectoryForDatabase() + "\\";
            }
        }

        public string NettobetragCent
        {
            get
            {
                // Fractional part as a two-digit cent string, e.g. a net amount of 100.50 gives
                // 0.50 * 100 = 50 and "50".
                return ((Nettobetrag % 1) * 100).ToString("00");
            }

            set
            {
                decimal val;
                if (decimal.TryParse(value, out val))
                {
                    // Replaces the cents and keeps the euros, e.g. 100.99 with "50" becomes 100 +
                    // 0.50 = 100.50. An input of "5" means 5 cents, and text that does not parse
                    // is ignored.
                    Nettobetrag = Math.Truncate(Nettobetrag) + (val / 100);
                }
            }
        }

        public virtual decimal DialogHeight
        {
            get
            {
                return _dialogHeight;
            }
            set
            {
                if (value != _dialogHeight)
                {
                    _dialogHeight = value;
                    OnPropertyChanged();
                }
            }
        }

        public decimal NettobetragEuro
        {
            get
            {
                return Math.Truncate(Nettobetrag);
            }
            set
            {
                // Replaces the euros and keeps the cents, e.g. 100.50 with 30 becomes 30.50.
                Nettobetrag = value + (Nettobetrag % 1);
            }
        }

        public decimal Nettobetrag
        {
            get { return _nettobetrag; }
            // Recomputes forward from the net amount. With a net of 100 and a rate of 19, the VAT
            // is 100 * 19 / 100 = 19 and the gross is 119. The net's own euro and cent views are
            // not notified here.
            set
            {
                _nettobetrag = value;
                _mwstBetrag = RoundExtension.DoRound(_nettobetrag * _mwstValue / 100, 2);

                OnPropertyChanged("MwstBetragEuro", "Nettobetrag");
                OnPropertyChanged("MwstBetragCent", "Nettobetrag");

                _gesamtbetrag = _nettobetrag + _mwstBetrag;

                OnPropertyChanged("GesamtbetragEuro", "Nettobetrag");
                OnPropertyChanged("GesamtbetragCent", "Nettobetrag");
                OnPropertyChanged("GesamtbetragWort", "Nettobetrag");
            }
        }

        public decimal MwstValue
        {
            get
            {
                return _mwstValue;
            }

            set
            {
                // Negative rates are ignored, and the old rate and amounts remain.
                if (value < 0)
                {
                    return;
                }

                _mwstValue = value;
                // The net amount stays fixed when the rate changes, and VAT and gross follow it.
                // Net 100 at rate 7 gives VAT 7 and gross 107.
                _mwstBetrag = RoundExtension.DoRound(_nettobetrag * _mwstValue / 100, 2);

                OnPropertyChanged("MwstBetragEuro", "MwstValue");
                OnPropertyChanged("MwstBetragCent", "MwstValue");

                _gesamtbetrag = _nettobetrag + _mwstBetrag;

                OnPropertyChanged("GesamtbetragEuro", "MwstValue");
                OnPropertyChanged("GesamtbetragCent", "MwstValue");
                OnPropertyChanged("GesamtbetragWort", "MwstValue");
            }
        }
     
        public virtual bool IsShowBuchungDokumentChecked
        {
            get { return _isShowBuchungDokumentChecked; }
            set
            {
                _isShowBuchungDokumentChecked = value;
                OnPropertyChanged();

                // Expanding shows the booking and document options at 570 height. The currency
                // shown is the account's while booking is on, and it becomes null when no account
                // is chosen.
                if (value == true)
                {
                    ShowBuchungDokumentText = "<< weniger";
                    DialogHeight = 570;
                    Hauswaehrung = IsBuchungErzeugenChecked == true ? SelectedKonto?.Waehrung : CacheHauswaehrung;
                }

                if (value == false)
                {
                    ShowBuchungDokumentText = "mehr >>";
                    DialogHeight = 425;
                    Hauswaehrung = CacheHauswaehrung;
                }
            }
        }

        public string ShowBuchungDokumentText
        {
            get { return _showBuchungDokumentText; }
            set
            {
                _showBuchungDokumentText = value;
                OnPropertyChanged();
            }
        }

        public bool IsBuchungErzeugenChecked
        {
            get { return _isBuchungErzeugenChecked; }
            set
            {
                _isBuchungErzeugenChecked = value;

                // Without a chosen account the currency is left as it is.
                if (SelectedKonto != null)
                {
                    if (value == false)
                    {
                        Hauswaehrung = CacheHauswaehrung;
                    }
                    else
                    {
                        Hauswaehrung = SelectedKonto.Waehrung;
                    }
                }
                OnPropertyChanged();
            }
        }

        public bool IsDokumentErzeugenChecked
        {
            get { return _isDokumentErzeugenChecked; }
            set
            {
                _isDokumentErzeugenChecked = value;
                OnPropertyChanged();
            }
        }

        public bool IsMG { get; set; }

        public string MwstBetragCent
        {
            get
            {
                return ((MwstBetrag % 1) * 100).ToString("00");
            }
        }

        public decimal MwstBetrag
        {
            get { return _mwstBetrag; }
            // Stores the value only; the net and gross amounts are not recomputed and no change is
            // raised.
            set
            {
                _mwstBetrag = value;
            }
        }

        public virtual decimal MwstBetragEuro
        {
            get
            {
                return Math.Truncate(MwstBetrag);
            }
        }

        public string GesamtbetragCent
        {
            get
            {
                return ((Gesamtbetrag % 1) * 100).ToString("00");
            }

            set
            {
                decimal val;
                if (decimal.TryParse(value, out val))
                {
                    Gesamtbetrag = Math.Truncate(Gesamtbetrag) + (val / 100);
                }
            }
        }

        public decimal GesamtbetragEuro
        {
            get
            {
                return Math.Truncate(_gesamtbetrag);
            }
            set
            {
                // Keeps the cents and replaces the euros, e.g. 12.50 with 30 becomes 30.50.
                Gesamtbetrag = value + (Gesamtbetrag % 1);
            }
        }

        public virtual decimal Gesamtbetrag
        {
            get { return _gesamtbetrag; }
            // Works backward from the gross amount, which stays fixed. With a gross of 119 and a
            // rate of 19, VAT is 119 / 119 * 19 = 19 and the net is 119 - 19 = 100.
            set
            {
                _gesamtbetrag = value;
                _mwstBetrag = RoundExtension.DoRound(_gesamtbetrag / (100 + _mwstValue) * _mwstValue, 2);

                OnPropertyChanged("MwstBetragEuro", "Gesamtbetrag");
                OnPropertyChanged("MwstBetragCent", "Gesamtbetrag");

                _nettobetrag = _gesamtbetrag - _mwstBetrag;

                OnPropertyChanged("NettobetragEuro", "Gesamtbetrag");
                OnPropertyChanged("NettobetragCent", "Gesamtbetrag");
                OnPropertyChanged("GesamtbetragWort", "Gesamtbetrag");
            }
        }

        public string GesamtbetragWort
        {
            get
            {
                // A zero amount gives an empty text on the receipt.
                if (_gesamtbetrag == 0)
                {
                    return string.Empty;
                }

                _gesamtbetragWort = string.Empty;

                StringBuilder linksneben = new StringBuilder();

                // Only the whole euros are spelled out, one German digit word per digit. For
                // 105.40 the result is "Eins-Null-Fünf", and 0.50 gives "Null".
                decimal links = Math.Truncate(_gesamtbetrag);
                string tempString = links.ToString(CultureInfo.InvariantCulture);

                for (int i = 0; i < tempString.Length; i++)
                {
                    switch (tempString[i])
                    {
                        case '0':
                            {
                                linksneben.Append("Null-");
                                break;
                            }

                        case '1':
                            {
                                linksneben.Append("Eins-");
                                break;
                            }

                        case '2':
                            {
                                linksneben.Append("Zwei-");
                                break;
                            }

                        case '3':
                            {
                                linksneben.Append("Drei-");
                                break;
                            }

                        case '4':
                            {
                                linksneben.Append("Vier-");
                                break;
                            }

                        case '5':
                            {
                                linksneben.Append("Fünf-");
                                break;
                            }

                        case '6':
                            {
                                linksneben.Append("Sechs-");
                                break;
                            }

                        case '7':
                            {
                                linksneben.Append("Sieben-");
                                break;
                            }

                        case '8':
                            {
                                linksneben.Append("Acht-");
                                break;
                            }

                        case '9':
                            {
                                linksneben.Append("Neun-");
                                break;
                            }
                    }
                }

                _gesamtbetragWort = linksneben.ToString();
                // Drops the hyphen left after the last digit word.
                _gesamtbetragWort = _gesamtbetragWort.Substring(0, _gesamtbetragWort.Length - 1);
                return _gesamtbetragWort;
            }

            // The getter recomputes from the gross amount on every read, so a value assigned here
            // is replaced on the next read.
            set { _gesamtbetragWort = value; }
        }

        public Adresse Von
        {
            get
            {
                return _von;
            }
            set
            {
                _von = value;
                // Keeps the address's SpeichernUnter text next to the address, with an empty
                // string when no sender is chosen.
                _vonString = value == null ? string.Empty : value.SpeichernUnter;

                OnPropertyChanged();
            }
        }

        public virtual string Fuer { get; set; }

        public Adresse SelectedEmpfaengerAdresse
        {
            get
            {
                return _empfaenger;
            }
            set
            {
                _empfaenger = value;
                OnPropertyChanged();
            }
        }

        public Konto SelectedKonto
        {
            get
            {
                return _selectedKonto;
            }

            set
            {
                if (value != _selectedKonto)
                {
                    _selectedKonto = value;
                    // The displayed currency follows a newly chosen account only while booking is
                    // on.
                    if (IsBuchungErzeugenChecked == true)
                    {
                        Hauswaehrung = value?.Waehrung;
                    }
                    OnPropertyChanged();
                }
            }
        }

        public virtual Kategorie SelectedKategorie
        {
            get
            {
                return _selectedKategorie;
            }

            set
            {
                if (value != _selectedKategorie)
                {
                    _selectedKategorie = value;
                    OnPropertyChanged();
                }
            }
        }

        public IEnumerable<Konto> KontoCollection
        {
            get
            {
                return _kontoCollection;
            }
            set
            {
                if (!Equals(value, _kontoCollection))
                {
                    _kontoCollection = value;
                    OnPropertyChanged();
                }
            }
        }
        
        protected virtual void SetKonten()
        {
            // Offers only active accounts that are not depot, points, credit or securities
            // accounts, the same filter GetLastSelectedKonto uses.
            KontoCollection = KontoRepository.Where(k => k.KontoAktiv == true && k.IsDepot == false && k.IsPunktekonto == false && k.IsKreditOrHypothek == false && k.IsWertpapierDepot == false);
        }

        public Baum Baum
        {
            get
            {
                return _baum;
            }
            set
            {
                if (value != _baum)
                {
                    _baum = value;
                    OnPropertyChanged();
                }
            }
        }

        private void ShowFolderTree_Execute(object obj)
        {
            // When the picker is cancelled or cannot be resolved, the current folder stays.
            DokumentOrdner folder = DataProviderContainer.Resolve<IDocumentFolderPicker>()?.SelectFolder(SelectedFolder, "Speicherort des Dokumentes ändern");

            if (folder != null)
            {
                SelectedFolder = folder;
            }
        }

        public DokumentOrdner SelectedFolder
        {
            get { return _selectedFolder; }
            set
            {
                _selectedFolder = value;
                OnPropertyChanged();
            }
        }

        protected virtual void SetKategorien()
        {
            // Loads category tree 1, the tree that category selection and the remembered category
            // are limited to.
            Baum = BaumRepository.FirstOrDefault(b => b.BaumID == 1);
        }

        protected virtual void ShowKontenAuswahlDialog(object obj)
        {
            try
            {
                using (KontoAuswahlDialogViewModel dialog = new KontoAuswahlDialogViewModel(KontoCollection))
                {
                    // The account is taken only when the dialog confirms.
                    if (KontoAuswahlDialogViewModel.ShowDialogByViewModel(dialog))
                    {
                        SelectedKonto = dialog.SelectedKonto;
                    }
                }
            }
            catch (Exception exc)
            {
                DefaultLogging.Log(exc);
            }
        }

        protected virtual void ShowCategorySelection(object arg)
        {
            try
            {
                using (CategoryFilterSelectionViewModel viewModel = new CategoryFilterSelectionViewModel())
                {
                    // Single selection in tree 1, with the current category preselected, or id 0
                    // when none is chosen.
                    KategorieFilterSettings settings = new KategorieFilterSettings
                    {
                        BaumId = CategoryTrees.Tree1,
                        MultiSelect = false,
                        Ids = new List<int> { SelectedKategorie != null ? SelectedKategorie.KategorieID : 0 }
                    };
                    // A category is taken only when the dialog confirms and a row has focus.
                    if (viewModel.Execute(settings) && viewModel.FocusedRow != null)
                    {
                        SelectedKategorie = viewModel.FocusedRow.Kategorie;
                    }
                }
            }
            catch (Exception exc)
            {
                DefaultLogging.Log(exc);
            }
        }

        protected virtual void ExecuteEmpfWaehlen(object obj)
        {
            Adresse a = ShowDialog(false);

            // A null result, as when the dialog is closed without a choice, keeps the previous
            // recipient.
            if (a != null)
            {
                SelectedEmpfaengerAdresse = a;
            }
        }

        protected virtual void ExecuteVonWaehlen(object obj)
        {
            try
            {
                // Passes true here and false for the recipient, so the flag passed to the address
                // dialog differs between sender and recipient.
                Adresse a = ShowDialog(true);

                if (a != null)
                {
                    Von = a;
                }
            }
            catch (Exception exc)
            {
                DefaultLogging.Log(exc);
            }
        }

        private Adresse ShowDialog(bool nurInhaber)
        {
            // The address overview works on the default unit of work and returns the chosen
            // address, or null.
            return AdressenUebersichtDialogViewModel.ShowDialog(nurInhaber, DataProviderContainer.DefaultUnitOfWork);
        }
    }
}
