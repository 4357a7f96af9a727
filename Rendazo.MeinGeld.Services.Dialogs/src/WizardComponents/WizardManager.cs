/*
 * Shows a wizard window modally at a size remembered per view model type and stores its final size
 * once the window closes. Stored sizes are unscaled and converted with
 * ProgrammEinstellungen.ScaleFactor when shown and again when saved.
 */
using System.Windows;

using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.UI.Controls.Helpers;

namespace Rendazo.MeinGeld.Services.Dialogs.WizardComponents
{
    public static class WizardManager
    {
        /// <summary>
        /// Uses a default size of 696 by 540 unscaled units.
        /// </summary>
        public static bool? ShowWizard(Window wizard)
        {
            return ShowWizard(wizard, 696, 540);
        }

        public static bool? ShowWizard(Window wizard, double defaultWidth, double defaultHeight)
        {

            // The storage key is the data context's type name, so DataContext must be set before
            // the call.
            var sizeManager = new PopupSizeManager(wizard.DataContext.GetType().Name,
                defaultWidth, defaultHeight);
            if (wizard.ResizeMode == ResizeMode.NoResize)
            {
                // A fixed-size wizard overwrites the stored size with the default, so any earlier
                // stored size is ignored.
                sizeManager.SetWindowSize(new Size(defaultWidth, defaultHeight));
            }
            var size = sizeManager.GetWindowSize();
            // Example: a stored width of 696 with ScaleFactor 1.25 shows as 870; after closing,
            // 870 / 1.25 stores 696 again.
            wizard.Width = MultiplyWithScaleFactor(size.Width);
            wizard.Height = MultiplyWithScaleFactor(size.Height);

            wizard.MaxHeight = ScreenHelper.GetScreenHeight();
            wizard.MaxWidth = ScreenHelper.GetScreenWidth();

            wizard.MinHeight = MultiplyWithScaleFactor(400);
            wizard.MinWidth = MultiplyWithScaleFactor(400);

            var result = wizard.ShowDialog();

            // The size is saved whatever the dialog result.
            var width = DivideWithScaleFactor(wizard.Width);
            var height = DivideWithScaleFactor(wizard.Height);

            sizeManager.SetWindowSize(new Size(width, height));

            return result;
        }

        private static double MultiplyWithScaleFactor(double value)
        {
            return value * ProgrammEinstellungen.ScaleFactor;
        }

        private static double DivideWithScaleFactor(double value)
        {
            return value / ProgrammEinstellungen.ScaleFactor;
        }
    }
}
