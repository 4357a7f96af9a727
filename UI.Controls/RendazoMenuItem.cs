using System.Windows.Controls;

namespace Rendazo.UI.Controls
{
    /// <summary>
    /// An entry of the program's menus (for example the view menu a module fills through
    /// MainCommands.RegisterAnsichtMenuCommand): Header and Command as any menu item.
    /// </summary>
    public class RendazoMenuItem : MenuItem
    {
    }
}
