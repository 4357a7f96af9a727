/*
 * Prepares a plain TAN prompt. The constructor turns the query's challenge text into Description.
 * When that text contains HTML tags, it replaces angle brackets with square brackets and sets
 * IsHtml. Both properties notify listeners only when the value actually changes, and Init and
 * Dispose do no work.
 */
namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Tan
{
    using System;
    using Rendazo.Utils.Classes;
    using Rendazo.Utils.Classes.BaseClasses;
    using Rendazo.Utils.Classes.Extensions;

    /// <summary>
    /// Contains the viewmodel for an normal tan
    /// </summary>
    public class DefaultTanViewModel : NotifyPropertyChanged, ITanGenerator, IDisposable
    {
        private string _description;

        private bool _isHtml;

        public DefaultTanViewModel(QueryTanArgs args)
        {
            // Null args throw ValueNullException. A null or empty ChallengeText is allowed and
            // leaves Description null and IsHtml false.
            if (args == null)
            {
                throw new ValueNullException(nameof(args));
            }

            if (!string.IsNullOrEmpty(args.ChallengeText))
            {
                // The fields are set directly, so no change notifications fire during
                // construction.
                this._isHtml = args.ChallengeText.ContainsHtmlTags();

                if (IsHtml)
                {
                    // Example: "<b>123</b>" becomes "[b]123[/b]", so the tags appear as literal
                    // text.
                    _description = args.ChallengeText.Replace('<', '[')
                        .Replace('>', ']');
                }
                else
                {
                    _description = args.ChallengeText;
                }
            }
        }

        /// <summary>
        /// Inits this instance
        /// </summary>
        public void Init()
        {
            // not needed for this type of tan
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
        /// Determines if the tan information contains html tags
        /// </summary>
        public bool IsHtml
        {
            get => _isHtml;
            set
            {
                if (value != _isHtml)
                {
                    _isHtml = value;
                    OnPropertyChanged();
                }
            }
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nothing to release; kept virtual so a subclass can add cleanup.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion IDisposable
    }
}
