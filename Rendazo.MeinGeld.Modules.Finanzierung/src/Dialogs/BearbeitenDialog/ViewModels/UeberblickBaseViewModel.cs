/*
 * Base view model for overview pages of the edit dialog, holding a title, an info flag and a
 * start/end date range. It also exposes two command slots, Laufzeit and ZinsTilgung, that other
 * code assigns. Each setter stores the value and calls OnPropertyChanged(null) without comparing
 * it to the old value.
 */
using System;
using Microsoft.Practices.Prism.Commands;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class UeberblickBaseViewModel : BearbeitenBaseViewModel
    {
        private bool _showInfo;
        private string _bezeichnung;
        private DateTime _start;
        private DateTime _ende;

        public DelegateCommand<object> LaufzeitCommand { get; set; }

        public DelegateCommand<object> ZinsTilgungCommand { get; set; }

        public bool ShowInfo
        {
            get => _showInfo;
            set
            {
                _showInfo = value;
                OnPropertyChanged(null);
            }
        }

        public string Bezeichnung
        {
            get => _bezeichnung;
            set
            {
                _bezeichnung = value;
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// Start and Ende are stored independently, with no check that Start comes before Ende.
        /// </summary>
        public DateTime Start
        {
            get => _start;
            set
            {
                _start = value;
                OnPropertyChanged(null);
            }
        }

        public DateTime Ende
        {
            get => _ende;
            set
            {
                _ende = value;
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// The header is passed unchanged to BearbeitenBaseViewModel. No commands are created here,
        /// so LaufzeitCommand and ZinsTilgungCommand stay null until assigned.
        /// </summary>
        public UeberblickBaseViewModel(string header) : base(header)
        {
        }
    }
}
