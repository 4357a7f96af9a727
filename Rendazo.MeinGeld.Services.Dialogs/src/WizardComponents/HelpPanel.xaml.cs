/*
 * Code-behind for a help control with one dependency property, HelpText, typed as object so any
 * value can be assigned to it.
 */
#region

using System.Windows;
using System.Windows.Controls;

#endregion

namespace Rendazo.MeinGeld.Services.Dialogs.WizardComponents
{
	/// <summary>
	/// Interaction logic for HelpPanel.xaml
	/// </summary>
	public partial class HelpPanel : UserControl
	{
		public HelpPanel()
		{
			this.InitializeComponent();
		}


		public object HelpText
		{
			get { return ( object ) this.GetValue( HelpTextProperty ); }
			set { this.SetValue( HelpTextProperty, value ); }
		}

		/// <summary>
		/// Although the property is typed object, its default is an empty string.
		/// </summary>
		public static readonly DependencyProperty HelpTextProperty =
			DependencyProperty.Register( "HelpText", typeof( object ), typeof( HelpPanel ), new PropertyMetadata( string.Empty ) );
	}
}
