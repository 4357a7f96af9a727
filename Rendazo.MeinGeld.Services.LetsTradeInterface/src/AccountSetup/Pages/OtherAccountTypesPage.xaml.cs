/*
 * WPF page whose code-behind only builds its content from the markup; all layout and behaviour
 * live outside this class.
 */
using Microsoft.Practices.Prism.Mvvm;
using System.Windows;
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Pages;

public partial class OtherAccountTypesPage : Page
{
    public OtherAccountTypesPage()
    {
        InitializeComponent();
    }
}
