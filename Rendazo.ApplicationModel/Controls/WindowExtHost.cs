using System.Windows.Controls;

namespace Rendazo.ApplicationModel.Controls
{
    /// <summary>
    /// Root of a dialog view: the <see cref="Services.PopupService{TView}"/> puts it into a
    /// <see cref="WindowExt"/>, whose DataContext (the view model) it inherits.
    /// </summary>
    public class WindowExtHost : UserControl
    {
    }
}
