// ReSharper disable LocalizableElement

using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class KeywordVertragstyp : KeywordVertragstypBase, IKeywordDefinitionConnector
    {
        /// <summary>
        /// Reading goes through the Vertragstyp getter, which may load the row by VertragstypID
        /// when a UnitOfWork is set.
        /// </summary>
        public IKeywordDefinition KeywordDefinition
        {
            get
            {
                return Vertragstyp;
            }
            set
            {
                // A value that is not a Vertragstyp, null included, is ignored, so this setter
                // never clears the link.
                var lVal = value as Vertragstyp;
                if (lVal != null)
                {
                    Vertragstyp = lVal;
                }
            }
        }
    }
}
