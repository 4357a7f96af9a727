/*
 * Builds the flat row list for the rebooking dialog: one row per active account that is not a
 * source account and, when exactly one source account is given, candidate counter-bookings under
 * each account row. Ids are assigned consecutively in output order, starting at 1, so sorting by
 * Id restores this order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Dialogs.UmbuchungDialog
{
    public class UmbuchungItemFactory
    {
        private readonly IUnitOfWork _unitOfWork;

        public UmbuchungItemFactory(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public IEnumerable<UmbuchungItem> GetItems(IEnumerable<Konto> accounts, DateTime? buchungsdatum,
            decimal? betragHauswaehrung)
        {
            var isOneAccount = accounts.Count() == 1;
            var result = new List<UmbuchungItem>();
            // Only active accounts that are neither depots nor points accounts are offered.
            var konten = _unitOfWork.GetRepository<Konto>().GetAll()
                .Where(k => k.KontoAktiv == true && !k.IsDepot && !k.IsPunktekonto);
            int inOrder = 0;
            int id = 1;
            foreach (var konto in konten.OrderBy(k => k.Kontoname))
            {
                // Source accounts are skipped and get neither a row nor an Id.
                if (accounts.Contains(konto)) continue;

                inOrder++;
                var item = new UmbuchungItem(konto)
                {
                    Id = id,
                    ParentId = 0,
                    AlternationCount = inOrder % 2 == 0
                };
                result.Add(item);
                id++;

                if (isOneAccount)
                {
                    // A booking qualifies when its home-currency amount is the negation of
                    // betragHauswaehrung to within 0.001, and its date lies strictly within five
                    // days of buchungsdatum. Example: an amount of -100 on the 10th matches a
                    // booking of +100 dated after the 5th and before the 15th. Without
                    // buchungsdatum nothing qualifies, and a null amount counts as 0.
                    foreach (var buchung in konto.BuchungKontoIDSet.Where(b =>
                        {
                            if (!buchungsdatum.HasValue)
                                return false;

                            if (Math.Abs(b.BetragHauswaehrung + betragHauswaehrung.GetValueOrDefault()) < 0.001m)
                                return b.Buchungsdatum > buchungsdatum.Value.AddDays(-5) &&
                                       b.Buchungsdatum < buchungsdatum.Value.AddDays(5);

                            return false;
                        }))
                    {
                        // The single source account is passed so the row can decide whether to
                        // draw gray; ParentId ties the row to the account row just added.
                        var item2 = new UmbuchungItem(buchung, accounts.FirstOrDefault())
                        {
                            Id = id,
                            ParentId = item.Id,
                            AlternationCount = inOrder % 2 == 0
                        };
                        result.Add(item2);
                        id++;
                    }
                }
            }

            return result;
        }
    }
}
