// ReSharper disable LocalizableElement

using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class KeywordDokumentArt : KeywordDokumentArtBase, IKeywordDefinitionConnector
    {
        /// <summary>
        /// Reading goes through the DokumentArt getter, which may load the row by DokumentArtID
        /// when a UnitOfWork is set.
        /// </summary>
        public IKeywordDefinition KeywordDefinition
        {
            get
            {
                return DokumentArt;
            }
            set
            {
                // A value that is not a DokumentArt, null included, is ignored, so this setter
                // never clears the link.
                var lVal = value as DokumentArt;
                if (lVal != null)
                {
                    DokumentArt = lVal;
                }
            }
        }
    }
}
