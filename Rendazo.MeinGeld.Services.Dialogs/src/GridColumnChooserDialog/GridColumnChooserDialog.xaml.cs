/*
 * Builds this WPF element's visual content from its paired XAML markup whenever an instance is
 * constructed.
 */
using System.Windows;

namespace Rendazo.MeinGeld.Services.Dialogs.GridColumnChooserDialog
{
    /// <summary>
    /// Interaction logic for GridColumnChooserDialog.xaml
    /// </summary>
    public partial class GridColumnChooserDialog
    {
        public GridColumnChooserDialog()
        {
            // Loads the XAML markup; elements named in it stay null until this runs.
            InitializeComponent();
        }
    }
}
