/*
 * Defines the event payloads for status and progress reporting during account setup.
 * ProgressHelper implements IProgressHelper by turning RaiseProgressChanged calls into
 * ProgressChanged events.
 */
using System;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model
{
    public class StatusChangedEventArgs : EventArgs
    {
        public string ImageKey { get; set; }

        public AccountViewModel AccountViewModel { get; set; }
    }

    public class ProgressInfoChangedEventArgs : ProgressChangedBaseEventArgs
    {
        public string Header { get; set; }
        public string Details { get; set; }
    }

    public class ProgressHelper : IProgressHelper
    {
        public event EventHandler<ProgressChangedBaseEventArgs> ProgressChanged;

        public void RaiseProgressChanged(int max, int current)
        {
            // If no handler is subscribed, the null-conditional invoke does nothing. The
            // parameters take max before current.
            ProgressChanged?.Invoke(this, new ProgressChangedBaseEventArgs { Current = current, Max = max });
        }
    }
}
