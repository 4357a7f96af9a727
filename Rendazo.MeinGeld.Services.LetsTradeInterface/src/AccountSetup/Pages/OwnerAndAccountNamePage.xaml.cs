/*
 * WPF page that adds no logic; the constructor only builds the markup-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Pages;

public partial class OwnerAndAccountNamePage : Page
{
    public OwnerAndAccountNamePage()
    {
        InitializeComponent();
    }
}
