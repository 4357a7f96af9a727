using System;
using System.Collections.Generic;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Was das Onlinebanking von den Währungen braucht.
    /// </summary>
    public partial interface IWaehrungsCache
    {
        /// <summary>
        /// Ein Schritt der Kursaktualisierung ist erledigt
        /// </summary>
        event EventHandler ReportProgress;

        /// <summary>
        /// Anzahl der Schritte der Kursaktualisierung
        /// </summary>
        event EventHandler<MaxProgressEventArgs> ReportMaxProgress;

        /// <summary>
        /// Die Währung mit dem Kürzel (z. B. "USD"), null, wenn es keine gibt
        /// </summary>
        Waehrung WaehrungByKuerzel(string kuerzel);

        /// <summary>
        /// Speichert den Kurs der Währung für den Tag (ersetzt einen Kurs desselben Tages)
        /// </summary>
        void SetKursForDate(Waehrung waehrung, DateTime datum, decimal kurs);

        /// <summary>
        /// Die Fremdwährungen, in denen Konten geführt werden
        /// </summary>
        IEnumerable<Waehrung> GetUsedCurrencies();

        /// <summary>
        /// Aktualisiert die Kurse der Fremdwährungen über den Kursdienst
        /// </summary>
        bool AktualisiereWaehrungen(bool nurGehaltene);

        /// <summary>
        /// Aktualisiert die Kurse der Fremdwährungen über den Kursdienst; <paramref name="anzahl"/> Währungen, <paramref name="aktualisiert"/> gespeicherte Kurse
        /// </summary>
        bool AktualisiereWaehrungen(bool nurGehaltene, out int anzahl, out int aktualisiert);
    }
}
