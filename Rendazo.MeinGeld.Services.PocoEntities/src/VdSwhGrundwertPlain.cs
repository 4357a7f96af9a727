/*
 * Holds one record as plain auto-properties: an ID, an optional ZaehlerID link, a date and
 * nullable decimal amounts. There are no string fields, so Copy accepts exceptOnCut but never uses
 * it. Copy throws on a null argument, assigns every property directly and resets dependent sets
 * when the destination is an IPocoBase.
 */
using System;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;

// ReSharper disable once CheckNamespace
namespace Rendazo.MeinGeld.Services.PocoEntities {
	/// <summary>
	///   Grundgebühren von Strom, Gas, Wasser etc
	/// </summary>
	public class VdSwhGrundwertPlain : IVdSwhGrundwertPlain {
		public virtual int GrundwertID { get; set; }
		public virtual int? ZaehlerID { get; set; }
		public virtual DateTime Datum { get; set; }
		/// <summary>
		/// The decimal amounts are stored as given; no relation between yearly price, monthly
		/// instalment, unit price, MwST or Faktor is computed or checked here.
		/// </summary>
		public virtual decimal? PreisProJahr { get; set; }
		public virtual decimal? AbschlagProMonat { get; set; }
		public virtual decimal? PreisProEinheit { get; set; }
		public virtual decimal? MwST { get; set; }
		public virtual decimal? Faktor { get; set; }
		public virtual byte[] SSMA_TimeStamp { get; set; }

		public static void Copy(IVdSwhGrundwertPlain source, IVdSwhGrundwertPlain destination) {
			Copy(source, destination, false);
		}

		public static void Copy(IVdSwhGrundwertPlain source, IVdSwhGrundwertPlain destination, bool exceptOnCut) {
			if (source == null) {
				throw new ArgumentNullException(nameof(source));
			}
			if (destination == null) {
				throw new ArgumentNullException(nameof(destination));
			}
			destination.GrundwertID = source.GrundwertID;
			destination.ZaehlerID = source.ZaehlerID;
			destination.Datum = source.Datum;
			destination.PreisProJahr = source.PreisProJahr;
			destination.AbschlagProMonat = source.AbschlagProMonat;
			destination.PreisProEinheit = source.PreisProEinheit;
			destination.MwST = source.MwST;
			destination.Faktor = source.Faktor;
			destination.SSMA_TimeStamp = source.SSMA_TimeStamp;

			IPocoBase pocoBase = destination as IPocoBase;
			if (pocoBase != null) {
				pocoBase.ResetDependendSets();
			}
		}
	}
}
