/*
 * Code-behind for a WPF page whose content is defined entirely in its XAML and loaded by
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Pages
{
    public partial class CreditcardPage : Page
    {
        public CreditcardPage()
        {
            InitializeComponent();
        }
    }
}
