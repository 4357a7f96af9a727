using System;

namespace Rendazo.UI.Controls
{
    /// <summary>
    /// Anfrage eines Auswahlsteuerelements nach einem neuen Eintrag, wenn der Anwender einen Wert eingibt, den die Liste nicht enthält.
    /// </summary>
    public class CreateNewItemEventArgs : EventArgs
    {
        /// <summary>
        /// Der neue Eintrag, den der Behandler liefert
        /// </summary>
        public object NewItem { get; set; }

        /// <summary>
        /// Der Behandler hat den Eintrag geliefert; das Steuerelement legt keinen eigenen an
        /// </summary>
        public bool Handled { get; set; }
    }
}
