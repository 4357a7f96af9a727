namespace Rendazo.MeinGeld.Services.Dialogs.WaehrungsRechner
{
    /// <summary>
    /// View des Währungsrechners (<see cref="WaehrungsRechnerDialogViewModel"/>): Konto-, Haus- und Zielwährung
    /// mit Beträgen und Kursen zum Kursdatum.
    /// </summary>
    public partial class WaehrungsRechnerDialogView
    {
        public WaehrungsRechnerDialogView()
        {
            InitializeComponent();
        }
    }
}
