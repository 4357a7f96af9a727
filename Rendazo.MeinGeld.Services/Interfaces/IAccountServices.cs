using System.Threading.Tasks;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Einrichten von Konten und Ändern ihres Zugangs; meldet beim Erzeugen die Befehle von <c>AccountCommands</c> an.
    /// </summary>
    public interface IAccountServices
    {
        /// <summary>
        /// Bindet das Konto über den Assistenten an einen neuen Zugang
        /// </summary>
        Task<bool> ChangeZugangsart(Konto konto);
    }
}
