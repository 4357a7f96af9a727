/*
 * WPF page with no own logic; the constructor only builds its markup-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Pages;

public partial class SelectHypothekPage : Page
{
    public SelectHypothekPage()
    {
        InitializeComponent();
    }
}
