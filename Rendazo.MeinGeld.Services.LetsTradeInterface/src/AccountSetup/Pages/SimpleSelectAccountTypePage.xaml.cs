/*
 * WPF page whose code-behind only builds its markup-defined content in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Pages;

public partial class SimpleSelectAccountTypePage : Page
{
    public SimpleSelectAccountTypePage()
    {
        InitializeComponent();
    }
}
