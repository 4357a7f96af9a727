/*
 * Carries one SplitItem as event data, exposed as a single settable property on top of EventArgs.
 */
using System;

namespace Rendazo.MeinGeld.Services.Dialogs.SplitDialog
{
    public class SingleItemCategoryChangedEventArgs : EventArgs
    {
        #region Public Properties

        public SplitItem SplitItem { get; set; }

        #endregion Public Properties
    }
}
