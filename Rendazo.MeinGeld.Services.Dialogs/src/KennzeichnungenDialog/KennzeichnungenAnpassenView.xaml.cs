namespace Rendazo.MeinGeld.Services.Dialogs.KennzeichnungenDialog
{
    /// <summary>
    /// View des Dialogs "Kennzeichnungen" (<see cref="KennzeichnungenAnpassenViewModel"/>): die Namen der fünf Farbkennzeichnungen.
    /// </summary>
    public partial class KennzeichnungenAnpassenView
    {
        public KennzeichnungenAnpassenView()
        {
            InitializeComponent();
        }
    }
}
