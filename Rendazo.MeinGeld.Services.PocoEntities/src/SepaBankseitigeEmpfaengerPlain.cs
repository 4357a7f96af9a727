using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	/// <summary>
	/// Plain entity for a payee stored on the bank's side for SEPA payments. All properties are
	/// virtual and take values exactly as given.
	/// </summary>
	public class SepaBankseitigeEmpfaengerPlain : ISepaBankseitigeEmpfaengerPlain
	{
		public virtual Int32 SepaBankseitigeEmpfaengerID { get; set; }

		public virtual Int32 KontoID { get; set; }

		                    
		public virtual String Name { get; set; }

		public bool SetNameSafe(String newContent)
		{
			return SetNameSafe(newContent, false);
		}

		/// <summary>
		/// Stores newContent unchanged and always returns false. Neither length nor exceptOnCut
		/// changes the outcome, so a caller checking for a cut value always sees false. The other
		/// Set...Safe overloads in this class behave the same way.
		/// </summary>
		public bool SetNameSafe(String newContent, bool exceptOnCut)
		{
			Name = newContent;
			return false;
		}

		
		public virtual String DisplayedName { get; set; }

		public bool SetDisplayedNameSafe(String newContent)
		{
			return SetDisplayedNameSafe(newContent, false);
		}

		public bool SetDisplayedNameSafe(String newContent, bool exceptOnCut)
		{
			DisplayedName = newContent;
			return false;
		}

		
		public virtual String Kontoname { get; set; }

		public bool SetKontonameSafe(String newContent)
		{
			return SetKontonameSafe(newContent, false);
		}

		public bool SetKontonameSafe(String newContent, bool exceptOnCut)
		{
			Kontoname = newContent;
			return false;
		}

		
		public virtual String BLZ { get; set; }

		public bool SetBLZSafe(String newContent)
		{
			return SetBLZSafe(newContent, false);
		}

		public bool SetBLZSafe(String newContent, bool exceptOnCut)
		{
			BLZ = newContent;
			return false;
		}

		
		public virtual String Kontonummer { get; set; }

		public bool SetKontonummerSafe(String newContent)
		{
			return SetKontonummerSafe(newContent, false);
		}

		public bool SetKontonummerSafe(String newContent, bool exceptOnCut)
		{
			Kontonummer = newContent;
			return false;
		}

		
		public virtual String BIC { get; set; }

		public bool SetBICSafe(String newContent)
		{
			return SetBICSafe(newContent, false);
		}

		public bool SetBICSafe(String newContent, bool exceptOnCut)
		{
			BIC = newContent;
			return false;
		}

		
		public virtual String IBAN { get; set; }

		public bool SetIBANSafe(String newContent)
		{
			return SetIBANSafe(newContent, false);
		}

		public bool SetIBANSafe(String newContent, bool exceptOnCut)
		{
			IBAN = newContent;
			return false;
		}

		public virtual Byte[] SSMA_TimeStamp { get; set; }

        /// <summary>
        /// Kopiert die Werte der Tabellenfelder des Feldes <paramref name="source"/> 
        /// in die des Feldes <paramref name="destination"/>. 
        /// <para>Falls Zeichenketten dabei enstprechend der Tabellenbeschreibung abgeschnitten werden muessen, 
        /// wird keine Exception geworfen. Dieses Verhalten kann mit der Methode 
        /// <see cref="Copy(ISepaBankseitigeEmpfaengerPlain, ISepaBankseitigeEmpfaengerPlain, bool)"/>
        /// beeinflusst werden.</para>
        /// </summary>
        public static void Copy(ISepaBankseitigeEmpfaengerPlain source, ISepaBankseitigeEmpfaengerPlain destination)
		{
			Copy(source, destination, false);
		}

        /// <summary>
        /// Kopiert die Werte der Tabellenfelder des Feldes <paramref name="source"/> 
        /// in die des Feldes <paramref name="destination"/>. 
        /// <para>Falls Zeichenketten dabei enstprechend der Tabellenbeschreibung abgeschnitten werden muessen, und <paramref name="exceptOnCut"/>=true, 
        /// wird eine Exception geworfen.</para>
        /// <para>Wenn exceptOnCut=false, so wird die Zeichenkette beim kopieren geschnitten und es wird keine Exception geworfen.</para>
        /// </summary>
        public static void Copy(ISepaBankseitigeEmpfaengerPlain source, ISepaBankseitigeEmpfaengerPlain destination, bool exceptOnCut)
		{
			// Both arguments are checked before any field is written, so a null argument leaves
			// destination unchanged.
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			if (destination == null)
			{
				throw new ArgumentNullException("destination");
			}
				
			// The key and KontoID are assigned directly. The string fields go through the
			// Set...Safe methods so that exceptOnCut reaches the destination's own implementation.
			destination.SepaBankseitigeEmpfaengerID = source.SepaBankseitigeEmpfaengerID;
			destination.KontoID = source.KontoID;
			destination.SetNameSafe(source.Name, exceptOnCut);
			destination.SetDisplayedNameSafe(source.DisplayedName, exceptOnCut);
			destination.SetKontonameSafe(source.Kontoname, exceptOnCut);
			destination.SetBLZSafe(source.BLZ, exceptOnCut);
			destination.SetKontonummerSafe(source.Kontonummer, exceptOnCut);
			destination.SetBICSafe(source.BIC, exceptOnCut);
			destination.SetIBANSafe(source.IBAN, exceptOnCut);
			// Array assignment shares the same byte[] instance between source and destination.
			destination.SSMA_TimeStamp = source.SSMA_TimeStamp;


			// Dependent sets are reset only when the destination is also an IPocoBase. This keeps
			// navigation collections from reflecting the state held before the overwrite.
			if (destination is IPocoBase castedDestination)
			{
				castedDestination.ResetDependendSets();
			}			
		}
	}
}
