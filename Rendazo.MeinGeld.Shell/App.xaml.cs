using System.Windows;

namespace Rendazo.MeinGeld.Shell
{
    /// <summary>
    /// The program's start.
    /// </summary>
    public partial class App : Application
    {
    }
}
