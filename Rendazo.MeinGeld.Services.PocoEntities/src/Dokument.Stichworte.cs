namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Rendazo.MeinGeld.Services.PocoEntities.Interface;

    /// <summary>
    /// Stichworte des Dokuments: DokumentArt legt fest, welche Stichworte es gibt, DokumentKeywords hält die Werte.
    /// </summary>
    public partial class Dokument : IKeywordTarget
    {
        #region Felder

        private string _searchHelper;
        private Dictionary<string, object> _dynamicKeywords;

        #endregion Felder

        #region IKeywordTarget

        /// <summary>
        /// Die Definition der Stichworte: DokumentArt.
        /// </summary>
        public IKeywordDefinition KeywordDefinition
        {
            get { return DokumentArt; }
        }

        /// <summary>
        /// Die Stichwortwerte des Dokuments.
        /// </summary>
        public IEnumerable<IKeywordValueProvider> KeywordValueCollection
        {
            get { return DokumentKeywords; }
        }

        /// <summary>
        /// Löscht alle Stichwortwerte des Dokuments.
        /// </summary>
        public void ClearKeywordValueCollection()
        {
            var repository = UnitOfWork != null ? GetRepository<DokumentKeyword>() : null;
            foreach (var wert in DokumentKeywords.ToList())
            {
                DokumentKeywords.Remove(wert);
                if (repository != null)
                {
                    repository.Delete(wert);
                }
            }
            UpdateDynamicKeywords();
        }

        /// <summary>
        /// Legt einen neuen Stichwortwert für das Dokument an.
        /// </summary>
        public IKeywordValueProvider CreateKeywordValueProvider()
        {
            var wert = UnitOfWork != null ? UnitOfWork.CreateObject<DokumentKeyword>() : new DokumentKeyword();
            DokumentKeywords.Add(wert);
            return wert;
        }

        /// <summary>
        /// Die Stichwortwerte nach dem Namen ihres Stichworts: der Text, sonst das Datum, der Betrag oder die
        /// Adresse.
        /// </summary>
        public object DynamicKeywordPropertyProvider
        {
            get
            {
                if (_dynamicKeywords == null)
                {
                    UpdateDynamicKeywords();
                }
                return _dynamicKeywords;
            }
        }

        /// <summary>
        /// Baut <see cref="DynamicKeywordPropertyProvider"/> aus den aktuellen Werten neu auf.
        /// </summary>
        public void UpdateDynamicKeywords()
        {
            var werte = new Dictionary<string, object>(StringComparer.CurrentCultureIgnoreCase);
            foreach (var wert in KeywordValueCollection.Where(w => w.Keyword != null && !string.IsNullOrEmpty(w.Keyword.Name)))
            {
                werte[wert.Keyword.Name] = (object)wert.Wert ?? (object)wert.Datum ?? (object)wert.Betrag ?? wert.Adresse;
            }
            _dynamicKeywords = werte;
            _searchHelper = null;
            OnPropertyChanged(null, nameof(DynamicKeywordPropertyProvider));
        }

        #endregion IKeywordTarget

        #region Anzeige

        /// <summary>
        /// Name der Dokumentart; leer ohne Dokumentart.
        /// </summary>
        public string DokumentArtString
        {
            get { return DokumentArt == null ? string.Empty : DokumentArt.Name; }
        }

        /// <summary>
        /// Die Zuordnungen des Dokuments zu Buchungen, Adressen, Konten usw.
        /// </summary>
        public IEnumerable<DokumentZuordnung> ZuordnungSet
        {
            get { return DokumentZuordnungs; }
        }

        #endregion Anzeige

        #region ISearchHelper

        /// <summary>
        /// Der Suchtext: Name, Dateiname, Notiz und die Stichwortwerte, klein geschrieben.
        /// </summary>
        public string SearchHelper
        {
            get
            {
                if (_searchHelper == null)
                {
                    CreateSearchHelper();
                }
                return _searchHelper;
            }
        }

        /// <summary>
        /// Baut den Suchtext neu auf.
        /// </summary>
        public void CreateSearchHelper()
        {
            var teile = new List<string> { Name, Dateiname, Notiz };
            teile.AddRange(KeywordValueCollection.Select(w => w.Wert));
            _searchHelper = string.Join(" ", teile.Where(t => !string.IsNullOrWhiteSpace(t))).ToLower(CultureInfo.CurrentCulture);
        }

        #endregion ISearchHelper
    }
}
