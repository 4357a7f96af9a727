/*
 * Declares HinweiBase as an empty subclass of PocoBase, so it has only what PocoBase provides.
 */
#region using

using System.Data.Common;
using System.Diagnostics.CodeAnalysis;

using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

#endregion

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    [ExcludeFromCodeCoverage]
    public class HinweiBase : PocoBase
    {
    }
}
