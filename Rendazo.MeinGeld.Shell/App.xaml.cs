using System.Windows;

namespace Rendazo.MeinGeld.Shell
{
    /// <summary>
    /// The program's start.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Hands the start's arguments to the <see cref="Bootstrapper"/>, which shows the main window.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new Bootstrapper().Run(e.Args);
        }
    }
}
