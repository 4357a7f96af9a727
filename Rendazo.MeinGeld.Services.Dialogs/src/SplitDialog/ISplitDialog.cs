using System;
using System.Windows;
using Rendazo.ApplicationModel.Commands;

namespace Rendazo.MeinGeld.Services.Dialogs.SplitDialog
{
    /// <summary>
    /// Dialog der Splitbuchung, wie ihn die Belegerfassung führt: OK und Abbrechen des Dialogs und das
    /// View-Model des Grids der Splitbuchungen.
    /// </summary>
    public interface ISplitDialog : IDisposable
    {
        /// <summary>OK des Dialogs</summary>
        DelegateCommandReplacement<Window> OkCommand { get; set; }

        /// <summary>Abbrechen des Dialogs</summary>
        DelegateCommandReplacement<Window> CancelCommand { get; set; }

        /// <summary>View-Model des Grids der Splitbuchungen</summary>
        SplitbuchungBaseViewModel ControlViewModel { get; }
    }
}
