using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.Schnellerfassung.DataManager;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Legt Dokumente der Dokumentenverwaltung an.
    /// </summary>
    public interface IDocumentCreator
    {
        /// <summary>
        /// Legt das Dokument ohne Dialog an (mit seinen Zuordnungen und Ordnern); der Aufrufer nimmt es in sein Repository auf.
        /// </summary>
        Dokument CreateSilent(CreateSilentParams parameter);
    }

    /// <summary>
    /// Ordner der Dokumentenverwaltung.
    /// </summary>
    public interface IDocumentFolderPicker
    {
        /// <summary>Der Ordner mit der Nummer; null, wenn es ihn nicht gibt.</summary>
        DokumentOrdner GetFolderById(int id);

        /// <summary>Lässt den Benutzer einen Ordner wählen (vorgewählt: <paramref name="folder"/>); null bei Abbruch.</summary>
        DokumentOrdner SelectFolder(DokumentOrdner folder, string title);
    }

    /// <summary>
    /// Die Regeln der Regelverwaltung (ausgeführt über PocoEntities.Interface.IUmbuchungChecker).
    /// </summary>
    public interface IRuleManager
    {
    }
}
