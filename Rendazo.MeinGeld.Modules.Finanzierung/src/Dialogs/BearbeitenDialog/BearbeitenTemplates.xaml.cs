using System.Windows;
using System.Windows.Controls;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog
{
	/// <summary>
	/// Ansichten der Seiten des Bearbeiten-Dialogs und der Übersichten; die Tabellen der Seiten melden neue
	/// und bearbeitete Zeilen an das ViewModel des Bausteins.
	/// </summary>
	public partial class BearbeitenTemplates : ResourceDictionary
	{
		public BearbeitenTemplates()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Eine neue Sondertilgung beginnt am Vertragsabschluss der Hypothek.
		/// </summary>
		private void SonderZahlungen_OnInitializingNewItem(object sender, InitializingNewItemEventArgs e)
		{
			((sender as FrameworkElement)?.DataContext as HypoViewModel)?.OnInitializingNewItem(e, sender);
		}

		/// <summary>
		/// Nach dem Bearbeiten einer Zeile rechnet der Bausparvertrag seine Ansparphase neu.
		/// </summary>
		private void BausparGrid_OnRowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
		{
			((sender as FrameworkElement)?.DataContext as BausparvertragViewModel)?.OnRowEditEnding(e, sender);
		}
	}
}
