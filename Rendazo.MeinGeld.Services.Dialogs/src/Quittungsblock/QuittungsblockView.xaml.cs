namespace Rendazo.MeinGeld.Services.Dialogs.Quittungsblock
{
    /// <summary>
    /// View des Quittungsblocks (<see cref="QuittungsblockViewModel"/>): Quittungsdaten, Beträge, Adressen,
    /// Buchung und Dokument.
    /// </summary>
    public partial class QuittungsblockView
    {
        public QuittungsblockView()
        {
            InitializeComponent();
        }
    }
}
