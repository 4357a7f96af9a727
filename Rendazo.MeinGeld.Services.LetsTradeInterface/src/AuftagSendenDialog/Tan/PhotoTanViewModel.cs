/*
 * Prepares a photo-TAN prompt. The constructor keeps the query arguments and copies the challenge
 * text into Description, always replacing angle brackets with square brackets. Init must be called
 * afterwards. It decodes PhotoTanData into BitmapSource and sets the display size, which stays 0
 * by 0 until then. Property setters raise change notifications only on actual changes.
 */
namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Tan
{
    using System;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Rendazo.Utils.Classes.BaseClasses;

    /// <summary>
    /// Contains the viewmodel for a colored tan
    /// </summary>
    public class PhotoTanViewModel : NotifyPropertyChanged, ITanGenerator, IDisposable
    {
        /// <summary>
        /// This is the upper display bound per side. Init clamps width and height each on its own,
        /// so a 300 by 120 image is shown at 175 by 120.
        /// </summary>
        private const int _maxImageWidth = 175;

        private const int _maxImageHeight = 175;

        private readonly QueryTanArgs _tanArgs;

        private BitmapSource _bitmapSource;

        private string _description;

        private int _imageWidth;

        private int _imageHeight;

        public PhotoTanViewModel(QueryTanArgs tanArgs)
        {
            // tanArgs is dereferenced right away, so it must not be null. ChallengeText may be
            // null or empty, which leaves Description null.
            _tanArgs = tanArgs;

            if (!string.IsNullOrEmpty(_tanArgs.ChallengeText))
            {
                _description = _tanArgs.ChallengeText.Replace('<', '[')
                    .Replace('>', ']');
            }
        }

        #region propertys

        /// <summary>
        /// The bitmap for the tan
        /// </summary>
        public BitmapSource BitmapSource
        {
            get => _bitmapSource;
            set
            {
                // object.Equals compares bitmap references here, so assigning the same instance
                // raises no notification.
                if (!object.Equals(value, _bitmapSource))
                {
                    _bitmapSource = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The tan information
        /// </summary>
        public string Description
        {
            get => _description;
            set
            {
                if (value != _description)
                {
                    _description = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Image Width
        /// </summary>
        public int ImageWidth
        {
            get => _imageWidth;
            set
            {
                if (value != _imageWidth)
                {
                    _imageWidth = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Image Height
        /// </summary>
        public int ImageHeight
        {
            get => _imageHeight;
            set
            {
                if (value != _imageHeight)
                {
                    _imageHeight = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion

        /// <summary>
        /// Inits this instance
        /// </summary>
        public void Init()
        {
            // ImageSourceConverter decodes the raw bytes into an image, and the cast expects the
            // decoded result to be a BitmapSource.
            BitmapSource = (BitmapSource)new ImageSourceConverter().ConvertFrom(_tanArgs.PhotoTanData);
            // The sizes are set only when decoding produced a bitmap; otherwise they keep their
            // previous values.
            if (BitmapSource != null)
            {
                ImageWidth = BitmapSource.PixelWidth < _maxImageWidth ? BitmapSource.PixelWidth : _maxImageWidth;
                ImageHeight = BitmapSource.PixelHeight < _maxImageHeight
                                  ? BitmapSource.PixelHeight
                                  : _maxImageHeight;
            }
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion
    }
}
