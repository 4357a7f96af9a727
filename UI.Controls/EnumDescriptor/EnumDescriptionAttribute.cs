using System;
using System.Reflection;

namespace Rendazo.UI.Controls.EnumDescriptor
{
    /// <summary>
    /// Anzeigetext eines Enum-Werts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDescriptionAttribute : Attribute
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="description">Anzeigetext</param>
        public EnumDescriptionAttribute(string description)
        {
            Description = description;
        }

        /// <summary>Anzeigetext</summary>
        public string Description { get; }

        /// <summary>
        /// Anzeigetext des Werts, ohne Attribut sein Name.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            if (value == null)
            {
                return null;
            }
            FieldInfo field = value.GetType().GetField(value.ToString());
            return field?.GetCustomAttribute<EnumDescriptionAttribute>()?.Description ?? value.ToString();
        }
    }
}
