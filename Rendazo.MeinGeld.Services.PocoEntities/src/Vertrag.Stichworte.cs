namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Rendazo.MeinGeld.Services.PocoEntities.Interface;

    /// <summary>
    /// Stichworte des Vertrags: Vertragstyp legt fest, welche Stichworte es gibt, VertragKeywords hält die Werte.
    /// </summary>
    public partial class Vertrag : IKeywordTarget
    {
        #region Felder

        private string _searchHelper;
        private Dictionary<string, object> _dynamicKeywords;

        #endregion Felder

        #region IKeywordTarget

        /// <summary>
        /// Die Definition der Stichworte: Vertragstyp.
        /// </summary>
        public IKeywordDefinition KeywordDefinition
        {
            get { return Vertragstyp; }
        }

        /// <summary>
        /// Die Stichwortwerte des Vertrags.
        /// </summary>
        public IEnumerable<IKeywordValueProvider> KeywordValueCollection
        {
            get { return VertragKeywords; }
        }

        /// <summary>
        /// Löscht alle Stichwortwerte des Vertrags.
        /// </summary>
        public void ClearKeywordValueCollection()
        {
            var repository = UnitOfWork != null ? GetRepository<VertragKeyword>() : null;
            foreach (var wert in VertragKeywords.ToList())
            {
                VertragKeywords.Remove(wert);
                if (repository != null)
                {
                    repository.Delete(wert);
                }
            }
            UpdateDynamicKeywords();
        }

        /// <summary>
        /// Legt einen neuen Stichwortwert für das Vertrag an.
        /// </summary>
        public IKeywordValueProvider CreateKeywordValueProvider()
        {
            var wert = UnitOfWork != null ? UnitOfWork.CreateObject<VertragKeyword>() : new VertragKeyword();
            VertragKeywords.Add(wert);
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

        #region ISearchHelper

        /// <summary>
        /// Der Suchtext: Bezeichnung, Vertragsnummer, Kundennummer, Notiz und die Stichwortwerte, klein geschrieben.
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
            var teile = new List<string> { Bezeichnung, Vertragsnummer, Kundennummer, Notiz };
            teile.AddRange(KeywordValueCollection.Select(w => w.Wert));
            _searchHelper = string.Join(" ", teile.Where(t => !string.IsNullOrWhiteSpace(t))).ToLower(CultureInfo.CurrentCulture);
        }

        #endregion ISearchHelper
    }
}
