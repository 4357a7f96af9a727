/*
 * Holds one data row as plain auto-properties with no change tracking. As in the other plain
 * types, each string field has Set...Safe overloads that store the value unchanged and return
 * false. Copy rejects null arguments and overwrites every destination field from the source. It
 * routes the two strings through the destination's Set...Safe and finally resets dependent sets on
 * an IPocoBase destination.
 */
using System;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;

// ReSharper disable once CheckNamespace
namespace Rendazo.MeinGeld.Services.PocoEntities {
	/// <summary>
	///   Strom, Wasser etc
	/// </summary>
	public class VdSwhDatenPlain : IVdSwhDatenPlain {
		public virtual int AbleseID { get; set; }
		public virtual int? ZaehlerID { get; set; }
		/// <summary>
		/// Datum is not nullable, so a new instance holds default(DateTime) until it is set; Copy
		/// always overwrites it.
		/// </summary>
		public virtual DateTime Datum { get; set; }
		public virtual decimal? Zaehlerstand { get; set; }
		public virtual decimal? Verbrauch { get; set; }
		public virtual bool? Versorgerablese { get; set; }
		/// <summary>
		/// ZaehlerOffset, ZaehlerAnzeige and ZaehlerOffsetChanged are stored independently; nothing
		/// in this class computes one from another.
		/// </summary>
		public virtual decimal? ZaehlerOffset { get; set; }
		public virtual decimal? ZaehlerAnzeige { get; set; }
		public virtual bool? UseFaktor { get; set; }
		public virtual string EinheitNachFaktor { get; set; }

		public bool SetEinheitNachFaktorSafe(string newContent) {
			return SetEinheitNachFaktorSafe(newContent, false);
		}

		/// <summary>
		/// Pass-through: stores the text unchanged, returns false and never reads exceptOnCut.
		/// </summary>
		public bool SetEinheitNachFaktorSafe(string newContent, bool exceptOnCut) {
			EinheitNachFaktor = newContent;
			return false;
		}

		public virtual string Notiz { get; set; }

		public bool SetNotizSafe(string newContent) {
			return SetNotizSafe(newContent, false);
		}

		public bool SetNotizSafe(string newContent, bool exceptOnCut) {
			Notiz = newContent;
			return false;
		}

		public virtual bool? ZaehlerOffsetChanged { get; set; }
		public virtual int? KennzeichnungID { get; set; }
		public virtual int? ErinnerungID { get; set; }
		public virtual byte[] SSMA_TimeStamp { get; set; }

		public static void Copy(IVdSwhDatenPlain source, IVdSwhDatenPlain destination) {
			Copy(source, destination, false);
		}

		public static void Copy(IVdSwhDatenPlain source, IVdSwhDatenPlain destination, bool exceptOnCut) {
			if (source == null) {
				throw new ArgumentNullException(nameof(source));
			}
			if (destination == null) {
				throw new ArgumentNullException(nameof(destination));
			}
			// AbleseID is copied too, so the destination takes on the source's key.
			destination.AbleseID = source.AbleseID;
			destination.ZaehlerID = source.ZaehlerID;
			destination.Datum = source.Datum;
			destination.Zaehlerstand = source.Zaehlerstand;
			destination.Verbrauch = source.Verbrauch;
			destination.Versorgerablese = source.Versorgerablese;
			destination.ZaehlerOffset = source.ZaehlerOffset;
			destination.ZaehlerAnzeige = source.ZaehlerAnzeige;
			destination.UseFaktor = source.UseFaktor;
			destination.SetEinheitNachFaktorSafe(source.EinheitNachFaktor, exceptOnCut);
			destination.SetNotizSafe(source.Notiz, exceptOnCut);
			destination.ZaehlerOffsetChanged = source.ZaehlerOffsetChanged;
			destination.KennzeichnungID = source.KennzeichnungID;
			destination.ErinnerungID = source.ErinnerungID;
			// Last field written, just before the dependent-set reset below.
			destination.SSMA_TimeStamp = source.SSMA_TimeStamp;

			IPocoBase pocoBase = destination as IPocoBase;
			if (pocoBase != null) {
				pocoBase.ResetDependendSets();
			}
		}
	}
}
