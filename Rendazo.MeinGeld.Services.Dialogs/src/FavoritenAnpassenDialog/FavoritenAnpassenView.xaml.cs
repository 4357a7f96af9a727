namespace Rendazo.MeinGeld.Services.Dialogs.FavoritenAnpassenDialog
{
    /// <summary>
    /// View des Dialogs "Favoriten anpassen" (<see cref="FavoritenAnpassenViewModel"/>): verfügbare und gezeigte Bereiche.
    /// </summary>
    public partial class FavoritenAnpassenView
    {
        public FavoritenAnpassenView()
        {
            InitializeComponent();
        }
    }
}
