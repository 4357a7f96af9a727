/*
 * Turns the adapter's available tan methods for a contact and account into a list of TanMethodItem
 * entries, and finds entries in such a list. CreateTanMethodSet groups the adapter entries by
 * Display. A group of one becomes a leaf carrying that entry's ID. A larger group becomes a parent
 * with no Id, whose Medien hold one child per entry, each pointing back through Parent. Both
 * lookups walk that list top level first, then each item's Medien, and return the first hit.
 */
using LT5Banking.Interface;
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
	public class TanMethodHelper
	{
        public IEnumerable<TanMethodItem> CreateTanMethodSet(IContact contact, IAccount account, bool inculdeDummies)
		{
		    // A null result from the adapter yields an empty list, so the dummy entries are
		    // skipped as well.
		    var tanmethodSet = LetsTradeApp.Instance.GetAdapter().GetAvailableTanMethodsExt(contact, account);
            if (tanmethodSet == null)
                return new List<TanMethodItem>();

            // GroupBy keeps keys in order of first appearance, so the result follows the adapter's
            // order.
            var groupedTanMethods = tanmethodSet.GroupBy(t => t.Display);
            List<TanMethodItem> result = new List<TanMethodItem>();
            // The two fixed entries go first and use the same text as both Display and Id.
            if (inculdeDummies)
            {
                result.Add(new TanMethodItem()
                {
                    Display = "Wie im Kontakt",
                    Id = "Wie im Kontakt",
                });

                result.Add(new TanMethodItem()
                {
                    Display = "Vor dem Versenden auswählen",
                    Id = "Vor dem Versenden auswählen",
                });
            }

            foreach (var groupedTanMethod in groupedTanMethods)
            {
                TanMethodItem newItem = new TanMethodItem()
                {
                    Display = groupedTanMethod.Key
                };

                // A group never has zero elements, so these two branches cover every group.
                if (groupedTanMethod.Count() == 1)
                    newItem.Id = groupedTanMethod.First().ID;
                else if (groupedTanMethod.Count() > 1)
                {
                    newItem.Medien = new List<TanMethodItem>();
                    foreach (var element in groupedTanMethod)
                    {
                        newItem.Medien.Add(new TanMethodItem(){Display = element.Medium, Id = element.ID, Parent = newItem});
                    }
                }
                result.Add(newItem);
            }

            return result;
        }

        public TanMethodItem GetActiveTanMethod(IEnumerable<TanMethodItem> tanMethodSet, IContact contact, IAccount account)
        {
            var tanmethodId = LetsTradeApp.Instance.GetAdapter().GetActiveTanMethod(contact, account);
        
            // Matches by exact, case-sensitive Id and returns null if nothing matches or the set
            // is empty.
            foreach (var tanMethodItem in tanMethodSet)
            {
                if (tanMethodItem.Id == tanmethodId)
                    return tanMethodItem;

                if (tanMethodItem.Medien != null)
                    foreach (var medium in tanMethodItem.Medien)
                    {
                        if (medium.Id == tanmethodId)
                            return medium;
                    }
            }

            return null;
        }

        public TanMethodItem GetSelectedTanMethod(IEnumerable<TanMethodItem> tanMethodSet, string sicherheitsverfahren)
        {
            foreach (var tanMethodItem in tanMethodSet)
            {
                // A null or empty sicherheitsverfahren never matches, so the result is then null.
                // Otherwise the first Id that starts with it, ignoring case, wins: "ab" matches
                // "AB12".
                if (!string.IsNullOrEmpty(sicherheitsverfahren) && tanMethodItem.Id != null && tanMethodItem.Id.StartsWith(sicherheitsverfahren, System.StringComparison.OrdinalIgnoreCase))
                    return tanMethodItem;

                if (tanMethodItem.Medien != null)
                    foreach (var medium in tanMethodItem.Medien)
                    {
                        if (!string.IsNullOrEmpty(sicherheitsverfahren) && medium.Id !=  null && medium.Id.StartsWith(sicherheitsverfahren, System.StringComparison.OrdinalIgnoreCase))
                            return medium;
                    }
            }

            return null;
        }

    }
}
