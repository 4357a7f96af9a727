using System;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    /// <summary>
    /// Teilt eine gegebene Jahresrate neu in Zins und Tilgung auf: die Rate bleibt gleich; wird der
    /// Nominalzins geändert, folgt die Anfangstilgung, und umgekehrt. Grundlage ist der
    /// Darlehensbetrag (inkl. mitfinanzierter Gebühren), den der Kredit liefert.
    /// </summary>
    public class ZinsTilgungViewModel : DialogBaseViewModel
    {
        #region Fields

        private double _nominalzins;
        private double _anfangstilgung;

        #endregion

        #region Constructors

        /// <param name="value">Kopie des Kredits</param>
        /// <param name="rate">Rate pro Jahr</param>
        /// <param name="minDate">Vertragsabschluss des Kredits</param>
        /// <param name="tilgproz">bisherige Anfangstilgung in %</param>
        /// <param name="nomz">bisheriger Nominalzins in %</param>
        public ZinsTilgungViewModel(IHypo value, double rate, DateTime minDate, double tilgproz, double nomz)
        {
            Rate = rate;
            Vertragsabschluss = minDate;
            Darlehensbetrag = value.GetAZSum();
            _nominalzins = nomz;
            _anfangstilgung = tilgproz;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Rate pro Jahr (bleibt fest)
        /// </summary>
        public double Rate { get; }

        /// <summary>
        /// Vertragsabschluss des Kredits
        /// </summary>
        public DateTime Vertragsabschluss { get; }

        /// <summary>
        /// Darlehensbetrag inkl. mitfinanzierter Gebühren, auf den sich Zins und Tilgung beziehen
        /// </summary>
        public double Darlehensbetrag { get; }

        /// <summary>
        /// Nominalzins in %; die Anfangstilgung folgt so, dass die Rate gleich bleibt.
        /// </summary>
        public double Nominalzins
        {
            get => _nominalzins;
            set
            {
                _nominalzins = value;
                OnPropertyChanged(nameof(Nominalzins));
                if (Darlehensbetrag > 0)
                {
                    _anfangstilgung = Rate * 100 / Darlehensbetrag - _nominalzins;
                    OnPropertyChanged(nameof(Anfangstilgung));
                }
            }
        }

        /// <summary>
        /// Anfangstilgung in %; der Nominalzins folgt so, dass die Rate gleich bleibt.
        /// </summary>
        public double Anfangstilgung
        {
            get => _anfangstilgung;
            set
            {
                _anfangstilgung = value;
                OnPropertyChanged(nameof(Anfangstilgung));
                if (Darlehensbetrag > 0)
                {
                    _nominalzins = Rate * 100 / Darlehensbetrag - _anfangstilgung;
                    OnPropertyChanged(nameof(Nominalzins));
                }
            }
        }

        #endregion
    }
}
