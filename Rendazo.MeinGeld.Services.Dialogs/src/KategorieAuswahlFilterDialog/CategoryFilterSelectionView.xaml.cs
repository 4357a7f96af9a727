namespace Rendazo.MeinGeld.Services.Dialogs.KategorieAuswahlFilterDialog
{
    /// <summary>
    /// View der Kategorieauswahl mit Suche (CategoryFilterSelectionViewModel): die Kategorien des Baums mit Haken, Umkehrung der Auswahl, neue Kategorie.
    /// </summary>
    public partial class CategoryFilterSelectionView
    {
        public CategoryFilterSelectionView()
        {
            InitializeComponent();
        }
    }
}
