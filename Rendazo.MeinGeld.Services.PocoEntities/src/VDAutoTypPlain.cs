/*
 * Holds one vehicle record as plain auto-properties with no change tracking. Each string field has
 * a pair of Set...Safe methods. The one-argument form forwards with exceptOnCut false. The
 * two-argument form stores the value unchanged and returns false, so no cut is ever reported and
 * the flag has no effect. The static Copy checks both arguments, then writes every field from
 * source to destination. Strings go through the destination's own Set...Safe, so that type's
 * length rule decides. At the end, a destination that is also an IPocoBase is told to reset its
 * dependent sets.
 */
using System;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;

// ReSharper disable once CheckNamespace
namespace Rendazo.MeinGeld.Services.PocoEntities {
	/// <summary>
	///   Fahrzeuge von der Versicherung
	/// </summary>
	public class VDAutoTypPlain : IVDAutoTypPlain {
		/// <summary>
		/// Key value; Copy transfers it like any other field, so a copied destination ends up with
		/// the source's ID rather than keeping its own.
		/// </summary>
		public virtual int VDAutoTypID { get; set; }
		public virtual string Name { get; set; }

		/// <summary>
		/// Convenience overload: forwards with exceptOnCut set to false, the pattern every
		/// Set...Safe pair in this class follows.
		/// </summary>
		public bool SetNameSafe(string newContent) {
			return SetNameSafe(newContent, false);
		}

		/// <summary>
		/// No length limit is applied here: the value, null included, is stored exactly as passed,
		/// the method always answers false (nothing was cut), and exceptOnCut is never read.
		/// </summary>
		public bool SetNameSafe(string newContent, bool exceptOnCut) {
			Name = newContent;
			return false;
		}

		public virtual string Beschreibung { get; set; }

		public bool SetBeschreibungSafe(string newContent) {
			return SetBeschreibungSafe(newContent, false);
		}

		public bool SetBeschreibungSafe(string newContent, bool exceptOnCut) {
			Beschreibung = newContent;
			return false;
		}

		/// <summary>
		/// Nullable date, number and ID fields are neither checked nor converted; Copy moves null
		/// and non-null values alike.
		/// </summary>
		public virtual DateTime? Versicherungsbeginn { get; set; }
		public virtual DateTime? Kaufdatum { get; set; }
		public virtual decimal? Kilometerstand { get; set; }
		public virtual decimal? FahrleistungPA { get; set; }
		public virtual int? HerstellerID { get; set; }
		public virtual string Hersteller { get; set; }

		public bool SetHerstellerSafe(string newContent) {
			return SetHerstellerSafe(newContent, false);
		}

		/// <summary>
		/// Only the text is set; HerstellerID is a separate property and is neither updated nor
		/// checked against it.
		/// </summary>
		public bool SetHerstellerSafe(string newContent, bool exceptOnCut) {
			Hersteller = newContent;
			return false;
		}

		public virtual int? ModellID { get; set; }
		public virtual string Modell { get; set; }

		public bool SetModellSafe(string newContent) {
			return SetModellSafe(newContent, false);
		}

		/// <summary>
		/// As with Hersteller, the text changes alone and ModellID keeps whatever value it had.
		/// </summary>
		public bool SetModellSafe(string newContent, bool exceptOnCut) {
			Modell = newContent;
			return false;
		}

		public virtual int? Hubraum { get; set; }
		public virtual int? Getriebe { get; set; }
		public virtual int? Baujahr { get; set; }
		/// <summary>
		/// PS and KW are independent properties; nothing here derives one from the other, so both
		/// have to be set or copied explicitly.
		/// </summary>
		public virtual int? PS { get; set; }
		public virtual int? KW { get; set; }
		public virtual int? OnlineVerbraucherID { get; set; }
		public virtual int? SchluesselZu1 { get; set; }
		public virtual int? SchluesselZu2 { get; set; }
		public virtual string SchluesselZu3 { get; set; }

		public bool SetSchluesselZu3Safe(string newContent) {
			return SetSchluesselZu3Safe(newContent, false);
		}

		public bool SetSchluesselZu3Safe(string newContent, bool exceptOnCut) {
			SchluesselZu3 = newContent;
			return false;
		}

