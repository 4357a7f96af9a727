/*
 * Looks up folders of the document store in the default unit of work and lets the user pick one in
 * a resizable 400 by 450 dialog. The view model lists the folders sorted by name, preselects the
 * given one and enables OK only once a folder is selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Dokumente
{
    /// <summary>
    /// Ordner der Dokumentenverwaltung aus der Arbeitseinheit des Programms; gewählt wird im Dialog
    /// "DokumentOrdnerAuswahl".
    /// </summary>
    public class DocumentFolderPicker : IDocumentFolderPicker
    {
        /// <summary>Name des Dialogs zur Wahl eines Ordners</summary>
        public const string DialogName = "DokumentOrdnerAuswahl";

        /// <inheritdoc />
        public DokumentOrdner GetFolderById(int id)
        {
            // Scans all folders; an unknown id gives null.
            return DataProviderContainer.DefaultUnitOfWork.GetRepository<DokumentOrdner>().GetAll().FirstOrDefault(o => o.DokumentOrdnerID == id);
        }

        /// <inheritdoc />
        public DokumentOrdner SelectFolder(DokumentOrdner folder, string title)
        {
            // The popup service is the one registered under DialogName in the Unity container.
            var popupService = DataProviderContainer.Resolve<Unity.IUnityContainer>().Resolve<IPopupService>(DialogName);
            using (var vm = new DokumentOrdnerAuswahlViewModel(DataProviderContainer.DefaultUnitOfWork.GetRepository<DokumentOrdner>().GetAll(), folder))
            {
                // Only a true dialog result returns the selection; false or null, as on cancel or
                // close, gives null.
                return popupService.ShowViewModelInDialog(vm, new PopupArgs(title) { CanResize = true, WindowSize = new Size(400, 450) }) == true
                    ? vm.SelectedOrdner
                    : null;
            }
        }
    }

    /// <summary>
    /// Auswahl eines Ordners der Dokumentenverwaltung.
    /// </summary>
    public class DokumentOrdnerAuswahlViewModel : DialogBaseViewModel
    {
        private DokumentOrdner _selectedOrdner;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public DokumentOrdnerAuswahlViewModel(IEnumerable<DokumentOrdner> ordner, DokumentOrdner vorgewaehlt)
        {
            // A sorted copy, so the dialog order does not depend on the repository's order.
            Ordner = ordner.OrderBy(o => o.Name).ToList();
            // Set on the field, so no change notification fires; it may be null.
            _selectedOrdner = vorgewaehlt;
        }

        /// <summary>Die Ordner</summary>
        public List<DokumentOrdner> Ordner { get; }

        /// <summary>Der gewählte Ordner</summary>
        public DokumentOrdner SelectedOrdner
        {
            get => _selectedOrdner;
            set => SetProperty(ref _selectedOrdner, value);
        }

        /// <inheritdoc />
        public override bool Ok_CanExecute(Window arg)
        {
            return SelectedOrdner != null;
        }
    }
}
