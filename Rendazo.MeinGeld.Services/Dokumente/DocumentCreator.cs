/*
 * Creates a Dokument in the caller's unit of work from CreateSilentParams. It either links the
 * file where it is or first copies it into DocumentDir, then adds links to Buchung or Konto,
 * keyword values and folder entries. Nothing is saved here; the new objects wait in the given unit
 * of work.
 */
using System;
using System.IO;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.Schnellerfassung.DataManager;

namespace Rendazo.MeinGeld.Services.Dokumente
{
    /// <summary>
    /// Legt Dokumente der Dokumentenverwaltung an: die Datei wird verknüpft oder in den Dokumentenordner
    /// kopiert, die Zuordnungen und Ordner werden eingetragen.
    /// </summary>
    public class DocumentCreator : IDocumentCreator
    {
        /// <inheritdoc />
        public Dokument CreateSilent(CreateSilentParams parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }
            var uow = parameter.UnitOfWork;
            string datei = parameter.DocumentPath ?? string.Empty;
            // Copies only when not linking, a target folder is given and the source exists;
            // otherwise the path is stored as passed, even for a missing file.
            if (!parameter.Link && !string.IsNullOrEmpty(parameter.DocumentDir) && File.Exists(datei))
            {
                Directory.CreateDirectory(parameter.DocumentDir);
                string ziel = Path.Combine(parameter.DocumentDir, Path.GetFileName(datei));
                // A file already in the target folder is not copied onto itself; the paths compare
                // case-insensitively.
                if (!string.Equals(Path.GetFullPath(ziel), Path.GetFullPath(datei), StringComparison.OrdinalIgnoreCase))
                {
                    // overwrite true replaces a same-named file already in the folder.
                    File.Copy(datei, ziel, true);
                }
                datei = ziel;
            }

            var dokument = uow.CreateObject<Dokument>();
            dokument.Name = parameter.Name;
            dokument.Notiz = parameter.Note;
            dokument.Datum = parameter.Date;
            dokument.Erfasst = DateTime.Now;
            dokument.DokumentArt = parameter.DokumentArt;
            dokument.Dateiname = Path.GetFileName(datei);
            dokument.DateiPfad = Path.GetDirectoryName(datei);
            dokument.DateiExt = Path.GetExtension(datei);
            // Original is true whenever the document is not a link, whether or not a copy took
            // place.
            dokument.Original = !parameter.Link;

            foreach (var relation in parameter.RelationShips)
            {
                var zuordnung = uow.CreateObject<DokumentZuordnung>();
                zuordnung.Dokument = dokument;
                switch (relation.ZuordnungEnum)
                {
                    case DokumentZuordnungEnum.Buchung:
                        zuordnung.Buchung = (Buchung)relation.Poco;
                        break;
                    case DokumentZuordnungEnum.Konto:
                        zuordnung.Konto = (Konto)relation.Poco;
                        break;
                    // Any other kind throws, after the document and earlier links are already in
                    // the unit of work.
                    default:
                        throw new NotSupportedException("Zuordnung " + relation.ZuordnungEnum + " wird nicht unterstützt.");
                }
                uow.GetRepository<DokumentZuordnung>().Add(zuordnung);
            }

            foreach (var item in parameter.KeywordItems)
            {
                var wert = dokument.CreateKeywordValueProvider();
                wert.Keyword = item.Keyword;
                wert.Wert = item.Wert;
                wert.Datum = item.Datum;
                wert.Waehrung = item.WaehrungKuerzel;
            }
            // Dynamic keywords are refreshed only when at least one value was set.
            if (parameter.KeywordItems.Count > 0)
            {
                dokument.UpdateDynamicKeywords();
            }

            foreach (var ordner in parameter.Ordners)
            {
                var eintrag = uow.CreateObject<DokumentInOrdner>();
                eintrag.Dokument = dokument;
                eintrag.DokumentOrdner = ordner;
                uow.GetRepository<DokumentInOrdner>().Add(eintrag);
            }
            return dokument;
        }
    }
}
