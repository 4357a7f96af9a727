/*
 * Builds an address picker over the addresses in the given unit of work. The constructor reads
 * every address, optionally keeps only those referenced by an account, sorts them by
 * AuswahlAnzeige and keeps that as the full list. SearchText filters this full list into Adressen,
 * which the view shows. ShowDialog resolves the popup service, shows the view model and hands back
 * SelectedAdresse only when the dialog returns true; OK stays disabled until an address is
 * selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Dialogs.AdressenUebersichtDialog
{
    /// <summary>
    /// Adressauswahl: die Adressen der Datenbank (nur die der Kontoinhaber, wenn verlangt), nach Namen
    /// gefiltert; OK übernimmt die gewählte Adresse.
    /// </summary>
    public class AdressenUebersichtDialogViewModel : DialogBaseViewModel
    {
        #region Fields

        /// <summary>
        /// Sorted full list, set once in the constructor; every filter starts from it, so clearing
        /// the search restores all entries.
        /// </summary>
        private readonly List<Adresse> _alle;
        private List<Adresse> _adressen;
        private Adresse _selectedAdresse;
        private string _searchText;

        #endregion

        #region Init

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="nurInhaber">nur die Adressen der Kontoinhaber?</param>
        /// <param name="unitOfWork">Arbeitseinheit, aus der gelesen wird</param>
        public AdressenUebersichtDialogViewModel(bool nurInhaber, IUnitOfWork unitOfWork)
        {
            IEnumerable<Adresse> adressen = unitOfWork.GetRepository<Adresse>().GetAll();
            if (nurInhaber)
            {
                // Gathers both address ids of every account, dropping the nullable AdresseID2 when
                // empty; accounts (3, null) and (5, 3) give the set {3, 5}.
                var inhaber = new HashSet<int>(unitOfWork.GetRepository<Konto>().GetAll()
                                                         .SelectMany(k => new[] { (int?)k.AdresseID, k.AdresseID2 })
                                                         .Where(id => id.HasValue)
                                                         .Select(id => id.Value));
                adressen = adressen.Where(a => inhaber.Contains(a.AdresseID));
            }
            // The Where above is deferred, so the owner filter runs here, once, together with the
            // sort.
            _alle = adressen.OrderBy(a => a.AuswahlAnzeige).ToList();
            // Adressen starts as the same list instance as _alle.
            _adressen = _alle;
        }

        #endregion

        #region Properties

        /// <summary>Die angezeigten Adressen</summary>
        public List<Adresse> Adressen
        {
            get => _adressen;
            private set => SetProperty(ref _adressen, value);
        }

        /// <summary>Die gewählte Adresse</summary>
        public Adresse SelectedAdresse
        {
            get => _selectedAdresse;
            set => SetProperty(ref _selectedAdresse, value);
        }

        /// <summary>Suchtext (Teil des Namens)</summary>
        public string SearchText
        {
            get => _searchText;
            set
            {
                if (SetProperty(ref _searchText, value))
                {
                    // Null or whitespace shows the full list again; otherwise a new list of
                    // addresses whose display text contains the search, ignoring case under the
                    // current culture, so "mül" matches "Müller". A null display text counts as
                    // empty and never matches.
                    Adressen = string.IsNullOrWhiteSpace(value)
                        ? _alle
                        : _alle.Where(a => (a.AuswahlAnzeige ?? string.Empty).IndexOf(value, System.StringComparison.CurrentCultureIgnoreCase) >= 0).ToList();
                }
            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Zeigt die Adressauswahl; die gewählte Adresse, null bei Abbruch oder ohne registrierten Dialog.
        /// </summary>
        public static Adresse ShowDialog(bool nurInhaber, IUnitOfWork unitOfWork)
        {
            // A missing container yields null here via the null-conditional, and the method then
            // returns no address.
            var popupService = DataProviderContainer.Resolve<Unity.IUnityContainer>()?.Resolve<IPopupService>("AdressenUebersichtDialog");
            if (popupService == null)
            {
                return null;
            }
            using (var vm = new AdressenUebersichtDialogViewModel(nurInhaber, unitOfWork))
            {
                var args = new PopupArgs(nurInhaber ? "Adresse des Kontoinhabers auswählen" : "Adresse auswählen") { CanResize = true, WindowSize = new Size(500, 450) };
                // The dialog result is a nullable bool; both false and null count as cancel and
                // give null. SelectedAdresse is read before the using block disposes the view
                // model.
                return popupService.ShowViewModelInDialog(vm, args) == true ? vm.SelectedAdresse : null;
            }
        }

        /// <summary>
        /// OK nur mit gewählter Adresse.
        /// </summary>
        public override bool Ok_CanExecute(Window arg)
        {
            return SelectedAdresse != null;
        }

        #endregion
    }
}
