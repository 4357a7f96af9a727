using System.Collections.ObjectModel;

namespace Rendazo.ApplicationModel
{
    /// <summary>
    /// The program's main modules: the modules add their controllers here, the main window lists them
    /// and activates the one the user chooses.
    /// </summary>
    public interface IApplicationModel
    {
        /// <summary>
        /// The main-module applications in the order they were added.
        /// </summary>
        ReadOnlyObservableCollection<ActiveAwareModuleApplicationController> MainModuleApplications { get; }

        /// <summary>
        /// The main-module application shown at the moment, or null.
        /// </summary>
        ActiveAwareModuleApplicationController ActiveModuleApplication { get; }

        /// <summary>
        /// Offers a module's controller as a main module.
        /// </summary>
        void AddMainModuleApplication(ActiveAwareModuleApplicationController moduleApplication);

        /// <summary>
        /// Deactivates the active main module and activates <paramref name="moduleApplication"/>.
        /// </summary>
        void ActivateModuleApplication(ActiveAwareModuleApplicationController moduleApplication);

        /// <summary>
        /// Activates the main module of that <see cref="ActiveAwareModuleApplicationController.Name"/>;
        /// does nothing if there is none.
        /// </summary>
        void ActivateModuleApplicationByName(string name);

        /// <summary>
        /// Closes and disposes every main module (at the end of the program).
        /// </summary>
        void CloseModuleApplications();
    }
}
