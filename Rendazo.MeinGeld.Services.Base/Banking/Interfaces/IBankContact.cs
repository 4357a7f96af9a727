namespace Rendazo.Banking.Adapter.Interfaces
{
    /// <summary>
    /// Ein Bankkontakt (Zugang zu einer Bank) mit dem Adapter, der ihn bedient.
    /// </summary>
    public interface IBankContact
    {
        string ContactId { get; set; }

        /// <summary>Kontakt im Format des Banking-Kerns.</summary>
        string ContactBLOB { get; set; }

        /// <summary>Zustand eines offen gehaltenen Bankdialogs; vor einer Abfrage gesetzt, danach vom Adapter erneuert.</summary>
        object DialogParameters { get; set; }

        object AdditionalCacheData { get; set; }

        IBankingAdapterBase BankingAdapter { get; }
    }
}
