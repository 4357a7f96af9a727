/*
 * Collects the records a Termin is linked to, as LinkedEntity entries, for callers that walk its
 * relations. The Parents branch adds one entry per single-valued link whose key is set. The
 * Children branch adds one entry per item of each child set. Child sets are read through their
 * public properties, and the skipNullSets flag decides whether sets whose backing field is still
 * null get read at all.
 */
using System.Collections.Generic;

using Rendazo.BankingAdapter;
using Rendazo.Utils.Classes;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.Auswertung.Interfaces.Filters;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.Services.PocoEntities.Validation;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Extensions;
using LT5Common;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	/// <summary>
	/// Entspricht einer Buchung an einem bestimmten Tag.
	/// </summary>
	public partial class Termin : TerminBase, ISplitablePoco, IPocoWithDocument, IMergeable, IMarkablePoco, ITerminPlain
	{
		/// <summary>
		/// Die Prognose des Termins hat sich geändert.
		/// </summary>
		/// <param name="sender">A <see cref="Termin"/> instance.</param>
		public delegate void TerminPrognoseChangedDelegate(Termin sender);

		private readonly Rendazo.Utils.Classes.RendazoWeakDelegate<TerminPrognoseChangedDelegate> _weakTerminPrognoseChanged =
			new Rendazo.Utils.Classes.RendazoWeakDelegate<TerminPrognoseChangedDelegate>();

		private bool _verwendungszweckDirty = true;

		public Termin()
		{
		}

		/// <summary>
		/// Kategorie für Gegenbuchungen
		/// </summary>
		public static Kategorie KategorieAutomatischeGegenbuchung { get; } = new Kategorie { BaumID = -1, KategorieID = -3, Kategoriename = "Automatische Gegenbuchung" };

		/// <summary>
		/// Lists the records this entry refers to: with Parents the single-valued links, with
		/// Children the child sets, with All both, linked records first.
		/// </summary>
		public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
		{
			// The list is filled in a fixed order. With All, every Parents entry comes before any
			// Children entry.
			var toReturn = new List<ILinkedEntity>();
			// All runs both branches. Parents runs only this one and Children runs only the next
			// one.
			if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
			{
				// Each parent link is added only when its key is non-null. The entry carries the
				// navigation object together with the key value and the field-name constant, so a
				// caller can tie the entity back to the column it came from.
				if (EmpfAdresseID != null)
				{
					toReturn.Add(new LinkedEntity() { Entity = Adresse, IsSet = false, Name = "Adresse", Id = EmpfAdresseID, IdName = CFieldEmpfAdresseID });
				}

				if (KategorieID1 != null)
				{
					toReturn.Add(new LinkedEntity() { Entity = Kategorie1, IsSet = false, Name = "Kategorie1", Id = KategorieID1, IdName = CFieldKategorieID1 });
				}
				if (KategorieID2 != null)
				{
					toReturn.Add(new LinkedEntity() { Entity = Kategorie2, IsSet = false, Name = "Kategorie2", Id = KategorieID2, IdName = CFieldKategorieID2 });
				}
				if (KategorieID3 != null)
				{
					toReturn.Add(new LinkedEntity() { Entity = Kategorie3, IsSet = false, Name = "Kategorie3", Id = KategorieID3, IdName = CFieldKategorieID3 });
				}
				if (KategorieID4 != null)
				{
					toReturn.Add(new LinkedEntity() { Entity = Kategorie4, IsSet = false, Name = "Kategorie4", Id = KategorieID4, IdName = CFieldKategorieID4 });
				}
				if (KategorieID5 != null)
				{
					toReturn.Add(new LinkedEntity() { Entity = Kategorie5, IsSet = false, Name = "Kategorie5", Id = KategorieID5, IdName = CFieldKategorieID5 });
				}
				if (GegenkontoID != null)
				{
					toReturn.Add(new LinkedEntity() { Entity = GegenKonto, IsSet = false, Name = "GegenKonto", Id = GegenkontoID, IdName = CFieldGegenkontoID });
				}
				// Unlike the other links, Konto is checked by its navigation object and not by
				// KontoID. A KontoID with a null Konto therefore produces no entry.
				if (Konto != null)
				{
					toReturn.Add(new LinkedEntity() { Entity = Konto, IsSet = false, Name = "Konto", Id = KontoID, IdName = CFieldKontoID });
				}
				if (VertragID != null)
				{
					toReturn.Add(new LinkedEntity() { Entity = Vertrag, IsSet = false, Name = "Vertrag", Id = VertragID, IdName = CFieldVertragID });
				}
				if (SplittID != null)
				{
					// The split and collector links store the HauptSplittTermin and HauptSammler
					// objects under their own names, keyed by SplittID and SammlerId.
					toReturn.Add(new LinkedEntity() { Entity = HauptSplittTermin, IsSet = false, Name = "HauptSplittTermin", Id = SplittID, IdName = CFieldSplittID });
				}
				if (SammlerId != null)
				{
					toReturn.Add(new LinkedEntity() { Entity = HauptSammler, IsSet = false, Name = "HauptSammler", Id = SammlerId, IdName = CFieldSammlerId });
				}
				if (KennzeichnungID != null)
				{
					toReturn.Add(new LinkedEntity() { Entity = Kennzeichnung, IsSet = false, Name = "Kennzeichnung", Id = KennzeichnungID, IdName = CFieldKennzeichnungID });
				}
			}

			if (type == LinkedEntityType.All || type == LinkedEntityType.Children)
			{
				// When skipNullSets is true, a set whose backing field is null is skipped
				// entirely. When it is false, the set is read through its property. For example,
				// if _buchungSet is null and skipNullSets is true, no BuchungSet entries appear.
				// If skipNullSets is false, BuchungSet is read and each of its items is added.
				if (_ausgangskorbSet != null || !skipNullSets)
				{
					foreach (var item in AusgangskorbSet)
					{
						// Child entries set only Entity, IsSet = true and the set name. Id and
						// IdName stay unset because no single key column applies.
						toReturn.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "AusgangskorbSet" });
					}
				}
				if (_buchungSet != null || !skipNullSets)
				{
					foreach (var item in BuchungSet)
					{
						toReturn.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "BuchungSet" });
					}
				}
				if (_dokumentZuordnungSet != null || !skipNullSets)
				{
					foreach (var item in DokumentZuordnungSet)
					{
						toReturn.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "DokumentZuordnungSet" });
					}
				}
				if (_vertragZuordnungSet != null || !skipNullSets)
				{
					foreach (var item in VertragZuordnungSet)
					{
						toReturn.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "VertragZuordnungSet" });
					}
				}
				if (_splittTerminSet != null || !skipNullSets)
				{
					foreach (var item in SplittTerminSet)
					{
						toReturn.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "SplittTerminSet" });
					}
				}
				if (_sammlerSet != null || !skipNullSets)
				{
					foreach (var item in SammlerSet)
					{
						toReturn.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "SammlerSet" });
					}
				}
			}

			// A new list is built on each call. It is empty when no parent key is set and every
			// child set is skipped or empty, or when type matches neither branch.
			return toReturn;
		}
	}
}
