namespace Rendazo.MeinGeld.Services.Base.Helper
{
    using System;
    using System.ComponentModel;
    using System.Reflection;

    /// <summary>
    /// Anzeigetexte für Enum-Werte.
    /// </summary>
    public static partial class EnumHelper
    {
        #region Methoden

        /// <summary>
        /// Liefert den Anzeigetext eines Enum-Werts: die <see cref="DescriptionAttribute"/> des Members, sonst
        /// seinen Namen, in dem '_' als Leerzeichen steht. Ein Wert ohne Member liefert seine Zahl.
        /// </summary>
        /// <param name="value">Der Wert</param>
        /// <returns>Der Text; leer für null.</returns>
        public static string ConvertEnumToString(Enum value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            var name = Enum.GetName(value.GetType(), value);
            if (name == null)
            {
                return value.ToString();
            }

            var field = value.GetType().GetField(name, BindingFlags.Public | BindingFlags.Static);
            var description = field?.GetCustomAttribute<DescriptionAttribute>();
            return description != null ? description.Description : name.Replace('_', ' ');
        }

        #endregion Methoden
    }
}
