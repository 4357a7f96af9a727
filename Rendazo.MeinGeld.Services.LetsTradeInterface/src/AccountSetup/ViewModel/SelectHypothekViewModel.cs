/*
 * Drives a wizard page where the user links a new account to a financing plan and one of its
 * blocks, which are Bausparverträge or Hypotheken depending on the account type, and picks a
 * credit and an interest category. InitPageIntern resolves the IFinanzierungManager, loads
 * category tree 1 and fills the plan list. Selecting a plan, including the initial blank one, runs
 * SetDefaults, which refills the block list and resets both flags and both categories.
 * ShowCategorySelectionCommand lets the user replace either category through a selection dialog.
 * HandleMoveNext packs the current choices into a Finanzierung and stores it on the shared
 * AccountSetupModel.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.Dialogs.KategorieAuswahlFilterDialog;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.SharedUI.ViewModel;
using Microsoft.Practices.Prism.Commands;
using System.Collections.Generic;
using System.Linq;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel
{
    public class SelectHypothekViewModel : WizardPageBaseViewModel
    {
        /// <summary>
        /// Wizard state shared with other pages: FillBausteine reads its AccountType, and
        /// HandleMoveNext writes its Finanzierung.
        /// </summary>
        readonly AccountSetupModel _model;

        /// <summary>
        /// While this is null, both combobox lists contain only their blank entry.
        /// </summary>
        IFinanzierungManager _finanzierungsManager;

        ComboboxItem _selectedFinanzierungsplan;

        List<ComboboxItem> _finanzierungsplaene;

        ComboboxItem _selectedBaustein;

        List<ComboboxItem> _bausteine;

        /// <summary>
        /// SetDefaults reads KategorienInklKeine from this tree, so it must be loaded before the
        /// first plan is selected.
        /// </summary>
        Baum _kategoriebaum;

        Kategorie _selectedKreditkategorie;

        Kategorie _selectedZinskategorie;

        bool _kreditAutomatischBuchen;

        bool _hasFinanzierungsplan;

        bool _historischeBuchungen;

        public SelectHypothekViewModel(AccountSetupModel model)
        {
            _model = model;
        }

        protected override void InitPageIntern()
        {
            _finanzierungsManager = DataProviderContainer.Resolve<IFinanzierungManager>();

            ShowCategorySelectionCommand = new DelegateCommand<object>(ShowCategorySelection);

            // The same tree, tree 1, is used by the category selection dialog, so the "none"
            // entries used in SetDefaults come from the tree the user picks from.
            Kategoriebaum = DataProviderContainer.DefaultUnitOfWork.GetRepository<Baum>().FirstOrDefault(b => b.BaumID == (int)CategoryTrees.Tree1);

            // Kategoriebaum must be assigned before this call, because selecting the blank plan
            // runs SetDefaults, which reads the tree.
            FillFinanzierungsplaene();
        }

        /// <summary>
        /// Maps each question shown in the help to its answer text. Dictionary.Add throws on a
        /// duplicate key, so every question must stay unique.
        /// </summary>
        protected override object GetHelp()
        {
            var regionHelpDict = new Dictionary<string, string>();

            regionHelpDict.Add("Was ist ein Finanzierungsplan?",
                $"Ein Finanzierungsplan bezieht sich auf die mit dem Bau oder Kauf einer Immobilie verbundenen Gesamtkosten." + System.Environment.NewLine +
                $"Er besteht im Prinzip aus Eigenkapital und Fremdkapital. Das Fremdkapital kann sich aus unterschiedlichen Darlehen und Darlehensformen zusammensetzen." + System.Environment.NewLine +
                $"Zum Beispiel aus einem Annuitätendarlehen mit Zinsfestschreibung und einem Bausparvertrag.");

            regionHelpDict.Add("Was bedeutet Kreditart/-baustein?",
                $"Ein Baustein ist Teil eines Plans für die Finanzierung einer Immobilie." + System.Environment.NewLine +
                $"Typische Beispiele für einen Baustein sind z.B. ein Hypothekendarlehen oder ein Bausparvertrag." + System.Environment.NewLine +
                $"Voraussetzung für das Erstellen von Bausteinen ist ein Finanzierungsplan. Dieser ist schnell und einfach erstellt;" + System.Environment.NewLine +
                $"er besteht im Grunde zunächst nur aus einem Namen, unter dem er geführt wird. Anschließend wird er mit den Bausteinen gefüllt," + System.Environment.NewLine +
                $"also etwa mit Bauspardarlehen, Versicherungs- oder allen möglichen Varianten annutitätischer Darlehen.");

            regionHelpDict.Add("Was bedeutet \"Kredit automatisch buchen?\"",
                $"Wenn diese Option aktiv ist, werden Ratenzahlungen künftig direkt in dieses Konto eingetragen.");

            return regionHelpDict;
        }

        /// <summary>
        /// SelectedFinanzierungsplan, SelectedBaustein and both categories must be non-null here,
        /// because their members are read directly. When the blank plan is selected, FPlan becomes
        /// null.
        /// </summary>
        public override void HandleMoveNext()
        {
            var fin = new Finanzierung
            {
                FPlan = SelectedFinanzierungsplan.Item as FPlanMaster,
                KreditAutomatischBuchen = KreditAutomatischBuchen,
                HistorischeBuchungen = HistorischeBuchungen,
                KreditKategorieId = SelectedKreditkategorie.KategorieID,
                ZinskategorieId = SelectedZinskategorie.KategorieID
            };

            // The block is tested as Bauspar first and then as Hypoth. For the blank entry, Item
            // is null, so both casts give null and KreditId and KreditTyp keep their default
            // values.
            var baus = SelectedBaustein.Item as Bauspar;

            var hyp = SelectedBaustein.Item as Hypoth;

            if (baus != null)
            {
                fin.KreditId = baus.BausparID;
                fin.KreditTyp = (int)baus.KreditType;
            }
            else if (hyp != null)
            {
                fin.KreditId = hyp.HypothID;
                fin.KreditTyp = (int)hyp.KreditType;
            }

            // Replaces any Finanzierung stored by an earlier call, so only the latest choices
            // reach the model.
            _model.Finanzierung = fin;
        }

        public DelegateCommand<object> ShowCategorySelectionCommand { get; set; }

        /// <summary>
        /// These are the command parameters used by the view. ShowCategorySelection compares only
        /// against KreditzahlungskategorieParam, so this value, and any other value, selects the
        /// interest category.
        /// </summary>
        public string ZinskategorieParam => "Zinskategorie";

        public string KreditzahlungskategorieParam => "Kreditzahlungskategorie";

        public ComboboxItem SelectedFinanzierungsplan
        {
            get
            {
                return _selectedFinanzierungsplan;
            }

            set
            {
                // SetDefaults runs only when the reference changes, so reselecting the same item
                // keeps the user's block, flags and categories. Each refill creates a new blank
                // item, so FillFinanzierungsplaene always counts as a change.
                if (value != _selectedFinanzierungsplan)
                {
                    _selectedFinanzierungsplan = value;
                    OnPropertyChanged();

                    // The field is already assigned at this point, and FillBausteine, called from
                    // SetDefaults, reads SelectedFinanzierungsplan to find the plan's blocks.
                    if (_selectedFinanzierungsplan == null)
                    {
                        SetDefaults(null);
                    }
                    else
                    {
                        SetDefaults(_selectedFinanzierungsplan.Item as FPlanMaster);
                    }
                }
            }
        }

        public List<ComboboxItem> Finanzierungsplaene
        {
            get
            {
                return _finanzierungsplaene;
            }

            set
            {
                if (value != _finanzierungsplaene)
                {
                    _finanzierungsplaene = value;
                    OnPropertyChanged();
                }
            }
        }

        public ComboboxItem SelectedBaustein
        {
            get
            {
                return _selectedBaustein;
            }

            set
            {
                if (value != _selectedBaustein)
                {
                    _selectedBaustein = value;
                    OnPropertyChanged();
                }
            }
        }

        public List<ComboboxItem> Bausteine
        {
            get
            {
                return _bausteine;
            }

            set
            {
                if (value != _bausteine)
                {
                    _bausteine = value;
                    OnPropertyChanged();
                }
            }
        }

        public Baum Kategoriebaum
        {
            get { return _kategoriebaum; }
            // Unlike the other setters, this raises PropertyChanged on every assignment, even when
            // the same tree is assigned again.
            set
            {
                _kategoriebaum = value;
                OnPropertyChanged();
            }
        }

        public Kategorie SelectedKreditkategorie
        {
            get
            {
                return _selectedKreditkategorie;
            }

            set
            {
                if (value != _selectedKreditkategorie)
                {
                    _selectedKreditkategorie = value;
                    OnPropertyChanged();
                }
            }
        }

        public Kategorie SelectedZinskategorie
        {
            get
            {
                return _selectedZinskategorie;
            }

            set
            {
                if (value != _selectedZinskategorie)
                {
                    _selectedZinskategorie = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool KreditAutomatischBuchen
        {
            get { return _kreditAutomatischBuchen; }
            set
            {
                if (value != _kreditAutomatischBuchen)
                {
                    _kreditAutomatischBuchen = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Set only by SetDefaults, to true while a real plan rather than the blank entry is
        /// selected.
        /// </summary>
        public bool HasFinanzierungsplan
        {
            get { return _hasFinanzierungsplan; }
            set
            {
                if (value != _hasFinanzierungsplan)
                {
                    _hasFinanzierungsplan = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool HistorischeBuchungen
        {
            get { return _historischeBuchungen; }
            set
            {
                if (value != _historischeBuchungen)
                {
                    _historischeBuchungen = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Opens the single-select category dialog on the category tree. The current choice is
        /// preselected. If the dialog is cancelled or nothing is focused, both categories stay
        /// unchanged.
        /// </summary>
        void ShowCategorySelection(object obj)
        {
            // This is a direct cast: a null parameter gives false here and selects the interest
            // category, and a non-string parameter throws InvalidCastException.
            var isKreditkategory = (string)obj == KreditzahlungskategorieParam;
            var current = isKreditkategory ? SelectedKreditkategorie : SelectedZinskategorie;

            // The dialog view model is disposed when the using block ends, after the chosen row
            // has been read.
            using (var kategorieAuswahlFilterViewModel = new CategoryFilterSelectionViewModel())
            {
                var filter = new KategorieFilterSettings
                {
                    BaumId = CategoryTrees.Tree1,
                    MultiSelect = false
                };

                // Preselects the current category in the dialog. When there is none, Ids keeps the
                // filter's default value.
                if (current != null)
                {
                    filter.Ids = new[]
                    {
                        current.KategorieID
                    };
                }

                var result = kategorieAuswahlFilterViewModel.Execute(filter);

                if (!result || kategorieAuswahlFilterViewModel.FocusedRow == null)
                {
                    return;
                }

                if (isKreditkategory)
                {
                    SelectedKreditkategorie = kategorieAuswahlFilterViewModel.FocusedRow.Kategorie;
                }
                else
                {
                    SelectedZinskategorie = kategorieAuswahlFilterViewModel.FocusedRow.Kategorie;
                }
            }
        }

        /// <summary>
        /// Resets the page for a newly selected plan, with null standing for the blank entry.
        /// Example: a plan whose blocks are named "B" and "A" gets the list blank, A, B, and A is
        /// selected. With no blocks, or with a null plan, the blank entry selected by FillBausteine
        /// stays selected.
        /// </summary>
        void SetDefaults(FPlanMaster fplan)
        {
            FillBausteine();

            if (fplan != null)
            {
                // This takes the first real block, the first entry whose Item is not null, which
                // is the alphabetically first one because FillBausteine sorts by Text.
                var empty = Bausteine.FirstOrDefault(b => b.Item != null);

                if (empty != null)
                {
                    SelectedBaustein = empty;
                }
            }

            HasFinanzierungsplan = fplan != null;
            // Both flags and both categories are reset on every plan change, so the user's earlier
            // choices on this page are discarded.
            KreditAutomatischBuchen = false;
            HistorischeBuchungen = false;

            // Picks the entry with KategorieID 0. If the tree has no such entry, FirstOrDefault
            // returns null and the category becomes null.
            SelectedKreditkategorie = Kategoriebaum.KategorienInklKeine.FirstOrDefault(k => k.KategorieID == 0);
            SelectedZinskategorie = Kategoriebaum.KategorienInklKeine.FirstOrDefault(k => k.KategorieID == 0);
        }

        /// <summary>
        /// Builds the plan list with a blank entry first, then every plan from the manager sorted
        /// by Bezeichnung. It then selects the blank entry, which runs SetDefaults(null).
        /// </summary>
        void FillFinanzierungsplaene()
        {
            var result = new List<ComboboxItem>
            {
                new ComboboxItem
                {
                    Item = null,
                    Key = default(int?),
                    Text = string.Empty
                }
            };

            if (_finanzierungsManager != null)
            {
                result.AddRange(_finanzierungsManager.GetFPlans().Select(f => new ComboboxItem
                {
                    Item = f,
                    Key = f.FPlanMasterID,
                    Text = f.Bezeichnung
                }).OrderBy(i => i.Text));
            }

            Finanzierungsplaene = result;
            SelectedFinanzierungsplan = result.First();
        }

        /// <summary>
        /// Builds the block list for the selected plan. It starts with a blank entry, then adds the
        /// plan's Bausparverträge for PlanBausparvertrag or its Hypotheken for PlanDarlehenAbz,
        /// each sorted by Bezeichnung. Any other account type, a missing manager or the blank plan
        /// leaves only the blank entry.
        /// </summary>
        void FillBausteine()
        {
            var result = new List<ComboboxItem>
            {
                new ComboboxItem
                {
                    Item = null,
                    Key = default(int?),
                    Text = string.Empty
                }
            };

            if (_finanzierungsManager != null && SelectedFinanzierungsplan != null && SelectedFinanzierungsplan.Item != null)
            {
                if (_model.AccountType == AccountType.PlanBausparvertrag)
                {
                    result.AddRange(_finanzierungsManager.GetBausparvertraege(SelectedFinanzierungsplan.Item as FPlanMaster).Select(f => new ComboboxItem
                    {
                        Item = f,
                        Key = f.BausparID,
                        Text = f.Bezeichnung
                    }).OrderBy(i => i.Text));
                }
                else if (_model.AccountType == AccountType.PlanDarlehenAbz)
                {
                    result.AddRange(_finanzierungsManager.GetHypotheken(SelectedFinanzierungsplan.Item as FPlanMaster).Select(f => new ComboboxItem
                    {
                        Item = f,
                        Key = f.HypothID,
                        Text = f.Bezeichnung
                    }).OrderBy(i => i.Text));
                }
            }

            Bausteine = result;
            // When called from SetDefaults, this blank selection can be replaced right afterwards
            // by the first real block.
            SelectedBaustein = result.First();
        }
    }

    /// <summary>
    /// One combobox row. Item holds the entity (FPlanMaster, Bauspar or Hypoth) or null for the
    /// blank entry, Key holds its ID or null, and Text is both the label and the sort key.
    /// </summary>
    public class ComboboxItem
    {
        public int? Key { get; set; }

        public string Text { get; set; }

        public object Item { get; set; }
    }
}
