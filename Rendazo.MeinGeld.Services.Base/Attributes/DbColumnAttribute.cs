namespace Rendazo.MeinGeld.Constanten
{
    using System;

    /// <summary>
    /// Wie der Wert einer Spalte entsteht.
    /// </summary>
    public enum StoreGeneratedPattern
    {
        /// <summary>Vom Programm geschrieben.</summary>
        None,

        /// <summary>Schlüssel, beim Einfügen vergeben.</summary>
        Identity,

        /// <summary>Von der Datenbank berechnet (z.B. Zeitstempel).</summary>
        Computed,
    }

    /// <summary>
    /// Ordnet eine Eigenschaft einer Tabellenspalte zu.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class DbColumnAttribute : Attribute
    {
        /// <summary>
        /// Spalte, deren Wert das Programm schreibt.
        /// </summary>
        public DbColumnAttribute(string columnName)
            : this(columnName, StoreGeneratedPattern.None)
        {
        }

        /// <summary>
        /// Spalte mit Angabe, wie ihr Wert entsteht.
        /// </summary>
        public DbColumnAttribute(string columnName, StoreGeneratedPattern storeGeneratedPattern)
        {
            ColumnName = columnName;
            StoreGeneratedPattern = storeGeneratedPattern;
        }

        /// <summary>Name der Spalte.</summary>
        public string ColumnName { get; private set; }

        /// <summary>Wie der Wert der Spalte entsteht.</summary>
        public StoreGeneratedPattern StoreGeneratedPattern { get; private set; }
    }
}
