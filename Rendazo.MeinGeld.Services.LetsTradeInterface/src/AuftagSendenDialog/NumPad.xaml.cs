/*
 * Code-behind of a WPF user control; the constructor only loads its XAML layout.
 */
namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog
{
    using System.Windows.Controls;

    public partial class NumPad : UserControl
    {
        public NumPad()
        {
            InitializeComponent();
        }
    }
}
