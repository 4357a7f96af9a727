/*
 * Keeps the main-module controllers in the order they were first added, plus at most one active
 * controller. Activating a controller first deactivates the previous one, then calls Activate on
 * the new one. The constructor registers a name-based command with the shared static composite
 * command, so any module that executes it with a name reaches ActivateModuleApplicationByName.
 * CloseModuleApplications undoes that registration, then closes and disposes every controller and
 * empties the list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Rendazo.ApplicationModel.Commands;

namespace Rendazo.ApplicationModel
{
    /// <summary>
    /// Keeps the main-module applications and which of them is active. It answers
    /// <see cref="MainApplicationCommands.ActivateModuleApplicationByNameApplicationCommand"/>.
    /// </summary>
    public class DefaultApplicationModel : IApplicationModel
    {
        #region Felder

        private readonly ObservableCollection<ActiveAwareModuleApplicationController> _mainModuleApplications =
            new ObservableCollection<ActiveAwareModuleApplicationController>();

        private readonly DelegateCommand<string> _activateByNameCommand;

        #endregion

        #region Konstruktor

        public DefaultApplicationModel()
        {
            // The read-only wrapper follows the private collection, so the main window sees each
            // addition but cannot add anything itself.
            MainModuleApplications = new ReadOnlyObservableCollection<ActiveAwareModuleApplicationController>(_mainModuleApplications);

            _activateByNameCommand = new DelegateCommand<string>(ActivateModuleApplicationByName);
            // After this call the static command holds this instance; it stays reachable from
            // there until CloseModuleApplications unregisters it.
            MainApplicationCommands.ActivateModuleApplicationByNameApplicationCommand.RegisterCommand(_activateByNameCommand);
        }

        #endregion

        #region Properties

        /// <inheritdoc />
        public ReadOnlyObservableCollection<ActiveAwareModuleApplicationController> MainModuleApplications { get; }

        /// <inheritdoc />
        public ActiveAwareModuleApplicationController ActiveModuleApplication { get; private set; }

        #endregion

        #region Public Methoden

        /// <inheritdoc />
        public void AddMainModuleApplication(ActiveAwareModuleApplicationController moduleApplication)
        {
            if (moduleApplication == null)
            {
                throw new ArgumentNullException(nameof(moduleApplication));
            }

            // Adding the same controller twice leaves one entry in its first position.
            if (!_mainModuleApplications.Contains(moduleApplication))
            {
                _mainModuleApplications.Add(moduleApplication);
            }
        }

        /// <inheritdoc />
        public void ActivateModuleApplication(ActiveAwareModuleApplicationController moduleApplication)
        {
            // Null, for example from a name that matched nothing, and the already active
            // controller both return without calling Deactivate or Activate.
            if (moduleApplication == null || ReferenceEquals(moduleApplication, ActiveModuleApplication))
            {
                return;
            }

            ActiveModuleApplication?.Deactivate();
            ActiveModuleApplication = moduleApplication;
            moduleApplication.Activate();
        }

        /// <inheritdoc />
        public void ActivateModuleApplicationByName(string name)
        {
            // When two controllers share a Name, the earlier added one wins; the comparison is
            // ordinal and case-sensitive.
            ActivateModuleApplication(_mainModuleApplications.FirstOrDefault(m => m.Name == name));
        }

        /// <inheritdoc />
        public void CloseModuleApplications()
        {
            // Unregistering first keeps the command from activating a controller while the
            // controllers are being closed.
            MainApplicationCommands.ActivateModuleApplicationByNameApplicationCommand.UnregisterCommand(_activateByNameCommand);
            ActiveModuleApplication = null;

            // OnClose takes each controller's views out of their regions, and Dispose then clears
            // its initialization methods.
            foreach (var moduleApplication in _mainModuleApplications.ToList())
            {
                moduleApplication.OnClose();
                moduleApplication.Dispose();
            }

            _mainModuleApplications.Clear();
        }

        #endregion
    }
}
