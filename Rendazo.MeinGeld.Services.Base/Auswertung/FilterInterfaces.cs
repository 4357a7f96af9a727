namespace Rendazo.MeinGeld.Services.Auswertung.Interfaces.Filter
{
    using System;
    using Rendazo.Utils.Classes.StreamWriterReader;

    /// <summary>
    /// Erzeugt Filterobjekte.
    /// </summary>
    public partial interface IFilterFactory
    {
        /// <summary>
        /// Erstellt ein neues Filterobjekt des Typs <typeparamref name="T"/>.
        /// </summary>
        T CreateObject<T>() where T : class;
    }

    /// <summary>
    /// Verwaltet die Fabrik der Filterobjekte.
    /// </summary>
    public partial interface IFilterFactoryManager
    {
        /// <summary>
        /// Die Fabrik der Filterobjekte.
        /// </summary>
        IFilterFactory FilterFactory { get; }
    }

    /// <summary>
    /// Ein zusammengesetzter Filter einer Auswertung, der sich in einen Datenstrom schreiben lässt.
    /// </summary>
    public partial interface IAggregateFilter
    {
        /// <summary>Kennung des Filters.</summary>
        Guid Guid { get; set; }

        /// <summary>Vom Anwender vergebener Name.</summary>
        string NameManualGiven { get; set; }

        /// <summary>Der Manager, über den der Filter seine Teilfilter erzeugt.</summary>
        IFilterFactoryManager FilterFactoryManager { get; set; }

        /// <summary>Schreibt den Filter.</summary>
        void Serialize(BStreamWriter writer);

        /// <summary>Liest den Filter; <paramref name="version"/> -1: Version steht im Strom.</summary>
        void Deserialize(BStreamReader reader, int version);
    }

    /// <summary>
    /// Ein gespeicherter Filter.
    /// </summary>
    public partial interface IUserFilter
    {
        /// <summary>Kennung des Filters.</summary>
        Guid Guid { get; set; }

        /// <summary>Name des Filters.</summary>
        string Name { get; set; }

        /// <summary>Stellt den gespeicherten Filter wieder her.</summary>
        IAggregateFilter GetFilter<T>(IFilterFactoryManager manager) where T : class, IAggregateFilter;

        /// <summary>Speichert den Filter.</summary>
        void SetFilter(IAggregateFilter filterOption);
    }
}
