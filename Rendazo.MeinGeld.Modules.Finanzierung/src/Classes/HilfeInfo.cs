using System;
using System.Windows;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Classes
{
	/// <summary>
	/// Angefügte Eigenschaft für die Eingabefelder der Assistentenseiten und Dialogseiten: bekommt
	/// ein Feld den Fokus, so wird der Schlüssel an BausteinBaseViewModel.OnGotFocus übergeben, das
	/// den Hilfetext aus der Hilfedatei des Bausteins in Info stellt.
	/// </summary>
	public static class HilfeInfo
	{
		#region Key

		public static readonly DependencyProperty KeyProperty =
			DependencyProperty.RegisterAttached("Key", typeof(string), typeof(HilfeInfo), new PropertyMetadata(null, OnKeyChanged));

		public static string GetKey(DependencyObject obj)
		{
			return (string)obj.GetValue(KeyProperty);
		}

		public static void SetKey(DependencyObject obj, string value)
		{
			obj.SetValue(KeyProperty, value);
		}

		#endregion

		#region EventHandler

		private static void OnKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is UIElement element)
			{
				element.GotFocus -= OnElementGotFocus;
				if (e.NewValue != null)
				{
					element.GotFocus += OnElementGotFocus;
				}
			}
		}

		private static void OnElementGotFocus(object sender, RoutedEventArgs e)
		{
			var element = (FrameworkElement)sender;
			if (element.DataContext is BausteinBaseViewModel viewModel)
			{
				viewModel.OnGotFocus(sender, EventArgs.Empty, GetKey(element));
			}
		}

		#endregion
	}
}
