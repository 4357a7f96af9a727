/*
 * Pairs local bookings with the bookings of a Kontoticker account that share the same hash. The
 * constructor wraps every ticker booking of the account in a KtAbgleichItem. GetFirstFreeItem then
 * works on the items of one hash: it first relinks bookings that already carry an item's ticker
 * id, then hands the remaining bookings to still-unused items, and returns the first item left
 * unused. The links and statuses stay in the items between calls, and GetItem finds an item again
 * by the booking it holds.
 */
using Rendazo.Kontoticker.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
	public class KtAbgleichItem
	{
		public KtAbgleichItem(IKontoTickerBuchung ktBuchung)
		{
			KtBuchung = ktBuchung;
		}

		public IKontoTickerBuchung KtBuchung { get; private set; }
		public KtAbgleichStatus Status { get; set; }
		public Buchung Buchung { get; set; }

		public int KtBuchungId
		{
			get { return KtBuchung == null ? 0 : KtBuchung.BuchungId; }
		}

		public string KtHash
		{
			get { return KtBuchung == null ? string.Empty : KtBuchung.Hash; }
		}

		public string BuchungHash
		{
			get { return Buchung == null ? string.Empty : Buchung.Hash; }
		}

		/// <summary>
		/// Also writes this item's ticker id into the booking, and MarkItems uses that id to pair
		/// them again on later calls.
		/// </summary>
		internal void SetBuchung(Buchung buchung, KtAbgleichStatus ktAbgleichStatus)
		{
			Buchung = buchung;
			buchung.KtBuchungId = KtBuchungId;
			Status = ktAbgleichStatus;
		}
	}

	public class KontotickerAbgleich
	{
		private readonly List<KtAbgleichItem> _items;

		public IKontoTickerKonto KtKonto { get; private set; }

		public KontotickerAbgleich(IKontoTickerKonto ktKonto)
		{
			_items = new List<KtAbgleichItem>();
			KtKonto = ktKonto;
			Init();
		}

		private void Init()
		{
			_items.Clear();
			foreach (var ktb in KtKonto.Buchungen)
			{
				_items.Add(new KtAbgleichItem(ktb));
			}
		}

		internal KtAbgleichItem GetFirstFreeItem(string hash, List<Buchung> buchungenMitHash)
		{
			try
			{
				var data = MarkItems(hash, buchungenMitHash);
				return data.FirstOrDefault(i => i.Status == KtAbgleichStatus.NichtVerwendet);
			}
			catch (Exception exc)
			{
				// A failure is logged and gives null, the same result as having no free item.
				DefaultLogging.Log(exc);
			}
			return null;
		}

		internal KtAbgleichItem GetItem(Buchung buchung)
		{
			return _items.FirstOrDefault(i => i.Buchung != null && i.Buchung == buchung && buchung.KtBuchungId == i.KtBuchungId);
		}

		private IEnumerable<KtAbgleichItem> MarkItems(string hash, List<Buchung> buchungenMitHash)
		{
			// Only items with the requested hash take part, and only these are returned for the
			// caller to pick from.
			var ktItems = _items.Where(b => b.KtHash == hash).ToList();

			foreach (var ktItem in ktItems)
			{
				var buchung = buchungenMitHash.FirstOrDefault(b => b.KtBuchungId == ktItem.KtBuchungId);
				if (buchung != null)
				{
					ktItem.Buchung = buchung;
					if (ktItem.Status == KtAbgleichStatus.NichtVerwendet)
						ktItem.Status = KtAbgleichStatus.BuchungZugewiesen;
					// This removes the booking from the caller's list, so the second pass places
					// only bookings that have no link yet.
					buchungenMitHash.Remove(buchung);
				}
			}

			if (buchungenMitHash.Any())
			{
				foreach (var b in buchungenMitHash)
				{
					// Example: two items with hash h, one booking with the first item's ticker id
					// and one booking without it. The first pass links item A, this pass gives the
					// other booking to item B, and GetFirstFreeItem then returns null.
					var freeKtItem = ktItems.FirstOrDefault(i => i.Status == KtAbgleichStatus.NichtVerwendet);
					if (freeKtItem == null)
						break;
					freeKtItem.SetBuchung(b, KtAbgleichStatus.BuchungZugewiesen);
				}
			}

			return ktItems;
		}
	}
}
