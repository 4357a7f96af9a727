using Microsoft.Practices.Prism.Commands;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Commands.PaymentTransactionCommands
{
    /// <summary>
    /// Programmweiter Befehl für Zahlungsaufträge (anlegen, ändern, löschen); der Zahlungsverkehr meldet seine Ausführung an <see cref="Command"/> an.
    /// </summary>
    public static class PaymentTransactionCommand
    {
        /// <summary>
        /// Der Befehl, an dem sich die Bearbeitung der Zahlungsaufträge anmeldet
        /// </summary>
        public static CompositeCommand Command { get; } = new CompositeCommand();

        /// <summary>
        /// Führt den Befehl für den Auftrag aus
        /// </summary>
        public static void Execute(PaymentTransactionCommandArgs args)
        {
            Command.Execute(args);
        }
    }

    /// <summary>
    /// Was mit einem Zahlungsauftrag geschehen soll.
    /// </summary>
    public class PaymentTransactionCommandArgs
    {
        /// <summary>
        /// Konto des Auftrags
        /// </summary>
        public Konto Konto { get; set; }

        /// <summary>
        /// Der Auftrag (Termin)
        /// </summary>
        public Termin Termin { get; set; }

        /// <summary>
        /// Geschäftsvorfall, mit dem der Auftrag an die Bank geht
        /// </summary>
        public TransactionType TransactionType { get; set; }

        /// <summary>
        /// Die Aufgabe
        /// </summary>
        public PaymentTransactionTask Task { get; set; }
    }

    /// <summary>
    /// Aufgaben für einen Zahlungsauftrag.
    /// </summary>
    public enum PaymentTransactionTask
    {
        /// <summary>
        /// Den Auftrag ändern
        /// </summary>
        Aendern
    }
}
