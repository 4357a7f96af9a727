/*
 * Flattens a document-in-folder link into read-only display values taken from the attached
 * Dokument and DokumentOrdner. When either is null, the string getters return an empty string
 * instead of throwing, so the object can be shown before its navigations are loaded.
 */
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities.Helper;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class DokumentInOrdner
          : DokumentInOrdnerBase
          , IPocoWithDocument
          , IDokumentInOrdnerPlain
    { 
        public string DokumentName
        {
            get { return (Dokument == null ? String.Empty : Dokument.Name); }
        }

        public string DokumentNotiz
        {
            get { return (Dokument == null ? String.Empty : Dokument.Notiz); }
        }

        public DateTime? DokumentDatum
        {
            // With no attached document the date falls back to today rather than null, so an
            // unlinked entry still shows a date.
            get { return (Dokument == null ? (DateTime?)DateTime.Today : Dokument.Datum); }
        }
        
        public string DokumentArtString
        {
           get { return (Dokument == null ? string.Empty : Dokument.DokumentArtString); }
        }

        public string OrdnerName
        {
            get { return (DokumentOrdner == null ? String.Empty : DokumentOrdner.Name); }
        }
        
        public IEnumerable<DokumentZuordnung> ZuordnungSet
        {
            // Unlike the string getters, this yields null when there is no document, so callers
            // must check before enumerating.
            get { return Dokument == null ? null : Dokument.ZuordnungSet; }
        }

        public string AuswahlAnzeige
        {
            get;
            // Settable only from inside the class, including its other partial parts.
            private set;
        }

        public DokumentZuordnungEnum ZuordnungEnum
        {
            // Fixed value: every instance reports the folder assignment kind, whatever document it
            // holds.
            get { return DokumentZuordnungEnum.Ordner; }
        }

        public bool Temp { get; private set; }
        
        public string Link
        {
            get
            {
                // Both link properties return an empty string for every instance.
                return string.Empty;
            }
        }

        public string Link2
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
