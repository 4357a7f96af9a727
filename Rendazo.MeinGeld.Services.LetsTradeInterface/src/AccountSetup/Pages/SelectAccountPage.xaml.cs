/*
 * WPF page whose code-behind only loads its markup in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Pages;

public partial class SelectAccountPage : Page
{
    public SelectAccountPage()
    {
        InitializeComponent();
    }
}
