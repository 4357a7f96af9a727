/*
 * Declares HypoTarifeBase as an empty subclass of PocoBase, adding no members of its own.
 */
#region using

using System.Data.Common;
using System.Diagnostics.CodeAnalysis;

using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

#endregion

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    [ExcludeFromCodeCoverage]
    public class HypoTarifeBase : PocoBase
    {
    }
}
