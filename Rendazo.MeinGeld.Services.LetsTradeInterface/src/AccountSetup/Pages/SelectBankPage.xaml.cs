/*
 * WPF page that builds its markup-defined content and passes focus to an element once that element
 * has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using Rendazo.UI.Controls;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Pages;

public partial class SelectBankPage : Page
{
    public SelectBankPage()
    {
        InitializeComponent();
    }
        
    /// <summary>
    /// Loaded handler; the as-cast gives null when the sender is not a UIElement, and that null is
    /// passed on unchanged.
    /// </summary>
    private void FrameworkElement_OnLoaded(object sender, RoutedEventArgs e)
    {
        FocusHelper.Focus(sender as UIElement);
    }
}
