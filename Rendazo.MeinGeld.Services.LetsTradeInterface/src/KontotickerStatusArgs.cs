/*
 * Publish arguments that carry only a Start flag.
 */
using Rendazo.Utils.Interfaces;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
	public class KontotickerStatusArgs : PublishArgs
	{
		public bool Start { get; set; }
	}
}
