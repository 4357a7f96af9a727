/*
 * Tree node for a tan method list, holding Id, Display text, child entries in Medien and a link to
 * its parent.
 */
using System.Collections.Generic;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    public class TanMethodItem
    {
        public string Id { get; set; }

        public string Display { get; set; }

        public List<TanMethodItem> Medien { get; set; }

        public TanMethodItem Parent { get; set; }
    }
}
