/*
 * Dialog that finds the nominal rate matching an entered effective rate, using FindNomByEffz on
 * the loan passed in, with AlteMethode passed through as a flag. The numeric result is kept in the
 * public MyNomz for the caller, and a formatted copy is shown in Nominalzins. The OK button is
 * only enabled after a search that returns a non-negative value.
 */
using System.Globalization;
using System.Windows.Input;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using System.Windows;
using Microsoft.Practices.Prism.Commands;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    public class NominalzinsViewModel : DialogBaseViewModel
    {
        #region Fields

        private readonly IHypo aHypo;
        public double MyNomz;

        #endregion

        #region Constructors

        public NominalzinsViewModel(IHypo value)
        {
            // OK stays disabled until Berechnen has produced a usable rate.
            OkEnabel = false;
            aHypo = value;
            BerechnenCommand = new DelegateCommand<object>(Berechnen_Execute);

        }

        #endregion

        #region Commands

        public DelegateCommand<object> BerechnenCommand { get; set; }

        #endregion

        #region Properties

        private double _effektivzins;
        public double Effektivzins
        {
            get { return _effektivzins; }
            set
            {
                _effektivzins = value;
                OnPropertyChanged();
            }
        }

        private bool _alteMethode;
        public bool AlteMethode
        {
            get { return _alteMethode; }
            set
            {
                _alteMethode = value;
                OnPropertyChanged();
            }
        }

        private string _nominalzins;
        public string Nominalzins
        {
            get { return _nominalzins; }
            set
            {
                _nominalzins = value;
                OnPropertyChanged();
            }
        }

        private bool _okenabel;

        public bool OkEnabel
        {
            get { return _okenabel; }
            set
            {
                _okenabel = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Command behavior

        private void Berechnen_Execute(object obj)
        {
            Mouse.SetCursor(Cursors.Wait);
            MyNomz = aHypo.FindNomByEffz(Effektivzins, AlteMethode);
            // A negative value counts as no result: the display shows "?" and OK is disabled
            // again.
            if (MyNomz < 0)
            {
                Nominalzins = "?";
                OkEnabel = false;
            }
            else
            {
                // Shows five decimals in the current culture followed by " %"; the "#" pattern
                // drops a leading zero, so 0.5 is shown as ".50000 %" with the culture's
                // separator.
                Nominalzins = MyNomz.ToString("#.00000", CultureInfo.CurrentCulture) + " %";
                OkEnabel = true;
            }
            Mouse.SetCursor(Cursors.Arrow);
        }
        #endregion
    }
}
