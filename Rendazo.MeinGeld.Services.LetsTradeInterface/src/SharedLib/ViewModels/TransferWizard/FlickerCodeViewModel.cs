/*
 * Drives a flicker-code TAN display. It turns the hex challenge code into a looping sequence of
 * 5-bit frames, each holding four data bits and a clock bit, and steps through them on a
 * dispatcher timer while exposing each bit as a bindable boolean property. Init must run first: it
 * parses the code, builds the frames and starts the timer, and each tick then advances and wraps
 * the frame index. Commands change the flicker interval and the display width, both kept in Config
 * under application-setting scope, and a speed change restarts the timer. Two size-change handlers
 * share a flag to coordinate widening with the hosting dialog, and Dispose stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Rendazo.MeinGeld.Services.Configurations;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Tan;
using Rendazo.Utils.Classes.BaseClasses;
using Microsoft.Practices.Prism.Commands;

namespace SharedLib.ViewModels.TransferWizard
{
    public class FlickerCodeViewModel : NotifyPropertyChanged, ITanGenerator, IDisposable, ISizeableTanGenerator
    {
        /// <summary>
        /// Frames built by GenerateFlickData; only the low five bits are read, with bits 0 to 3 as
        /// data and bit 4 as the clock.
        /// </summary>
        private byte[] _flickData;
        private int _flickIndex;
        private int _flickLength;
        private bool _clock;
        private bool _bit0;
        private bool _bit1;
        private bool _bit2;
        private bool _bit3;
        private string _description;
        private readonly QueryTanArgs _tanArgs;
        private DispatcherTimer _timer;
        /// <summary>
        /// Set by EnlargeTanGenerator so that the next OnSizeChanged call is skipped once, instead
        /// of being treated as a resize that should enlarge the dialog.
        /// </summary>
        private bool _sizeChangeFromOutsite;

        public int Intervall
        {
            // Timer period in milliseconds, default 40, read from Config on every access; a
            // running timer keeps its old period until Restart builds a new one.
            get => Config.GetIntProperty(nameof(FlickerCodeViewModel), "Intervall4Machine", 40);

            set => Config.SetProperty(Config.Scope.ApplicationSetting, nameof(FlickerCodeViewModel), "Intervall4Machine", value);
        }

        public double Width
        {
            get => Config.GetDoubleProperty(nameof(FlickerCodeViewModel), "Width", 200.0);
            set
            {
                Config.SetProperty(Config.Scope.ApplicationSetting, nameof(FlickerCodeViewModel), "Width", value);
                OnPropertyChanged(null, nameof(Width));
            }
        }

        public bool Clock
        {
            get => _clock;
            set
            {
                if (_clock != value)
                {
                    _clock = value;
                    OnPropertyChanged(null, nameof(Clock));
                }
            }
        }

        public bool Bit0
        {
            get => _bit0;
            set
            {
                if (_bit0 != value)
                {
                    _bit0 = value;
                    OnPropertyChanged(null, nameof(Bit0));
                }
            }
        }

        public bool Bit1
        {
            get => _bit1;
            set
            {
                if (_bit1 != value)
                {
                    _bit1 = value;
                    OnPropertyChanged(null, nameof(Bit1));
                }
            }
        }

        public bool Bit2
        {
            get => _bit2;
            set
            {
                if (_bit2 != value)
                {
                    _bit2 = value;
                    OnPropertyChanged(null, nameof(Bit2));
                }
            }
        }

        public bool Bit3
        {
            get => _bit3;
            set
            {
                if (_bit3 != value)
                {
                    _bit3 = value;
                    OnPropertyChanged(null, nameof(Bit3));
                }
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                if (value != _description)
                {
                    _description = value;
                    OnPropertyChanged(null, nameof(Description));
                }
            }
        }

        public DelegateCommand<object> ReduceSpeedCommand { get; set; }

        public DelegateCommand<object> IncreaseSpeedCommand { get; set; }

        public DelegateCommand<object> ReduceWidthCommand { get; set; }

        public DelegateCommand<object> IncreaseWidthCommand { get; set; }

        public FlickerCodeViewModel(QueryTanArgs tanArgs)
        {
            _tanArgs = tanArgs;
            // Description stays null when there is no challenge text; otherwise angle brackets
            // become square brackets, so "<b>" shows as "[b]".
            if (!string.IsNullOrEmpty(tanArgs.ChallengeText))
            {
                _description = tanArgs.ChallengeText.Replace('<', '[')
                    .Replace('>', ']');
            }

            ReduceSpeedCommand = new DelegateCommand<object>(ReduceSpeed_Execute);
            IncreaseSpeedCommand = new DelegateCommand<object>(IncreaseSpeed_Execute);
            ReduceWidthCommand = new DelegateCommand<object>(ReduceWidth_Execute);
            IncreaseWidthCommand = new DelegateCommand<object>(IncreaseWidth_Execute);
        }

        private void ReduceWidth_Execute(object obj)
        {
            // Width moves in steps of 5 and is refused once it is within 1 of 100; for example 105
            // becomes 100, after which 100 - 100 = 0 blocks further reduction.
            if (Width - 100 < 1)
            {
                return;
            }

            Width = Width - 5;
        }

        private void IncreaseWidth_Execute(object obj)
        {
            // Upper counterpart of the width limit: 495 becomes 500, and then 500 - 500 = 0 blocks
            // further growth.
            if (500 - Width < 1)
            {
                return;
            }

            Width = Width + 5;
        }

        private void IncreaseSpeed_Execute(object obj)
        {
            // A shorter interval means faster flicker; for example 40 becomes 35 and the timer
            // restarts. The check is for equality, so the lower stop is exactly 5.
            if (Intervall == 5)
            {
                return;
            }

            Intervall = Intervall - 5;
            Restart();
        }

        private void ReduceSpeed_Execute(object obj)
        {
            // The equality check makes 1000 ms the upper stop; each step adds 5 ms and restarts
            // the timer.
            if (Intervall == 1000)
            {
                return;
            }

            Intervall = Intervall + 5;
            Restart();
        }

        private static byte[] ConvertStringToBytes(string value)
        {
            // Two hex characters form one byte, and a trailing odd character is ignored, so "0A1"
            // yields {0x0A} and an empty string yields an empty array.
            int bytesLength = value.Length / 2;
            byte[] bytes = new byte[bytesLength];
            for (int i = 0; i < bytesLength; i++)
            {
                bytes[i] = byte.Parse(value.Substring(i * 2, 2), NumberStyles.HexNumber,
                    CultureInfo.InvariantCulture);
            }

            return bytes;
        }

        /// <summary>
        /// Sync frames placed ahead of the data on every pass through the sequence.
        /// </summary>
        private static readonly byte[] SyncData = {0x10, 0x00, 0x1F, 0x0F, 0x1F, 0x0F, 0x1F};

        /// <summary>
        /// Each data byte becomes four frames: the low nibble with the clock bit set and then
        /// cleared, followed by the high nibble in the same way. For example, 0xA5 gives 0x15,
        /// 0x05, 0x1A, 0x0A, and the total length is 7 + 4 × byte count.
        /// </summary>
        private static byte[] GenerateFlickData(IReadOnlyCollection<byte> data)
        {
            int dataLength = data.Count * 4;
            byte[] flickData = new byte[SyncData.Length + dataLength];
            Array.Copy(SyncData, 0, flickData, 0, SyncData.Length);
            int index = SyncData.Length;
            foreach (byte b in data)
            {
                byte w = (byte)(b & 0x0F);
                flickData[index++] = (byte)(0x10 | w);
                flickData[index++] = w;
                w = (byte)(b >> 4);
                flickData[index++] = (byte)(0x10 | w);
                flickData[index++] = w;
            }

            return flickData;
        }

        private void UpdateBits()
        {
            // The property setters raise change notifications only for bits that actually differ
            // from the previous frame.
            byte b = _flickData[_flickIndex];
            Bit0 = (b & 0x01) != 0;
            Bit1 = (b & 0x02) != 0;
            Bit2 = (b & 0x04) != 0;
            Bit3 = (b & 0x08) != 0;
            Clock = (b & 0x10) != 0;
        }

        private void TimedRefresh()
        {
            // Wrapping to zero replays the sync frames and the data without end.
            _flickIndex++;
            if (_flickIndex >= _flickLength)
            {
                _flickIndex = 0;
            }

            UpdateBits();
        }

        private void Restart()
        {
            // Start always creates a new timer, so Stop must run first; otherwise the old timer
            // would keep ticking and advance the index as well.
            Stop();
            Start();
        }

        private void Start()
        {
            // A DispatcherTimer ticks on the dispatcher of the thread that created it, and Send is
            // its highest priority, which keeps the frame timing as steady as the dispatcher
            // allows.
            _timer = new DispatcherTimer(DispatcherPriority.Send)
            {
                Interval = TimeSpan.FromMilliseconds(Intervall)
            };
            _timer.Tick += OnTimerTick;
            _timer.Start();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            TimedRefresh();
        }

        private void Stop()
        {
            _timer?.Stop();
        }

        #region IDisposable Support

        ~FlickerCodeViewModel()
        {
            // With false, Dispose does nothing, because the timer is stopped only on the managed
            // branch.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // free managed resources since we are called from .Dispose()
                Stop();
            }
        }

        #endregion

        #region ITanGenerator Implementation

        public void Init()
        {
            // OptTanCode is read as hex pairs and must be set before Init, because every timer
            // tick indexes into _flickData.
            byte[] data = ConvertStringToBytes(_tanArgs.OptTanCode);
            _flickData = GenerateFlickData(data);
            _flickIndex = 0;
            _flickLength = _flickData.Length;
            Start();
        }

        #endregion

        #region ISizeableTanGenerator Implementation

        public event EventHandler<EventArgs> EnlargeDialog;

        public void EnlargeTanGenerator(SizeChangedEventArgs args)
        {
            // A change in height alone leaves the code width as it is.
            if (!args.WidthChanged)
            {
                return;
            }

            _sizeChangeFromOutsite = true;

            // The code grows by half of the dialog's width change; for example, a dialog going
            // from 600 to 700 adds 50.
            var diff = args.NewSize.Width - args.PreviousSize.Width;
            Width = Width + (diff / 2);
        }

        public void OnSizeChanged(object sender, SizeChangedEventArgs args, object parameter)
        {
            if (_sizeChangeFromOutsite)
            {
                _sizeChangeFromOutsite = false;
                return;
            }

            // Only a Border whose width changed is considered.
            if (!(sender is Border border) || args == null || !args.WidthChanged)
            {
                return;
            }

            // Shrinking or unchanged widths never request a larger dialog.
            if (args.NewSize.Width <= args.PreviousSize.Width)
            {
                return;
            }

            // EnlargeDialog is raised only when the border's actual width is larger than its
            // measured desired width.
            if (border.ActualWidth > border.DesiredSize.Width)
            {
                EnlargeDialog?.Invoke(this, new EventArgs());
            }
        }
        #endregion
    }
}
