/*
 * Offers the first account-setup choice between a current account, a household book and other
 * accounts, and writes the chosen kind into the shared AccountSetupModel. InitPageIntern builds
 * the option list from license features once and preselects its first entry. ValidatePageIntern
 * rejects an empty choice, and HandleMoveNext maps the choice to an AccountType.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model;
using Rendazo.MeinGeld.Services.LicenseAccess;
using System.Collections.Generic;
using System.Linq;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel
{
    public class SimpleSelectAccountTypeViewModel : WizardPageBaseViewModel
    {
        readonly AccountSetupModel _model;

        SimpleAccountType _selectedSimpleAccountType;

        IEnumerable<SimpleAccountType> _itemsSource;

        public SimpleSelectAccountTypeViewModel(AccountSetupModel model)
        {
            _model = model;
        }

        protected override void InitPageIntern()
        {
            // The list is built only on the first initialisation, so returning to the page keeps
            // the same objects and the earlier selection.
            if (ItemsSource == null)
            {
                var list = new List<SimpleAccountType>();

                // This entry is always present and always first, so it becomes the default
                // selection. Its label depends on whether the license allows online banking.
                list.Add(new SimpleAccountType
                {
                    Type = SimpleAccountEnum.Girokonto,
                    Description = LicenseService.ProduktConfig.Features.IsAllowed(TransactionTypes.OnlineBanking) ? "Girokonten / Bankkonten (online)" : "Girokonto (offline geführt)",
                    IsVisible = true
                });

                // The entry is added only when offline accounts are licensed, so its IsVisible is
                // true whenever it appears.
                if (LicenseService.ProduktConfig.Features.IsAllowed(AccountTypes.Offline))
                {
                    list.Add(new SimpleAccountType
                    {
                        Type = SimpleAccountEnum.Haushalltsbuch,
                        Description = "Haushaltsbuch (offline geführt)",
                        IsVisible = LicenseService.ProduktConfig.Features.IsAllowed(AccountTypes.Offline)
                    });
                }

                list.Add(new SimpleAccountType
                {
                    Type = SimpleAccountEnum.Andere,
                    Description = "weitere Konten",
                    IsVisible = true
                });

                ItemsSource = list;
            }

            if (SelectedSimpleAccountType == null)
            {
                SelectedSimpleAccountType = ItemsSource.FirstOrDefault();
            }
        }

        protected override bool ValidatePageIntern()
        {
            if (SelectedSimpleAccountType == null)
            {
                AddValidationError("Bitte wählen Sie zuerst eine Kontoart aus.");
            }

            return IsValid;
        }

        public override void HandleMoveNext()
        {
            // Only the Haushaltsbuch choice sets MakeOffline. Andere, and any other value, maps to
            // AccountType.Other.
            if (SelectedSimpleAccountType.Type == SimpleAccountEnum.Girokonto)
            {
                _model.AccountType = AccountType.Checking;
            }
            else if (SelectedSimpleAccountType.Type == SimpleAccountEnum.Haushalltsbuch)
            {
                _model.AccountType = AccountType.Budge;
                _model.MakeOffline = true;
            }
            else
            {
                _model.AccountType = AccountType.Other;
            }
        }

        public SimpleAccountType SelectedSimpleAccountType
        {
            get { return _selectedSimpleAccountType; }
            set
            {
                if (value != _selectedSimpleAccountType)
                {
                    _selectedSimpleAccountType = value;
                    OnPropertyChanged();
                }
            }
        }

        public IEnumerable<SimpleAccountType> ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                if (!Equals(value, _itemsSource))
                {
                    _itemsSource = value;
                    OnPropertyChanged();
                }
            }
        }
    }

    public class SimpleAccountType
    {
        public SimpleAccountEnum Type { get; set; }

        public string Description { get; set; }

        public bool IsVisible { get; set; }
    }
}
