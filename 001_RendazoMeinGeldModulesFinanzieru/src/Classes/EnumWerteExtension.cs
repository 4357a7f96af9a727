using System;
using System.Linq;
using System.Windows.Markup;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Classes
{
	/// <summary>
	/// Liefert die Werte eines Enums als Auswahlliste einer ComboBox; gleiche Werte unter
	/// mehreren Namen erscheinen einmal.
	/// </summary>
	public class EnumWerteExtension : MarkupExtension
	{
		public EnumWerteExtension()
		{
		}

		public EnumWerteExtension(Type enumType)
		{
			EnumType = enumType;
		}

		public Type EnumType { get; set; }

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return Enum.GetValues(EnumType).Cast<object>().Distinct().ToArray();
		}
	}
}
