/*
 * Notes dialog that loads its text from the given building-block view model when it is built and
 * writes the text back when it closes. The static Counter is increased by each constructor call
 * and set back to 0 on every close. Name and Text raise a change notification with null instead of
 * a property name.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    public class NotizenViewModel : DialogBaseViewModel
    {
        #region Static props / methodes

        /// <summary>
        /// Counts the instances created since the last close, across all instances.
        /// </summary>
        public static int Counter { get; private set; }

        #endregion

        #region Fields

        private readonly BausteinBaseViewModel _vm;

        #endregion

        #region Constructors

        public NotizenViewModel(string name, BausteinBaseViewModel vm)
        {
            _vm = vm;
            Name = name;
            Text = _vm.GetNotizen();
            Counter++;
        }

        #endregion

        #region Properties

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged(null);
            }
        }

        private string _text;
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                OnPropertyChanged(null);
            }
        }

        #endregion

        #region Command behavior

        public override bool OnClosing(bool? result)
        {
            // The text is written back whatever dialog result is passed in, before the base
            // closing logic runs.
            _vm.SetNotizen(Text);
            Counter = 0;
            return base.OnClosing(result);
        }
        #endregion

        #region Help methodes

        public static void Close()
        {

        }
        #endregion
    }
}
