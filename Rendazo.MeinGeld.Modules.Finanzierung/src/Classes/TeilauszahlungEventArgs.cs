/*
 * Event payload carrying only a settable Delete flag and no other data.
 */
using System;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Classes
{
	public class TeilauszahlungEventArgs : EventArgs
	{
		public bool Delete { get; set; }
	}
}
