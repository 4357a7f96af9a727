namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Attributes
{
    using System;
    using System.Data;

    /// <summary>Ob Änderungen einer Eigenschaft verfolgt werden.</summary>
    public enum CTrack
    {
        False,
        True,
    }

    /// <summary>Besondere Rolle eines automatisch vergebenen Werts.</summary>
    public enum Special
    {
        None,
        PrimaryKey,
    }

    /// <summary>Markiert das Feld, das den Wert einer Eigenschaft hält.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class BackingFieldAttribute : Attribute
    {
    }

    /// <summary>Markiert ein Feld, dessen Spalte NULL erlaubt.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class NullableBackingFieldAttribute : Attribute
    {
    }

    /// <summary>Größte Länge eines Textes in der Spalte.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class MaxLengthAttribute : Attribute
    {
        public MaxLengthAttribute(int length)
        {
            Length = length;
        }

        public int Length { get; private set; }
    }

    /// <summary>SQL-Typ der Spalte.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class SqlTypeInfoAttribute : Attribute
    {
        public SqlTypeInfoAttribute(SqlDbType sqlDbType)
        {
            SqlDbType = sqlDbType;
        }

        public SqlDbType SqlDbType { get; private set; }

        /// <summary>Länge der Spalte.</summary>
        public int Size { get; set; }

        /// <summary>true bei fester Länge (z.B. Zeitstempel).</summary>
        public bool IsFixedLength { get; set; }
    }

    /// <summary>Ob Änderungen der Eigenschaft verfolgt werden.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class TrackChangesAttribute : Attribute
    {
        public TrackChangesAttribute(CTrack track)
        {
            Track = track;
        }

        public CTrack Track { get; private set; }
    }

    /// <summary>Der Wert wird beim Einfügen fortlaufend vergeben.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class AutoIncrementValueAttribute : Attribute
    {
    }

    /// <summary>Rolle eines automatisch vergebenen Werts.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class AutoValueTypeAttribute : Attribute
    {
        public AutoValueTypeAttribute(Special special)
        {
            Special = special;
        }

        public Special Special { get; private set; }
    }

    /// <summary>Der Wert ist ein automatisch gesetzter Zeitstempel.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class AutoValueTimeStampAttribute : Attribute
    {
    }

    /// <summary>Die Spalte trägt die Zeilenversion.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class RowVersionAttribute : Attribute
    {
    }

    /// <summary>Die Klasse übernimmt Texte aus den Ressourcen.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplyResourcesAttribute : Attribute
    {
    }

    /// <summary>Feldgrößen für die Anzeige.</summary>
    public static class VisualParameters
    {
        /// <summary>Breite eines Feldes für einen kurzen Text.</summary>
        public const int CFeldGroesseStringKlein = 50;

        /// <summary>Breite eines Feldes für einen langen Text.</summary>
        public const int CFeldGroesseLangerString = 255;
    }

    /// <summary>Anzeigeangaben einer Eigenschaft: Breite, Feldgröße, Tooltip-Schlüssel und Text.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class VisualParametersAttribute : Attribute
    {
        public VisualParametersAttribute(int width)
            : this(width, 0, null, null)
        {
        }

        public VisualParametersAttribute(int width, int size, string tooltipKey, string text)
        {
            Width = width;
            Size = size;
            TooltipKey = tooltipKey;
            Text = text;
        }

        public int Width { get; private set; }

        public int Size { get; private set; }

        public string TooltipKey { get; private set; }

        public string Text { get; private set; }
    }
}
