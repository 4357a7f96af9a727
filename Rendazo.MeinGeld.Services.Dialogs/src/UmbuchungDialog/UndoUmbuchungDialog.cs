namespace Rendazo.MeinGeld.Services.Dialogs.UmbuchungDialog
{
    /// <summary>
    /// Dialog "Umbuchung rückgängig machen": die View <see cref="DeleteUmbuchungDialogView"/> unter dem Namen,
    /// unter dem UmbuchungsModel das Popup auflöst und seine Größe speichert.
    /// </summary>
    public class UndoUmbuchungDialog : DeleteUmbuchungDialogView
    {
    }
}
