/*
 * Writes an XML file listing active accounts other than depots and active categories with IDs
 * above zero, read from the program's default unit of work. Both lists sit under one root element;
 * each entry carries its ID and name, and categories also carry their tree number.
 */
using System.Linq;
using System.Xml.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.Schnellerfassung.Interfaces;

namespace Rendazo.MeinGeld.Services.Schnellerfassung.DataManager
{
    /// <summary>
    /// Schreibt die Übergabedatei der Belegschnellerfassung: die aktiven Konten und die aktiven Kategorien,
    /// aus denen dort gewählt wird.
    /// </summary>
    public class BseManager : IBseManager
    {
        /// <inheritdoc />
        public void WriteXml(string path)
        {
            var uow = DataProviderContainer.DefaultUnitOfWork;
            // A missing account name is written as an empty attribute rather than omitted.
            var konten = uow.GetRepository<Konto>().GetAll().Where(k => k.KontoAktiv == true && !k.IsDepot)
                            .Select(k => new XElement("Konto", new XAttribute("Id", k.KontoID), new XAttribute("Name", k.Kontoname ?? string.Empty)));
            var kategorien = uow.GetRepository<Kategorie>().GetAll().Where(k => k.Aktiv && k.KategorieID > 0)
                                .Select(k => new XElement("Kategorie", new XAttribute("Id", k.KategorieID), new XAttribute("Baum", k.BaumID),
                                                          new XAttribute("Name", k.Kategoriename ?? string.Empty)));
            // The lazy queries above run only when these elements are built, just before the file
            // is saved.
            new XDocument(new XElement("Belegschnellerfassung", new XElement("Konten", konten), new XElement("Kategorien", kategorien))).Save(path);
        }
    }
}