		public virtual string Fahrzeugart { get; set; }

		public bool SetFahrzeugartSafe(string newContent) {
			return SetFahrzeugartSafe(newContent, false);
		}

		public bool SetFahrzeugartSafe(string newContent, bool exceptOnCut) {
			Fahrzeugart = newContent;
			return false;
		}

		public virtual string Kennzeichen { get; set; }

		public bool SetKennzeichenSafe(string newContent) {
			return SetKennzeichenSafe(newContent, false);
		}

		public bool SetKennzeichenSafe(string newContent, bool exceptOnCut) {
			Kennzeichen = newContent;
			return false;
		}

		public virtual string Emissionsgruppe { get; set; }

		public bool SetEmissionsgruppeSafe(string newContent) {
			return SetEmissionsgruppeSafe(newContent, false);
		}

		public bool SetEmissionsgruppeSafe(string newContent, bool exceptOnCut) {
			Emissionsgruppe = newContent;
			return false;
		}

		public virtual string FahrzIdentNr { get; set; }

		public bool SetFahrzIdentNrSafe(string newContent) {
			return SetFahrzIdentNrSafe(newContent, false);
		}

		public bool SetFahrzIdentNrSafe(string newContent, bool exceptOnCut) {
			FahrzIdentNr = newContent;
			return false;
		}

		public virtual string Farbe { get; set; }

		public bool SetFarbeSafe(string newContent) {
			return SetFarbeSafe(newContent, false);
		}

		public bool SetFarbeSafe(string newContent, bool exceptOnCut) {
			Farbe = newContent;
			return false;
		}

		public virtual DateTime? Erstzulassung { get; set; }
		public virtual decimal? Kaufpreis { get; set; }
		public virtual string Zustand { get; set; }

		public bool SetZustandSafe(string newContent) {
			return SetZustandSafe(newContent, false);
		}

		public bool SetZustandSafe(string newContent, bool exceptOnCut) {
			Zustand = newContent;
			return false;
		}

		public virtual DateTime? TUEV { get; set; }
		public virtual DateTime? ASU { get; set; }
		public virtual string BereifungVorn { get; set; }

		public bool SetBereifungVornSafe(string newContent) {
			return SetBereifungVornSafe(newContent, false);
		}

		public bool SetBereifungVornSafe(string newContent, bool exceptOnCut) {
			BereifungVorn = newContent;
			return false;
		}

		public virtual string BereifungHinten { get; set; }

		public bool SetBereifungHintenSafe(string newContent) {
			return SetBereifungHintenSafe(newContent, false);
		}

		public bool SetBereifungHintenSafe(string newContent, bool exceptOnCut) {
			BereifungHinten = newContent;
			return false;
		}

		public virtual string BereifungOderVorn { get; set; }

		public bool SetBereifungOderVornSafe(string newContent) {
			return SetBereifungOderVornSafe(newContent, false);
		}

		public bool SetBereifungOderVornSafe(string newContent, bool exceptOnCut) {
			BereifungOderVorn = newContent;
			return false;
		}

		public virtual string BereifungOderHinten { get; set; }

		public bool SetBereifungOderHintenSafe(string newContent) {
			return SetBereifungOderHintenSafe(newContent, false);
		}

		public bool SetBereifungOderHintenSafe(string newContent, bool exceptOnCut) {
			BereifungOderHinten = newContent;
			return false;
		}

		public virtual string SteuerNr { get; set; }

		public bool SetSteuerNrSafe(string newContent) {
			return SetSteuerNrSafe(newContent, false);
		}

		public bool SetSteuerNrSafe(string newContent, bool exceptOnCut) {
			SteuerNr = newContent;
			return false;
		}

		public virtual decimal? Jahresbetrag { get; set; }
		public virtual string Kraftstoffart { get; set; }

		public bool SetKraftstoffartSafe(string newContent) {
			return SetKraftstoffartSafe(newContent, false);
		}

		public bool SetKraftstoffartSafe(string newContent, bool exceptOnCut) {
			Kraftstoffart = newContent;
			return false;
		}

