namespace Rendazo.MeinGeld.Services.Dialogs.ToolbarConfigurationDialog
{
    /// <summary>
    /// View des Dialogs "Toolbar konfigurieren": die Einträge der Toolbar mit ihrer Sichtbarkeit.
    /// </summary>
    public partial class ToolbarConfigurationDialogView
    {
        public ToolbarConfigurationDialogView()
        {
            InitializeComponent();
        }
    }
}
