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
            // Set after the base call so it overrides any Closing handler: while the progress is
            // still running the window stays open; once it is complete, Close() closes it.
            e.Cancel = ProgressBar.Value < ProgressBar.Maximum;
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
