using Microsoft.Practices.Prism.Commands;

namespace Rendazo.ApplicationModel.Commands
{
    /// <summary>
    /// Commands of the application framework that any module can execute.
    /// </summary>
    public static class MainApplicationCommands
    {
        /// <summary>
        /// Activates the main module whose name is the parameter (answered by the application model).
        /// </summary>
        public static readonly CompositeCommand ActivateModuleApplicationByNameApplicationCommand = new CompositeCommand();
    }
}
