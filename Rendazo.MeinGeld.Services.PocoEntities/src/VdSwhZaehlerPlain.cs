/*
 * Holds one record as plain auto-properties without change tracking. Five string fields each have
 * a Set...Safe pair that stores the text unchanged and returns false, ignoring exceptOnCut. Copy
 * throws on a null source or destination and overwrites every field of the destination. It sends
 * the strings through the destination's Set...Safe and at the end resets dependent sets on an
 * IPocoBase destination.
 */
using System;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;

// ReSharper disable once CheckNamespace
namespace Rendazo.MeinGeld.Services.PocoEntities {
	/// <summary>
	///   Strom, Wasser etc.
	/// </summary>
	public class VdSwhZaehlerPlain : IVdSwhZaehlerPlain {
		/// <summary>
		/// ZaehlerId is copied like any other value, so Copy gives the destination the source's
		/// key.
		/// </summary>
		public virtual int ZaehlerId { get; set; }
		/// <summary>
		/// OldID is nullable and independent of ZaehlerId; this class never derives one from the
		/// other.
		/// </summary>
		public virtual int? OldID { get; set; }
		public virtual int? ZaehlerTyp { get; set; }
		public virtual string Beschreibung { get; set; }

		public bool SetBeschreibungSafe(string newContent) {
			return SetBeschreibungSafe(newContent, false);
		}

		public bool SetBeschreibungSafe(string newContent, bool exceptOnCut) {
			Beschreibung = newContent;
			return false;
		}

		public virtual string Einheit { get; set; }

		public bool SetEinheitSafe(string newContent) {
			return SetEinheitSafe(newContent, false);
		}

		public bool SetEinheitSafe(string newContent, bool exceptOnCut) {
			Einheit = newContent;
			return false;
		}

		/// <summary>
		/// Separate from the property of the same name on VdSwhDatenPlain; no code in these classes
		/// keeps the two in step.
		/// </summary>
		public virtual string EinheitNachFaktor { get; set; }

		public bool SetEinheitNachFaktorSafe(string newContent) {
			return SetEinheitNachFaktorSafe(newContent, false);
		}

		public bool SetEinheitNachFaktorSafe(string newContent, bool exceptOnCut) {
			EinheitNachFaktor = newContent;
			return false;
		}

		public virtual int? Personenzahl { get; set; }
		/// <summary>
		/// Kept as a string, so leading zeros and any formatting survive; no length or format check
		/// is applied.
		/// </summary>
		public virtual string Plz { get; set; }

		public bool SetPlzSafe(string newContent) {
			return SetPlzSafe(newContent, false);
		}

		public bool SetPlzSafe(string newContent, bool exceptOnCut) {
			Plz = newContent;
			return false;
		}

		public virtual int? GebaeudeArt { get; set; }
		public virtual int? Baujahr { get; set; }
		public virtual int? Flaeche { get; set; }
		public virtual int? NutzungsArt { get; set; }
		public virtual byte[] SSMA_TimeStamp { get; set; }
		/// <summary>
		/// Non-nullable bool, so it defaults to false on a new instance and Copy always overwrites
		/// it.
		/// </summary>
		public virtual bool Inactive { get; set; }
		public virtual string Zaehlernummer { get; set; }

		public bool SetZaehlernummerSafe(string newContent) {
			return SetZaehlernummerSafe(newContent, false);
		}

		public bool SetZaehlernummerSafe(string newContent, bool exceptOnCut) {
			Zaehlernummer = newContent;
			return false;
		}

		public static void Copy(IVdSwhZaehlerPlain source, IVdSwhZaehlerPlain destination) {
			Copy(source, destination, false);
		}

		public static void Copy(IVdSwhZaehlerPlain source, IVdSwhZaehlerPlain destination, bool exceptOnCut) {
			if (source == null) {
				throw new ArgumentNullException(nameof(source));
			}
			if (destination == null) {
				throw new ArgumentNullException(nameof(destination));
			}
			destination.ZaehlerId = source.ZaehlerId;
			destination.OldID = source.OldID;
			destination.ZaehlerTyp = source.ZaehlerTyp;
			// An exception from the destination's Set...Safe stops the copy here, leaving the
			// three IDs already written and the remaining fields untouched.
			destination.SetBeschreibungSafe(source.Beschreibung, exceptOnCut);
			destination.SetEinheitSafe(source.Einheit, exceptOnCut);
			destination.SetEinheitNachFaktorSafe(source.EinheitNachFaktor, exceptOnCut);
			destination.Personenzahl = source.Personenzahl;
			destination.SetPlzSafe(source.Plz, exceptOnCut);
			destination.GebaeudeArt = source.GebaeudeArt;
			destination.Baujahr = source.Baujahr;
			destination.Flaeche = source.Flaeche;
			destination.NutzungsArt = source.NutzungsArt;
			destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
			destination.Inactive = source.Inactive;
			destination.SetZaehlernummerSafe(source.Zaehlernummer, exceptOnCut);

			IPocoBase pocoBase = destination as IPocoBase;
			if (pocoBase != null) {
				pocoBase.ResetDependendSets();
			}
		}
	}
}
