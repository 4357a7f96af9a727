namespace Rendazo.MeinGeld.Services.BaseServices.Attributes
{
    using System;

    /// <summary>
    /// Beschreibt die Tabellenspalte hinter einer Eigenschaft einer POCO-Klasse.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class PocoAttribute : Attribute
    {
        /// <summary>
        /// Name der Spalte.
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// Länge der Spalte als Text, z.B. "512".
        /// </summary>
        public string FieldLength { get; set; }

        /// <summary>
        /// Datentyp der Spalte, z.B. "NVARCHAR".
        /// </summary>
        public string DbType { get; set; }
    }
}
