namespace Rendazo.MeinGeld.Services.Dialogs.TransaktionsprotokollDialog
{
    /// <summary>
    /// View des Dialogs "Aktive Aufträge" (TransaktionsprotokollViewModel): die Aufträge je Konto mit ihren
    /// Summen; die Vorlagen der Aufträge wählt der <see cref="TransactionTemplateSelector"/>.
    /// </summary>
    public partial class TransaktionsprotokollDialogView
    {
        public TransaktionsprotokollDialogView()
        {
            InitializeComponent();
        }
    }
}
