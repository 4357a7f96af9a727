using System.Collections.Generic;
using Rendazo.MeinGeld.Services.Base.Enums;

namespace Rendazo.MeinGeld.Services.PocoEntities.Interface
{
    public interface IPocoWithDocument
    {
        IEnumerable<DokumentZuordnung> ZuordnungSet { get; }
        string AuswahlAnzeige { get; }
        DokumentZuordnungEnum ZuordnungEnum { get; }

        /// <summary>
        /// Returns true, if dokument was temporarily added but not permanently persisted
        /// </summary>
        bool Temp { get; }

        string Link { get; }
        string Link2 { get; }
    }
}
