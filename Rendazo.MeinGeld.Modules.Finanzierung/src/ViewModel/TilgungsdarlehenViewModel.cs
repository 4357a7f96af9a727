/*
 * Connects one repayment loan to the shared mortgage input form inherited from HypoViewModel. The
 * constructor switches that form into repayment mode, Init picks or creates the loan object,
 * GetValues copies its HypoDarlehen data into the form properties and SetValues writes them back.
 * Init must run first: it sets KreditTilgObject and points KreditHypoObject at the same object,
 * and GetValues and SetValues both return at once while it is null. Several values are converted
 * on the way in and reversed on the way out, such as monthly versus yearly repayment, date
 * offsets, and flags versus enum choices. SetKreditObject then hands the loan to a Hypoth
 * component.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.Utils.Classes.Extensions;
using Microsoft.Practices.Unity;
using System;
using System.Collections.ObjectModel;
using FinanzUtils = Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung.FinanzUtils;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
	/// <summary>
	/// Summary description for TilgungDarlehenViewModel.
	/// </summary>
	public class TilgungsdarlehenViewModel : HypoViewModel
	{
		/// <summary>
		/// Sets the inherited visibility and mode flags and the two captions, so the general
		/// mortgage form shows the fields of a loan with a constant repayment.
		/// </summary>
		public TilgungsdarlehenViewModel(IUnityContainer container, IBaustein baustein, string bezeichnung) : base(container, baustein, bezeichnung)
		{
			IsZinskonditionenEinlesenVisible = false;
			IsZinszahlungenVisible = false;
			IsEndfälligeZinsverrechnungVisible = true;
			IsHoeheDerErstenRateVisible = false;
			IsVariabel = false;
			IsTilgung = true;
			HideCriticalZins = true;
			HideZinsTilgung = true;
			HideZinsTilgung = true;
			HideNominalbetrag = true;
			AnfangstilgungTxt = "Konstante Tilgung";
			RateProMonatTxt = "Tilgungsrate / Monat";
			IsTilgungsdarlehen = true;
		}

		#region Properties

		public IKreditTilgObject KreditTilgObject { get; set; }

		public override string FileName => "TilgungsdarlehenHilfe.xml";

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Chooses the loan that the form edits. For a component that is not a Hypoth, a new
		/// KreditTilgObject is created under the given name. A Hypoth supplies its HypoTilg, which
		/// may be null; in that case Bezeichnung is left unchanged and later GetValues and
		/// SetValues calls do nothing. In both branches KreditHypoObject is the same object, so
		/// base-class code reading KreditHypoObject sees this loan.
		/// </summary>
		public override void Init(IBaustein baustein, string bezeichnung)
		{
			var hypth = baustein as Hypoth;

			if (hypth == null)
			{
				KreditTilgObject = new KreditTilgObject(bezeichnung, false);
				Bezeichnung = bezeichnung;
				KreditHypoObject = KreditTilgObject;
			}
			else
			{
				KreditTilgObject = hypth.HypoTilg;
				if (KreditTilgObject != null)
				{
					Bezeichnung = KreditTilgObject.HypoDarlehen.Bezeichnung;
				}

				KreditHypoObject = KreditTilgObject;
			}

			BezeichnungMaxLength = 100;
		}

		/// <summary>
		/// Load the values of the Kredit into the input fields.
		/// </summary>
		public override void GetValues()
		{
			// Created before the null check, so the form always has a list to bind to, even when
			// there is no loan.
			Zinsstaffel = new ObservableCollection<TFoerderZahlung>();
			if (KreditTilgObject == null)
			{
				return;
			}

			// The staffel holds the model's own TFoerderZahlung objects rather than copies, so
			// edits to an item change the loan directly; SetValues rebuilds the model list from
			// this collection.
			foreach (TFoerderZahlung zahlung in KreditTilgObject.HypoDarlehen.DatumZinsen)
			{
				Zinsstaffel.Add(zahlung);
			}

			Bank = KreditTilgObject.HypoDarlehen.Insitut;
			SelectedVwz = KreditTilgObject.HypoDarlehen.Verwendungszweck;

			Nominalbetrag = KreditTilgObject.HypoDarlehen.NominalBetrag;
			// The model stores the repayment per year and the form shows it per month, for example
			// 6000 becomes 500. SetValues multiplies by 12 to reverse this.
			RateProMonat = KreditTilgObject.HypoDarlehen.AnfangsTilgungDEM / 12.0;

			Disagio = KreditTilgObject.HypoDarlehen.DisagioBetrag;
			DisagioProzent = KreditTilgObject.HypoDarlehen.DisagioProzent;
			DisagioMitfinanziert = KreditTilgObject.HypoDarlehen.MitFinanziert;

			ZinsNachFest = KreditTilgObject.HypoDarlehen.ZinsNachFest;
			EndfaelligesDatum = KreditTilgObject.HypoDarlehen.ZinsEndfaellig;
			ZinstagModus = (ZinstagMode)KreditTilgObject.HypoDarlehen.Usance;

			KontoGebIntervall = KreditTilgObject.HypoDarlehen.KontoGebIntervall;
			JaehrlicheKontoGebuehrenMitfinanziert = KreditTilgObject.HypoDarlehen.KontenGebMitFinanz;
			JaehrlicheKontoGebuehren = KreditTilgObject.HypoDarlehen.KontoFuehrungsgebuehr;

			Wertermittlungskosten = KreditTilgObject.HypoDarlehen.Wertermittlung;

			Restschuldversicherung = KreditTilgObject.HypoDarlehen.Restschuldversicherung;
			SonstigeGebuehren = KreditTilgObject.HypoDarlehen.SonstigeGebuehren;

			// initialize values if empty
			if (!Calc)
			{
				// Calc is false only until the end of the first GetValues call. So only on the
				// first load, a running fee whose amount is zero, within the tolerance of
				// EqualsWithDelta, gets its start date set to the contract date. This writes into
				// the model itself, not just into the form.
				if (KreditTilgObject.HypoDarlehen.LfdGeb.EqualsWithDelta(0.0))
				{
					KreditTilgObject.HypoDarlehen.LfdGebBeginn = KreditTilgObject.HypoDarlehen.VertragAbDate;
				}

				if (KreditHypoObject.HypoDarlehen.LfdGeb2.EqualsWithDelta(0.0))
				{
					KreditTilgObject.HypoDarlehen.LfdGebBeginn2 = KreditTilgObject.HypoDarlehen.VertragAbDate;
				}
			}

			LfdGeb1 = KreditTilgObject.HypoDarlehen.LfdGeb;
			LfdGebIntervall1 = KreditTilgObject.HypoDarlehen.LfdGebIntervall;
			LfdGebDate1 = KreditTilgObject.HypoDarlehen.LfdGebBeginn;
			LfdMitfinanziert1 = KreditTilgObject.HypoDarlehen.LfdGebMitFinaz;

			LfdGeb2 = KreditTilgObject.HypoDarlehen.LfdGeb2;
			LfdGebIntervall2 = KreditTilgObject.HypoDarlehen.LfdGebIntervall2;
			LfdGebDate2 = KreditTilgObject.HypoDarlehen.LfdGebBeginn2;
			LfdMitfinanziert2 = KreditTilgObject.HypoDarlehen.LfdGebMitFinaz2;

			EinGeb1 = KreditTilgObject.HypoDarlehen.EinGeb;
			EinGeb2 = KreditTilgObject.HypoDarlehen.EinGeb2;
			EinGebMit1 = KreditTilgObject.HypoDarlehen.EinGebMitFinanz;
			EinGebMit2 = KreditTilgObject.HypoDarlehen.EinGebMitFinanz2;
			EinGebZuschlag1 = KreditTilgObject.HypoDarlehen.EinGebZuschlag;
			EinGebZuschlag2 = KreditTilgObject.HypoDarlehen.EinGebZuschlag2;

			// The flag is true only while the two derived dates below are assigned.
			BusyZinsfestschreibungBis = true;
			Vertragsabschluss = KreditTilgObject.HypoDarlehen.VertragAbDate;
			// The model stores the fixed-interest period and the interest-free period as offsets
			// in FinanzUtils integer date units from the contract date. Each is turned into a date
			// by adding the contract date's integer value. If DateToInt(VertragAbDate) is N and
			// the offset is k, the form gets the date for N + k. SetValues subtracts N again to
			// restore k.
			ZinsfestschreibungBis = FinanzUtils.IntDateToDateTime(KreditTilgObject.HypoDarlehen.Zinsfestschreibung + FinanzUtils.DateToInt(KreditTilgObject.HypoDarlehen.VertragAbDate));
			ZinsfreiBis = FinanzUtils.IntDateToDateTime(KreditTilgObject.HypoDarlehen.BZinsfreieMonate + FinanzUtils.DateToInt(KreditTilgObject.HypoDarlehen.VertragAbDate));
			BusyZinsfestschreibungBis = false;

			BearbeitungsGebuehren = KreditTilgObject.HypoDarlehen.KreditGebuehrDEM;
			BearbeitungsGebuehrenProzent = KreditTilgObject.HypoDarlehen.KreditGebuehrProz;
			BearbeitungsGebuehrMitfinanziert = KreditTilgObject.HypoDarlehen.KreditGebMitFinanz;
			BearbeitungsGebuehrAlsAbschlag = KreditTilgObject.HypoDarlehen.KreditGebAbschlag;

			// Not read from the model; each load shows Ja here and the standard first rate below.
			// SetValues stores HoeheErsteRate as 0 to match.
			AufWunschTeilauszahlung = JaNein.Ja;

			Nominalzins = KreditTilgObject.HypoDarlehen.NominalZins;
			Anfangstilgung = KreditTilgObject.HypoDarlehen.AnfangstilgungProz;
			Zahlungsintervall = KreditTilgObject.HypoDarlehen.RatenTermin;
			Zahlungstermin = KreditTilgObject.HypoDarlehen.VMNRatenTermin;
			Taggenau = KreditTilgObject.HypoDarlehen.ErsteRateDate;
			Verrechnungsintervall = KreditTilgObject.HypoDarlehen.Termin;
			Verrechnungstermin = KreditTilgObject.HypoDarlehen.VMNTermin;
			VerrechnungsterminTaggenau = KreditTilgObject.HypoDarlehen.VerrechnungsDate;
			// The boolean ZinsKumulu selects one of two enum choices; SetValues maps back by
			// comparing with AufTilgungsKonto. BereitZinsAt below works the same way.
			ZinszahlungBisTilgungsbeginn = KreditTilgObject.HypoDarlehen.ZinsKumulu ? ZinszahlungBisTilgungsbeginn.AufTilgungsKonto : ZinszahlungBisTilgungsbeginn.AufGesondertemKonto;
			SofortigeTilgung = KreditTilgObject.HypoDarlehen.TilgSofort;
			ErstenRate = HoeheDerErstenRate.Standard;
			TilgungsVerrechnungsIntervall = KreditTilgObject.HypoDarlehen.TilgTermin;
			TilgungVerrechnungsTermin = KreditTilgObject.HypoDarlehen.TMNTermin;
			TilgungVerrechnungsTerminTaggenau = KreditTilgObject.HypoDarlehen.TilgVerrechDate;
			Tilgungsfrei = KreditTilgObject.HypoDarlehen.TilgFreiMonate;
			VerrechnungBeiJeder = KreditTilgObject.HypoDarlehen.BereitZinsAt ? VerrechnungBeiJeder.JederVermietungsMonat : VerrechnungBeiJeder.NurVermietungsBeginn;
			Bereitstellungszinsen = KreditTilgObject.HypoDarlehen.BereitstellungsZinsen;
			Teilauszahlungszuschlag = KreditTilgObject.HypoDarlehen.TeilZuschlag;
			Zinszuschlag = KreditTilgObject.HypoDarlehen.TeilZinsZuschlag;
			AbloesungNachZinsbindung = KreditTilgObject.HypoDarlehen.Abloesung;
			Abloesetermin = KreditTilgObject.HypoDarlehen.VorfaelligDate;
			AbloeseGeb = KreditTilgObject.HypoDarlehen.VorfaelligGeb;

			// Zahlungen
			Teilauszahlungen = new ObservableCollection<Teilauszahlung>();
			// An empty disbursement list gets one entry dated at the contract date. It is added to
			// the model, so it stays after this call.
			if (KreditTilgObject.HypoDarlehen.TeilZahlungListe.Count == 0)
			{
				var zahlung = new TFoerderZahlung(null);
				zahlung.Datum = KreditTilgObject.HypoDarlehen.VertragAbDate;
				KreditTilgObject.HypoDarlehen.TeilZahlungListe.Add(zahlung);
			}

			if (KreditTilgObject.HypoDarlehen.TeilZahlungListe.Count > 0)
			{
				foreach (TFoerderZahlung zahlung in KreditTilgObject.HypoDarlehen.TeilZahlungListe)
				{
					// The disbursement fields are carried in the promotion record: WohnPraem holds
					// the percentage (SetValues writes Prozent into it), Jahr holds the date and
					// sComment the remark. The amount comes from the Teilauszahlung object, which
					// receives Auszahlungsbetrag and that percentage.
					var auszahlung = new Teilauszahlung(Auszahlungsbetrag, zahlung.rTFoerderung.WohnPraem)
					{
						DatumMin = KreditTilgObject.HypoDarlehen.VertragAbDate,
						Datum = zahlung.rTFoerderung.Jahr,
						Bemerkung = zahlung.rTFoerderung.sComment
					};
					// The handler is attached before the amount check, so it is attached even to
					// entries that are then left out of the list.
					auszahlung.Recalculate += OnCalcTeilauszahlungen;
					// Entries whose amount is below 0.000001 in absolute value do not appear in
					// the form. Because SetValues rebuilds TeilZahlungListe from Teilauszahlungen,
					// such entries are gone from the model after the next save.
					if (Math.Abs(auszahlung.Betrag) >= 0.000001)
					{
						Teilauszahlungen.Add(auszahlung);
					}
				}
			}

			Tilgungsstaffel = new ObservableCollection<TFoerderZahlung>();
			foreach (TFoerderZahlung zahlung in KreditTilgObject.HypoDarlehen.DatumTilgung)
			{
				Tilgungsstaffel.Add(zahlung);
			}

			SonderZahlungen = new ObservableCollection<Sondertilgung>();
			if (KreditTilgObject.HypoDarlehen.SonderTilgung.Count > 0)
			{
				foreach (TSonderZahlung sonder in KreditTilgObject.HypoDarlehen.SonderTilgung)
				{
					var nSonder = new Sondertilgung(KreditTilgObject.HypoDarlehen.VertragAbDate)
					{
						Datum = sonder.Beginn,
						Anzahl = sonder.Anzahl,
						Betrag = sonder.Betrag,
						Bemerkung = sonder.Bemerkung,
						Periode = sonder.Periode
					};
					// Each special repayment is wired to OnCalcSondertilgungen, so a change to it
					// raises its Recalculate event.
					nSonder.Recalculate += OnCalcSondertilgungen;
					SonderZahlungen.Add(nSonder);
				}
			}

			// Marks the first load as done, which turns off the initialisation of the running-fee
			// start dates above.
			Calc = true;

		}

		/// <summary>
		/// Update the Kredit with the values from the input fields
		/// </summary>
		public override void SetValues()
		{
			if (KreditTilgObject == null)
			{
				return;
			}

			// Each list in the model is cleared and refilled from the form, so items removed in
			// the form are removed from the loan as well.
			KreditTilgObject.HypoDarlehen.DatumZinsen.Clear();
			foreach (var zinsstaffel in Zinsstaffel)
			{
				KreditTilgObject.HypoDarlehen.DatumZinsen.Add(zinsstaffel);
			}

			KreditTilgObject.HypoDarlehen.Bezeichnung = Bezeichnung;
			KreditTilgObject.HypoDarlehen.NominalBetrag = Nominalbetrag;
			KreditTilgObject.HypoDarlehen.NominalZins = Nominalzins;
			KreditTilgObject.HypoDarlehen.AnfangstilgungProz = Anfangstilgung;
			KreditTilgObject.HypoDarlehen.VertragAbDate = Vertragsabschluss;
			KreditTilgObject.HypoDarlehen.VMNTermin = Verrechnungstermin;
			KreditTilgObject.HypoDarlehen.Termin = Verrechnungsintervall;
			KreditTilgObject.HypoDarlehen.TilgSofort = SofortigeTilgung;

			// With a fixed booking day the exact date chosen by the user becomes the first rate
			// date. Otherwise the date is derived from the contract date plus Tilgungsfrei times
			// 30 integer date units, adjusted by GetZahlungsdatum for the chosen term with a
			// monthly interval. For example, 3 repayment-free units add 90 to the contract date's
			// integer value.
			if (Zahlungstermin == TBuchungsArt.fixierterTag)
			{
				KreditHypoObject.HypoDarlehen.ErsteRateDate = Taggenau;
			}
			else
			{
				var tilgungsDatum = FinanzUtils.DateToInt(Vertragsabschluss) + (Tilgungsfrei * 30);
				KreditHypoObject.HypoDarlehen.ErsteRateDate = GetZahlungsdatum(FinanzUtils.IntDateToDateTime(tilgungsDatum), Zahlungstermin, TBuchungsIntervall.Monatlich);
			}
			KreditTilgObject.HypoDarlehen.RatenTermin = Zahlungsintervall;
			KreditTilgObject.HypoDarlehen.VMNRatenTermin = Zahlungstermin;
			// Teilauszahlungen
			KreditTilgObject.HypoDarlehen.TeilZahlungListe.Clear();
			if (Teilauszahlungen != null &&
				Teilauszahlungen.Count > 0)
			{
				foreach (var auszahlung in Teilauszahlungen)
				{
					var zahlung = new TFoerderZahlung(null);
					// Mirrors the loading in GetValues: percentage into WohnPraem, date into Jahr,
					// remark into sComment.
					zahlung.rTFoerderung.WohnPraem = (double)auszahlung.Prozent;
					zahlung.rTFoerderung.Jahr = auszahlung.Datum;
					zahlung.rTFoerderung.sComment = auszahlung.Bemerkung;
					KreditTilgObject.HypoDarlehen.TeilZahlungListe.Add(zahlung);
				}
			}
			KreditTilgObject.HypoDarlehen.BereitstellungsZinsen = Bereitstellungszinsen;
			// Reverses the offset conversion from GetValues: the contract date's integer value is
			// subtracted from the interest-free date's.
			KreditTilgObject.HypoDarlehen.BZinsfreieMonate = FinanzUtils.DateToInt(ZinsfreiBis) - FinanzUtils.DateToInt(Vertragsabschluss);
			KreditTilgObject.HypoDarlehen.BereitZinsAt = VerrechnungBeiJeder == VerrechnungBeiJeder.JederVermietungsMonat;
			KreditTilgObject.HypoDarlehen.TeilZuschlag = Teilauszahlungszuschlag;
			KreditTilgObject.HypoDarlehen.TeilZinsZuschlag = Zinszuschlag;

			KreditTilgObject.HypoDarlehen.KontenGebMitFinanz = JaehrlicheKontoGebuehrenMitfinanziert;
			KreditTilgObject.HypoDarlehen.KontoFuehrungsgebuehr = JaehrlicheKontoGebuehren;
			KreditTilgObject.HypoDarlehen.KontoGebIntervall = KontoGebIntervall;

			KreditTilgObject.HypoDarlehen.Zinsfestschreibung = FinanzUtils.DateToInt(ZinsfestschreibungBis) - FinanzUtils.DateToInt(Vertragsabschluss);
			KreditTilgObject.HypoDarlehen.ZinsNachFest = ZinsNachFest;

			KreditTilgObject.HypoDarlehen.SonderTilgung.Clear();
			if (SonderZahlungen != null && SonderZahlungen.Count > 0)
			{
				foreach (var zahlung in SonderZahlungen)
				{
					var sonder = new TSonderZahlung(null);
					sonder.Anzahl = zahlung.Anzahl;
					sonder.Betrag = zahlung.Betrag;
					sonder.Periode = zahlung.Periode;
					sonder.Beginn = zahlung.Datum;
					sonder.Bemerkung = zahlung.Bemerkung;
					KreditTilgObject.HypoDarlehen.SonderTilgung.Add(sonder);
				}
			}

			KreditTilgObject.HypoDarlehen.Insitut = Bank;
			KreditTilgObject.HypoDarlehen.Verwendungszweck = SelectedVwz;
			// The monthly rate shown in the form is stored as a yearly amount, for example 500
			// becomes 6000.
			KreditTilgObject.HypoDarlehen.AnfangsTilgungDEM = RateProMonat * 12.0;
			KreditTilgObject.HypoDarlehen.DisagioBetrag = Disagio;
			KreditTilgObject.HypoDarlehen.DisagioProzent = DisagioProzent;
			KreditTilgObject.HypoDarlehen.MitFinanziert = DisagioMitfinanziert;
			KreditTilgObject.HypoDarlehen.KreditGebuehrDEM = BearbeitungsGebuehren;
			KreditTilgObject.HypoDarlehen.KreditGebuehrProz = BearbeitungsGebuehrenProzent;
			KreditTilgObject.HypoDarlehen.KreditGebMitFinanz = BearbeitungsGebuehrMitfinanziert;
			KreditTilgObject.HypoDarlehen.KreditGebAbschlag = BearbeitungsGebuehrAlsAbschlag;
			KreditTilgObject.HypoDarlehen.TilgFreiMonate = Tilgungsfrei;

			KreditTilgObject.HypoDarlehen.Abloesung = AbloesungNachZinsbindung;

			// Stores the length of the repayment-free period computed by FinanzUtils.GetDauer from
			// the contract date to the first rate date. This depends on VertragAbDate and
			// ErsteRateDate having been written earlier in this method.
			KreditTilgObject.HypoDarlehen.TilgFreiMonate = FinanzUtils.GetDauer(KreditTilgObject.HypoDarlehen.VertragAbDate, KreditTilgObject.HypoDarlehen.ErsteRateDate);

			KreditTilgObject.HypoDarlehen.VerrechnungsDate = VerrechnungsterminTaggenau;
			KreditTilgObject.HypoDarlehen.ZinsKumulu = ZinszahlungBisTilgungsbeginn == ZinszahlungBisTilgungsbeginn.AufTilgungsKonto;

			KreditTilgObject.HypoDarlehen.TMNTermin = TilgungVerrechnungsTermin;
			KreditTilgObject.HypoDarlehen.TilgTermin = TilgungsVerrechnungsIntervall;
			KreditTilgObject.HypoDarlehen.TilgVerrechDate = TilgungVerrechnungsTerminTaggenau;

			KreditTilgObject.HypoDarlehen.HoeheErsteRate = 0;
			KreditTilgObject.HypoDarlehen.Wertermittlung = Wertermittlungskosten;

			KreditTilgObject.HypoDarlehen.Restschuldversicherung = Restschuldversicherung;
			KreditTilgObject.HypoDarlehen.SonstigeGebuehren = SonstigeGebuehren;

			KreditTilgObject.HypoDarlehen.ZinsEndfaellig = EndfaelligesDatum;

			KreditTilgObject.HypoDarlehen.Usance = (byte)ZinstagModus;

			KreditTilgObject.HypoDarlehen.LfdGeb = LfdGeb1;
			KreditTilgObject.HypoDarlehen.LfdGebIntervall = LfdGebIntervall1;
			KreditTilgObject.HypoDarlehen.LfdGebBeginn = LfdGebDate1;
			KreditTilgObject.HypoDarlehen.LfdGebMitFinaz = LfdMitfinanziert1;


			KreditTilgObject.HypoDarlehen.LfdGeb2 = LfdGeb2;
			KreditTilgObject.HypoDarlehen.LfdGebIntervall2 = LfdGebIntervall2;
			KreditTilgObject.HypoDarlehen.LfdGebBeginn2 = LfdGebDate2;
			KreditTilgObject.HypoDarlehen.LfdGebMitFinaz2 = LfdMitfinanziert2;

			KreditTilgObject.HypoDarlehen.EinGeb = EinGeb1;
			KreditTilgObject.HypoDarlehen.EinGebMitFinanz = EinGebMit1;
			KreditTilgObject.HypoDarlehen.EinGebZuschlag = EinGebZuschlag1;
			KreditTilgObject.HypoDarlehen.EinGeb2 = EinGeb2;
			KreditTilgObject.HypoDarlehen.EinGebMitFinanz2 = EinGebMit2;
			KreditTilgObject.HypoDarlehen.EinGebZuschlag2 = EinGebZuschlag2;

			KreditTilgObject.HypoDarlehen.VorfaelligDate = Abloesetermin;
			KreditTilgObject.HypoDarlehen.VorfaelligGeb = AbloeseGeb;

			KreditTilgObject.HypoDarlehen.DatumTilgung.Clear();
			foreach (var tilgungs in Tilgungsstaffel)
			{
				KreditTilgObject.HypoDarlehen.DatumTilgung.Add(tilgungs);
			}

			// Called last, after every field and list of HypoDarlehen has been updated, so
			// BuildHypos works on the complete new values.
			KreditTilgObject.BuildHypos();
		}

		/// <summary>
		/// Set the Kredit in the Baustein
		/// </summary>
		public override void SetKreditObject()
		{
			// Only a Hypoth component receives the loan, and only when there is one (see Init). For
			// any other component type this method does nothing.
			var hypoth = Baustein as Hypoth;
			if (hypoth != null && KreditTilgObject != null)
			{
				hypoth.HypoTilg = KreditTilgObject;
			}
		}

		#endregion //Methods
	}
}
