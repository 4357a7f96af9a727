/*
 * Code-behind for the split booking dialog window, which only loads its XAML.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Services.Dialogs.SplitDialog
{
    public partial class SplitbuchungDialogView : WindowExtHost
    {
        public SplitbuchungDialogView()
        {
            InitializeComponent();
        }
    }
}
