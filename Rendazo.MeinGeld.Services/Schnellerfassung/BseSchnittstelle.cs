using System.Collections.Generic;
using System.IO;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Schnellerfassung.Interfaces
{
    /// <summary>
    /// Schreibt die Daten der Belegschnellerfassung in ihre Übergabedatei.
    /// </summary>
    public interface IBseManager
    {
        /// <summary>Schreibt die Übergabedatei.</summary>
        void WriteXml(string path);
    }
}

namespace Rendazo.MeinGeld.Services.Schnellerfassung.DataManager
{
    /// <summary>
    /// Pfade der Belegschnellerfassung.
    /// </summary>
    public static class BseUtils
    {
        /// <summary>Name der Übergabedatei</summary>
        public const string TransferFileName = "BseTransfer.xml";

        /// <summary>
        /// Die Übergabedatei im Ordner <paramref name="directory"/>.
        /// </summary>
        public static string GetTransferFilePathWithName(string directory)
        {
            return Path.Combine(directory ?? string.Empty, TransferFileName);
        }
    }

    /// <summary>
    /// Zuordnung eines neuen Dokuments zu einer Entität (z. B. einer Buchung).
    /// </summary>
    public class RelationshipItem
    {
        /// <summary>Art der Zuordnung</summary>
        public DokumentZuordnungEnum ZuordnungEnum { get; set; }

        /// <summary>Die zugeordnete Entität</summary>
        public IPocoBase Poco { get; set; }
    }

    /// <summary>
    /// Angaben für ein Dokument, das ohne Dialog angelegt wird (IDocumentCreator.CreateSilent).
    /// </summary>
    public class CreateSilentParams
    {
        /// <summary>Arbeitseinheit, in der das Dokument angelegt wird</summary>
        public IUnitOfWork UnitOfWork { get; set; }

        /// <summary>Ordner, in den die Datei kommt</summary>
        public string DocumentDir { get; set; }

        /// <summary>Notiz</summary>
        public string Note { get; set; }

        /// <summary>Datum des Dokuments</summary>
        public System.DateTime Date { get; set; }

        /// <summary>Die Datei des Dokuments</summary>
        public string DocumentPath { get; set; }

        /// <summary>Datei nur verknüpfen (true) statt in <see cref="DocumentDir"/> zu kopieren</summary>
        public bool Link { get; set; }

        /// <summary>Dokument nicht für die Belegschnellerfassung ändern</summary>
        public bool NoModifyForBse { get; set; }

        /// <summary>Art des Dokuments</summary>
        public DokumentArt DokumentArt { get; set; }

        /// <summary>Name des Dokuments</summary>
        public string Name { get; set; }

        /// <summary>Zuordnungen zu Entitäten</summary>
        public List<RelationshipItem> RelationShips { get; } = new List<RelationshipItem>();

        /// <summary>Ordner der Dokumentenverwaltung, in denen das Dokument steht</summary>
        public List<DokumentOrdner> Ordners { get; } = new List<DokumentOrdner>();

        /// <summary>Stichworte mit ihren Werten, die das Dokument bekommt</summary>
        public List<KeywordItem> KeywordItems { get; } = new List<KeywordItem>();
    }
}
