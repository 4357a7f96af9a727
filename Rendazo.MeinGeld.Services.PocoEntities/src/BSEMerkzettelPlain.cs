/*
 * Provides a plain memo data holder with no change tracking, plus a static Copy that moves its
 * fields between any two IBSEMerkzettelPlain objects.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Data.Common;

	using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
	using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

	#region PocoPlain

	public class BSEMerkzettelPlain : IBSEMerkzettelPlain
	{
		#region Plain Properties

		public virtual int BSEMerkzettelID {get; set;}
		public virtual String Notiz {get; set;}
		public bool SetNotizSafe(string newContent) { return SetNotizSafe(newContent, false); }
		/// <summary>
		/// Stores the text unchanged and returns false. On this plain class no cut is ever
		/// reported, and exceptOnCut has no effect.
		/// </summary>
		public bool SetNotizSafe(string newContent, bool exceptOnCut) { Notiz = newContent; return false; }
		public virtual Byte[] SSMA_TimeStamp {get; set;}


		#endregion Plain Properties

		#region Plain Methoden

		public static void Copy(IBSEMerkzettelPlain source, IBSEMerkzettelPlain destination)
		{
			BSEMerkzettelPlain.Copy(source, destination, false);
		}

		/// <summary>
		/// The note goes through the destination's SetNotizSafe. A tracking destination may cut it
		/// there, or throw when exceptOnCut is true, after the ID has already been copied.
		/// </summary>
		public static void Copy(IBSEMerkzettelPlain source, IBSEMerkzettelPlain destination, bool exceptOnCut)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (destination == null)
			{
				throw new ArgumentNullException("destination");
			}

			destination.BSEMerkzettelID = source.BSEMerkzettelID;
			destination.SetNotizSafe(source.Notiz, exceptOnCut);
			// Assigns the array reference, so source and destination share the same timestamp
			// bytes.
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
