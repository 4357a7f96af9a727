using System;
using LT5Banking.Interface;

namespace Rendazo.MeinGeld.LetsTrade.Constanten
{
    /// <summary>
    /// Erfragt, ob ein Auftrag den Bankdialog offen halten soll, und mit welchem Dialogzustand er weitermacht.
    /// </summary>
    public class HoldConnectionEventArgs : EventArgs
    {
        public bool HoldConnection { get; set; }

        public IDialogParameters DialogParameters { get; set; }
    }

    /// <summary>
    /// Gibt den Dialogzustand nach einem Auftrag zurück, damit der nächste Auftrag denselben Bankdialog nutzt.
    /// </summary>
    public class SaveHoldConnectionEventArgs : EventArgs
    {
        public IDialogParameters DialogParameters { get; set; }
    }
}
