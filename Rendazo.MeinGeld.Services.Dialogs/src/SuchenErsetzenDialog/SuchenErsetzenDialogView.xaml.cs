namespace Rendazo.MeinGeld.Services.Dialogs.SuchenErsetzenDialog
{
    /// <summary>
    /// View des Dialogs <see cref="SuchenErsetzenDialogViewModel"/>: Suchtext, Ersatztext, regulärer Ausdruck.
    /// </summary>
    public partial class SuchenErsetzenDialogView
    {
        public SuchenErsetzenDialogView()
        {
            InitializeComponent();
        }
    }
}