		/// <summary>
		/// Plain bool, not nullable, so a new instance starts as false and Copy always overwrites
		/// it.
		/// </summary>
		public virtual bool Inactive { get; set; }
		/// <summary>
		/// Row-version bytes; Copy hands the source's array to the destination's setter without
		/// comparing contents.
		/// </summary>
		public virtual byte[] SSMA_TimeStamp { get; set; }

		/// <summary>
		/// Copies with exceptOnCut false, so a destination whose setters enforce a length limit is
		/// asked to cut rather than throw.
		/// </summary>
		public static void Copy(IVDAutoTypPlain source, IVDAutoTypPlain destination) {
			Copy(source, destination, false);
		}

		/// <summary>
		/// The source is only read; every destination property is overwritten, including the ID and
		/// the timestamp.
		/// </summary>
		public static void Copy(IVDAutoTypPlain source, IVDAutoTypPlain destination, bool exceptOnCut) {
			// Both null checks run before any write, so a null argument leaves the other object
			// untouched.
			if (source == null) {
				throw new ArgumentNullException(nameof(source));
			}
			if (destination == null) {
				throw new ArgumentNullException(nameof(destination));
			}
			destination.VDAutoTypID = source.VDAutoTypID;
			// Strings use the destination's Set...Safe instead of the property, and the bool
			// results are discarded, so a cut is not reported to the caller. If a destination's
			// Set...Safe throws, for example on over-long text with exceptOnCut true, the copy
			// stops partway: here VDAutoTypID and Name are already written and the rest are not.
			destination.SetNameSafe(source.Name, exceptOnCut);
			destination.SetBeschreibungSafe(source.Beschreibung, exceptOnCut);
			destination.Versicherungsbeginn = source.Versicherungsbeginn;
			destination.Kaufdatum = source.Kaufdatum;
			destination.Kilometerstand = source.Kilometerstand;
			destination.FahrleistungPA = source.FahrleistungPA;
			destination.HerstellerID = source.HerstellerID;
			destination.SetHerstellerSafe(source.Hersteller, exceptOnCut);
			destination.ModellID = source.ModellID;
			destination.SetModellSafe(source.Modell, exceptOnCut);
			destination.Hubraum = source.Hubraum;
			destination.Getriebe = source.Getriebe;
			destination.Baujahr = source.Baujahr;
			destination.PS = source.PS;
			destination.KW = source.KW;
			destination.OnlineVerbraucherID = source.OnlineVerbraucherID;
			destination.SchluesselZu1 = source.SchluesselZu1;
			destination.SchluesselZu2 = source.SchluesselZu2;
			destination.SetSchluesselZu3Safe(source.SchluesselZu3, exceptOnCut);
			destination.SetFahrzeugartSafe(source.Fahrzeugart, exceptOnCut);
			destination.SetKennzeichenSafe(source.Kennzeichen, exceptOnCut);
			destination.SetEmissionsgruppeSafe(source.Emissionsgruppe, exceptOnCut);
			destination.SetFahrzIdentNrSafe(source.FahrzIdentNr, exceptOnCut);
			destination.SetFarbeSafe(source.Farbe, exceptOnCut);
			destination.Erstzulassung = source.Erstzulassung;
			destination.Kaufpreis = source.Kaufpreis;
			destination.SetZustandSafe(source.Zustand, exceptOnCut);
			destination.TUEV = source.TUEV;
			destination.ASU = source.ASU;
			destination.SetBereifungVornSafe(source.BereifungVorn, exceptOnCut);
			destination.SetBereifungHintenSafe(source.BereifungHinten, exceptOnCut);
			destination.SetBereifungOderVornSafe(source.BereifungOderVorn, exceptOnCut);
			destination.SetBereifungOderHintenSafe(source.BereifungOderHinten, exceptOnCut);
			destination.SetSteuerNrSafe(source.SteuerNr, exceptOnCut);
			destination.Jahresbetrag = source.Jahresbetrag;
			destination.SetKraftstoffartSafe(source.Kraftstoffart, exceptOnCut);
			destination.Inactive = source.Inactive;
			destination.SSMA_TimeStamp = source.SSMA_TimeStamp;

			// Runs last, after every field has been written; destinations that do not implement
			// IPocoBase skip this step without error.
			IPocoBase pocoBase = destination as IPocoBase;
			if (pocoBase != null) {
				pocoBase.ResetDependendSets();
			}
		}
	}
}
