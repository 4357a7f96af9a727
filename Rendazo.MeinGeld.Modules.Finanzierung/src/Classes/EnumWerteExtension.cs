using System;
using System.Linq;
using System.Windows.Markup;
using Rendazo.MeinGeld.Services.Base.Helper;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Classes
{
	/// <summary>
	/// Liefert die Werte eines Enums als Auswahlliste einer ComboBox (SelectedValuePath "Wert",
	/// DisplayMemberPath "Text"); gleiche Werte unter mehreren Namen erscheinen einmal.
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
			return Enum.GetValues(EnumType).Cast<Enum>().Distinct()
			           .Select(wert => new EnumWert(wert, EnumHelper.ConvertEnumToString(wert)))
			           .ToArray();
		}
	}

	/// <summary>
	/// Ein Eintrag der Auswahlliste: der Wert und sein Anzeigetext.
	/// </summary>
	public class EnumWert
	{
		public EnumWert(Enum wert, string text)
		{
			Wert = wert;
			Text = text;
		}

		public Enum Wert { get; }

		public string Text { get; }
	}
}
