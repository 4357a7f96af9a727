/*
 * Carries a large set of settings as plain auto-properties, with no tracking or validation. Most
 * are nullable ints, bools, decimals and DateTimes; there are also twelve strings and one byte
 * array. Each string property has a pair of Set*Safe methods that store the input as given, ignore
 * exceptOnCut and always return false. The static Copy transfers every property from one
 * IAuswertungPlain to another and routes the strings through the destination's Set*Safe methods.
 * Afterwards it resets dependent sets when the destination is an IPocoBase.
 */
#pragma warning disable 1591
using System;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{   
    public class AuswertungPlain : IAuswertungPlain
    {
		#region Fields

		#endregion //Fields

        #region Properties

		/// <summary>
		/// Non-nullable, so a fresh instance reports 0 here, unlike the nullable ParentID and
		/// ReportID.
		/// </summary>
		public virtual int AuswertungID { get ; set ; }
		/// <summary>
		/// Nullable, so a null here passes through Copy as null rather than becoming 0.
		/// </summary>
		public virtual System.Nullable<int> ParentID { get ; set ; }
		public virtual System.Nullable<int> ReportID { get ; set ; }
		public virtual string Name { get ; set ; }
		public bool SetNameSafe(string newContent)
		{
			return SetNameSafe(newContent, false);
		}
		/// <summary>
		/// exceptOnCut has no effect here: the value, null included, is stored untouched, and false
		/// is returned because nothing is cut.
		/// </summary>
		public bool SetNameSafe(string newContent, bool exceptOnCut)
		{			
			Name = newContent;
			return false;
		}

		public virtual string Beschreibung { get ; set ; }
		public bool SetBeschreibungSafe(string newContent)
		{
			return SetBeschreibungSafe(newContent, false);
		}
		public bool SetBeschreibungSafe(string newContent, bool exceptOnCut)
		{			
			Beschreibung = newContent;
			return false;
		}

		/// <summary>
		/// The nullable settings from here on have no Safe setters. Copy assigns them directly, so
		/// null or any numeric value passes through unchecked.
		/// </summary>
		public virtual System.Nullable<int> Diagrammtyp { get ; set ; }
		public virtual System.Nullable<bool> ZeigeAlleWerte { get ; set ; }
		public virtual System.Nullable<int> TopXWerte { get ; set ; }
		public virtual System.Nullable<int> BarModel { get ; set ; }
		public virtual System.Nullable<int> PieModel { get ; set ; }
		public virtual System.Nullable<int> DonutModel { get ; set ; }
		public virtual System.Nullable<bool> ZeigeLabel { get ; set ; }
		public virtual System.Nullable<decimal> Radius { get ; set ; }
		public virtual System.Nullable<bool> ZeigeMarker { get ; set ; }
		public virtual System.Nullable<decimal> MarkerGroesse { get ; set ; }
		public virtual System.Nullable<int> MarkerModel { get ; set ; }
		public virtual System.Nullable<bool> ZeigeSpiegelung { get ; set ; }
		public virtual System.Nullable<bool> ZeigeUnterschiedlicheFarben { get ; set ; }
		public virtual System.Nullable<bool> Rotiere { get ; set ; }
		public virtual System.Nullable<decimal> Transparenz { get ; set ; }
		public virtual System.Nullable<bool> Animiere { get ; set ; }
		public virtual System.Nullable<bool> ZeigeGitterlinien { get ; set ; }
		public virtual System.Nullable<int> Sortierung { get ; set ; }
		public virtual System.Nullable<int> Zeitraum { get ; set ; }
		public virtual System.Nullable<int> Zeitraum2 { get ; set ; }
		/// <summary>
		/// Each date property is stored and copied on its own; no relation between them is enforced
		/// here.
		/// </summary>
		public virtual System.Nullable<DateTime> ZeitraumVon { get ; set ; }
		public virtual System.Nullable<DateTime> ZeitraumBis { get ; set ; }
		public virtual System.Nullable<DateTime> Zeitraum2Von { get ; set ; }
		public virtual System.Nullable<DateTime> Zeitraum2Bis { get ; set ; }
		public virtual System.Nullable<int> Buchungsdatumstyp { get ; set ; }
		public virtual System.Nullable<int> Betragsfilter { get ; set ; }
		/// <summary>
		/// Betragswert and BetragswertMax are set independently, and nothing here checks any
		/// ordering between them.
		/// </summary>
		public virtual System.Nullable<decimal> Betragswert { get ; set ; }
		public virtual System.Nullable<decimal> BetragswertMax { get ; set ; }
		public virtual System.Nullable<int> Betragsart { get ; set ; }
		public virtual System.Nullable<bool> EinschrAnw { get ; set ; }
		/// <summary>
		/// Held as a single string; neither the property nor its Safe setters parse, split or trim
		/// it.
		/// </summary>
		public virtual string EmpfaengerListe { get ; set ; }
		public bool SetEmpfaengerListeSafe(string newContent)
		{
			return SetEmpfaengerListeSafe(newContent, false);
		}
		public bool SetEmpfaengerListeSafe(string newContent, bool exceptOnCut)
		{			
			EmpfaengerListe = newContent;
			return false;
		}

		public virtual System.Nullable<bool> ZeigeUnbekannt { get ; set ; }
		public virtual string KontenListe { get ; set ; }
		public bool SetKontenListeSafe(string newContent)
		{
			return SetKontenListeSafe(newContent, false);
		}
		public bool SetKontenListeSafe(string newContent, bool exceptOnCut)
		{			
			KontenListe = newContent;
			return false;
		}

		public virtual string DepotListe { get ; set ; }
		public bool SetDepotListeSafe(string newContent)
		{
			return SetDepotListeSafe(newContent, false);
		}
		public bool SetDepotListeSafe(string newContent, bool exceptOnCut)
		{			
			DepotListe = newContent;
			return false;
		}

		public virtual System.Nullable<bool> ZeigeGewinne { get ; set ; }
		public virtual System.Nullable<bool> ZeigeVerluste { get ; set ; }
		public virtual System.Nullable<bool> ZeigeAenderungen { get ; set ; }
		public virtual string KategorieListe { get ; set ; }
		public bool SetKategorieListeSafe(string newContent)
		{
			return SetKategorieListeSafe(newContent, false);
		}
		public bool SetKategorieListeSafe(string newContent, bool exceptOnCut)
		{			
			KategorieListe = newContent;
			return false;
		}

		public virtual System.Nullable<int> Kategorietyp { get ; set ; }
		public virtual System.Nullable<bool> ZeigeKeine { get ; set ; }
		public virtual System.Nullable<bool> ZeigeSplit { get ; set ; }
		public virtual System.Nullable<bool> ZeigeUmbuchungen { get ; set ; }
		public virtual string StandortListe { get ; set ; }
		public bool SetStandortListeSafe(string newContent)
		{
			return SetStandortListeSafe(newContent, false);
		}
		public bool SetStandortListeSafe(string newContent, bool exceptOnCut)
		{			
			StandortListe = newContent;
			return false;
		}

		public virtual string Buchungsart { get ; set ; }
		public bool SetBuchungsartSafe(string newContent)
		{
			return SetBuchungsartSafe(newContent, false);
		}
		public bool SetBuchungsartSafe(string newContent, bool exceptOnCut)
		{			
			Buchungsart = newContent;
			return false;
		}

		public virtual System.Nullable<decimal> Mwst { get ; set ; }
		public virtual string Suchtext { get ; set ; }
		public bool SetSuchtextSafe(string newContent)
		{
			return SetSuchtextSafe(newContent, false);
		}
		public bool SetSuchtextSafe(string newContent, bool exceptOnCut)
		{			
			Suchtext = newContent;
			return false;
		}

		public virtual string SucheInListe { get ; set ; }
		public bool SetSucheInListeSafe(string newContent)
		{
			return SetSucheInListeSafe(newContent, false);
		}
		public bool SetSucheInListeSafe(string newContent, bool exceptOnCut)
		{			
			SucheInListe = newContent;
			return false;
		}

		public virtual string KennzeichnungListe { get ; set ; }
		public bool SetKennzeichnungListeSafe(string newContent)
		{
			return SetKennzeichnungListeSafe(newContent, false);
		}
		public bool SetKennzeichnungListeSafe(string newContent, bool exceptOnCut)
		{			
			KennzeichnungListe = newContent;
			return false;
		}

		public virtual string FahrzeugListe { get ; set ; }
		public bool SetFahrzeugListeSafe(string newContent)
		{
			return SetFahrzeugListeSafe(newContent, false);
		}
		public bool SetFahrzeugListeSafe(string newContent, bool exceptOnCut)
		{			
			FahrzeugListe = newContent;
			return false;
		}

		public virtual System.Nullable<bool> FasseZusammen { get ; set ; }
		/// <summary>
		/// Byte array held by reference; Copy hands this same array to the destination.
		/// </summary>
		public virtual byte[] SSMA_TimeStamp { get ; set ; }

	
        #endregion //Properties
		
		#region Copy Methods

        /// <summary>
        /// This overload truncates silently rather than throwing, for destinations that shorten
        /// strings at all.
        /// </summary>
        public static void Copy(IAuswertungPlain source, IAuswertungPlain destination)
        {
			Copy(source, destination, false);
        }

        /// <summary>
        /// Writes the destination property by property in declaration order. If a Set*Safe call
        /// throws under exceptOnCut, the properties before it are already overwritten and those
        /// after it keep their old values.
        /// </summary>
        public static void Copy(IAuswertungPlain source, IAuswertungPlain destination, bool exceptOnCut)
        {			
            // Both nulls are rejected before any write, so a failed argument check changes
            // nothing.
            if(source == null) throw new ArgumentNullException("source");
			if(destination == null) throw new ArgumentNullException("destination");
			
			// Plain values are assigned directly. Only the twelve string properties go through the
			// destination's Set*Safe methods, where a destination with length limits may cut the
			// value or, with exceptOnCut, throw.
			destination.AuswertungID = source.AuswertungID;
			destination.ParentID = source.ParentID;
			destination.ReportID = source.ReportID;
			// The returned cut flags are discarded, so the caller cannot learn from Copy whether
			// any string was shortened.
			destination.SetNameSafe(source.Name, exceptOnCut);
			destination.SetBeschreibungSafe(source.Beschreibung, exceptOnCut);
			destination.Diagrammtyp = source.Diagrammtyp;
			destination.ZeigeAlleWerte = source.ZeigeAlleWerte;
			destination.TopXWerte = source.TopXWerte;
			destination.BarModel = source.BarModel;
			destination.PieModel = source.PieModel;
			destination.DonutModel = source.DonutModel;
			destination.ZeigeLabel = source.ZeigeLabel;
			destination.Radius = source.Radius;
			destination.ZeigeMarker = source.ZeigeMarker;
			destination.MarkerGroesse = source.MarkerGroesse;
			destination.MarkerModel = source.MarkerModel;
			destination.ZeigeSpiegelung = source.ZeigeSpiegelung;
			destination.ZeigeUnterschiedlicheFarben = source.ZeigeUnterschiedlicheFarben;
			destination.Rotiere = source.Rotiere;
			destination.Transparenz = source.Transparenz;
			destination.Animiere = source.Animiere;
			destination.ZeigeGitterlinien = source.ZeigeGitterlinien;
			destination.Sortierung = source.Sortierung;
			destination.Zeitraum = source.Zeitraum;
			destination.Zeitraum2 = source.Zeitraum2;
			destination.ZeitraumVon = source.ZeitraumVon;
			destination.ZeitraumBis = source.ZeitraumBis;
			destination.Zeitraum2Von = source.Zeitraum2Von;
			destination.Zeitraum2Bis = source.Zeitraum2Bis;
			destination.Buchungsdatumstyp = source.Buchungsdatumstyp;
			destination.Betragsfilter = source.Betragsfilter;
			destination.Betragswert = source.Betragswert;
			destination.BetragswertMax = source.BetragswertMax;
			destination.Betragsart = source.Betragsart;
			destination.EinschrAnw = source.EinschrAnw;
			destination.SetEmpfaengerListeSafe(source.EmpfaengerListe, exceptOnCut);
			destination.ZeigeUnbekannt = source.ZeigeUnbekannt;
			destination.SetKontenListeSafe(source.KontenListe, exceptOnCut);
			destination.SetDepotListeSafe(source.DepotListe, exceptOnCut);
			destination.ZeigeGewinne = source.ZeigeGewinne;
			destination.ZeigeVerluste = source.ZeigeVerluste;
			destination.ZeigeAenderungen = source.ZeigeAenderungen;
			destination.SetKategorieListeSafe(source.KategorieListe, exceptOnCut);
			destination.Kategorietyp = source.Kategorietyp;
			destination.ZeigeKeine = source.ZeigeKeine;
			destination.ZeigeSplit = source.ZeigeSplit;
			destination.ZeigeUmbuchungen = source.ZeigeUmbuchungen;
			destination.SetStandortListeSafe(source.StandortListe, exceptOnCut);
			destination.SetBuchungsartSafe(source.Buchungsart, exceptOnCut);
			destination.Mwst = source.Mwst;
			destination.SetSuchtextSafe(source.Suchtext, exceptOnCut);
			destination.SetSucheInListeSafe(source.SucheInListe, exceptOnCut);
			destination.SetKennzeichnungListeSafe(source.KennzeichnungListe, exceptOnCut);
			destination.SetFahrzeugListeSafe(source.FahrzeugListe, exceptOnCut);
			destination.FasseZusammen = source.FasseZusammen;
			// Assigns the array reference, so both objects share one timestamp buffer until one
			// side replaces it.
			destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
			// Runs last, once every value is set. It is skipped for destinations that do not
			// implement IPocoBase, such as this class.
			var pocoBaseDest = destination as IPocoBase;
			if (pocoBaseDest != null)
			{
				pocoBaseDest.ResetDependendSets();
			}
        }

		#endregion //Copy Methods

		
	}
	
}
