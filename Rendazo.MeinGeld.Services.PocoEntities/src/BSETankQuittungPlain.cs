/*
 * Provides a plain fuel receipt data holder with no change tracking, plus a static Copy that moves
 * all fields between any two IBSETankQuittungPlain objects. Copy works in either direction, so it
 * can fill the tracked BSETankQuittung from a plain object or the reverse. The destination's own
 * setters decide whether text is cut and whether changes are tracked.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Data.Common;

	using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
	using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

	#region PocoPlain

	public class BSETankQuittungPlain : IBSETankQuittungPlain
	{
		#region Plain Properties

		public virtual int BSETankQuittungID {get; set;}
		public virtual Int32? FahrzeugID {get; set;}
		public virtual String Fahrzeug {get; set;}
		public bool SetFahrzeugSafe(string newContent) { return SetFahrzeugSafe(newContent, false); }
		/// <summary>
		/// Stores the text unchanged and returns false. The plain holder never cuts or throws,
		/// whatever exceptOnCut says.
		/// </summary>
		public bool SetFahrzeugSafe(string newContent, bool exceptOnCut) { Fahrzeug = newContent; return false; }
		public virtual DateTime? Datum {get; set;}
		public virtual Decimal? KilometerGesamt {get; set;}
		public virtual Decimal? Tageskilometer {get; set;}
		public virtual Decimal? Liter {get; set;}
		public virtual Decimal? GesamtPreis {get; set;}
		public virtual Decimal? LiterPreis {get; set;}
		public virtual Boolean? Vollgetankt {get; set;}
		public virtual String Notiz {get; set;}
		public bool SetNotizSafe(string newContent) { return SetNotizSafe(newContent, false); }
		public bool SetNotizSafe(string newContent, bool exceptOnCut) { Notiz = newContent; return false; }
		public virtual Int32? Kraftstoff {get; set;}
		public virtual String Tankstelle {get; set;}
		public bool SetTankstelleSafe(string newContent) { return SetTankstelleSafe(newContent, false); }
		public bool SetTankstelleSafe(string newContent, bool exceptOnCut) { Tankstelle = newContent; return false; }
		public virtual Int32? TankstelleID {get; set;}
		public virtual Byte[] SSMA_TimeStamp {get; set;}


		#endregion Plain Properties

		#region Plain Methoden

		public static void Copy(IBSETankQuittungPlain source, IBSETankQuittungPlain destination)
		{
			BSETankQuittungPlain.Copy(source, destination, false);
		}

		/// <summary>
		/// Fields are assigned in order. With exceptOnCut true, a tracked destination throws
		/// StringPropertyToLongException at the first overlong string; for example, a 120-character
		/// Fahrzeug leaves the ID and FahrzeugID copied and the rest untouched.
		/// </summary>
		public static void Copy(IBSETankQuittungPlain source, IBSETankQuittungPlain destination, bool exceptOnCut)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (destination == null)
			{
				throw new ArgumentNullException("destination");
			}

			// On a BSETankQuittung destination, each assignment goes through its tracked setter,
			// unlike CopyTo. Reading the ID of a new tracked source may assign one.
			destination.BSETankQuittungID = source.BSETankQuittungID;
			destination.FahrzeugID = source.FahrzeugID;
			destination.SetFahrzeugSafe(source.Fahrzeug, exceptOnCut);
			destination.Datum = source.Datum;
			destination.KilometerGesamt = source.KilometerGesamt;
			destination.Tageskilometer = source.Tageskilometer;
			destination.Liter = source.Liter;
			destination.GesamtPreis = source.GesamtPreis;
			destination.LiterPreis = source.LiterPreis;
			destination.Vollgetankt = source.Vollgetankt;
			destination.SetNotizSafe(source.Notiz, exceptOnCut);
			destination.Kraftstoff = source.Kraftstoff;
			destination.SetTankstelleSafe(source.Tankstelle, exceptOnCut);
			destination.TankstelleID = source.TankstelleID;
			// The array reference is shared, not duplicated.
			destination.SSMA_TimeStamp = source.SSMA_TimeStamp;

			// ReSharper disable once SuspiciousTypeConversion.Global
			IPocoBase destinationPoco = destination as IPocoBase;

			// Zusammengesetzte Objekte mit Referenz werden nicht geklont.
			if (destinationPoco != null)
			{
				destinationPoco.ResetDependendSets();
			}
		}

		#endregion Plain Methoden
	}

	#endregion
}
