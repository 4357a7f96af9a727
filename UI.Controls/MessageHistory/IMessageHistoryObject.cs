namespace Rendazo.UI.Controls
{
    using System;

    /// <summary>
    /// Art einer Meldung im Meldungsverlauf.
    /// </summary>
    public enum HistoryMessageType
    {
        Information = 0,
        Info = 1,
        Notification = 2,
        Status = 3,
        Success = 4,
        SuccessFull = 5,
        Warning = 6,
        WarningRegion = 7,
        Error = 8,
        ErrorRegion = 9,
        Failure = 10,
    }

    /// <summary>
    /// Eine Meldung im Meldungsverlauf des Programms.
    /// </summary>
    public interface IMessageHistoryObject
    {
        /// <summary>Der Text der Meldung.</summary>
        string Message { get; }

        /// <summary>Die Art der Meldung.</summary>
        HistoryMessageType MessageType { get; }

        /// <summary>Zeitpunkt der Meldung.</summary>
        DateTime Date { get; }

        /// <summary>Ob die Einzelheiten angezeigt werden.</summary>
        bool ShowDetails { get; set; }

        /// <summary>Ob die Meldung gelesen ist.</summary>
        bool IsRead { get; set; }
    }

    /// <summary>
    /// Nennt die Tabelle, deren Zeilen eine Klasse darstellt.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ImplementsTableAttribute : Attribute
    {
        /// <param name="tableName">Name der Tabelle.</param>
        public ImplementsTableAttribute(string tableName)
        {
            TableName = tableName;
        }

        /// <summary>Name der Tabelle.</summary>
        public string TableName { get; private set; }
    }
}
