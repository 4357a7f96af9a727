using System.Windows.Navigation;

namespace Rendazo.MeinGeld.Services.Dialogs.WizardComponents
{
    /// <summary>
    /// Fenster eines Assistenten: die Seiten werden über seine Navigation gezeigt.
    /// </summary>
    public interface IWizard
    {
        /// <summary>Navigation des Seitenrahmens</summary>
        NavigationService NavigationService { get; }
    }
}
