/*
 * Code-behind for a WPF page that loads its XAML content and, when an element it handles raises
 * Loaded, hands that element to FocusHelper.Focus.
 */
using Rendazo.UI.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Pages
{
    public partial class CurrencyAndAccountNumberPage : Page
    {
        public CurrencyAndAccountNumberPage()
        {
            InitializeComponent();
        }

        private void FrameworkElement_OnLoaded(object sender, RoutedEventArgs e)
        {
            FocusHelper.Focus(sender as UIElement);
        }
    }
}
