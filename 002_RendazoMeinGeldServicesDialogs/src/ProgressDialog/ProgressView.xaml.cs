using System.ComponentModel;
using System.Windows;

namespace Rendazo.MeinGeld.Services.Dialogs.ProgressDialog
{
    public partial class ProgressView : Window
    {
        public ProgressView()
        {
            InitializeComponent();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Set after the base call so it overrides any Closing handler; this also cancels
            // Close() from code, not just the user.
            e.Cancel = true;
        }

        public void SetProgress(double progress)
        {
            ProgressBar.Value = progress;
        }
        
        public void SetMaxProgress(double maxProgress)
        {
            ProgressBar.Maximum = maxProgress;
        }
        
        public void SetMessage(string message)
        {
            TextBlock.Text = message;
        }
    }
}
