/*
 * Holds the name typed into a "save as" dialog, along with the maximum length given by the caller.
 */
namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    using Rendazo.MeinGeld.Services.Base.BaseViewModel;

    public class SpeichernUnterViewModel : DialogBaseViewModel
    {
        private string _bezeichnung;
        public string Bezeichnung
        {
            get { return _bezeichnung; }
            set { _bezeichnung = value; this.OnPropertyChanged(); }
        }

        /// <summary>
        /// Set once from the constructor argument and exposed for the view to read.
        /// </summary>
        public int BezeichnungMaxLength { get; }

        public SpeichernUnterViewModel(string bezeichnung, int maxLength)
        {
            this.BezeichnungMaxLength = maxLength;
            this.Bezeichnung = bezeichnung;
        }
    }
}
