namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using Base.Enums;
    using PocoEntitiesInterfaces.Finanzierung;
    using TSonderZahlung = PocoEntitiesInterfaces.Finanzierung.TSonderZahlung;
    using TFoerderZahlung = PocoEntitiesInterfaces.Finanzierung.TFoerderZahlung;
    using Utils.Classes;

	public partial class Hypoth
        {

		/// <summary>
		/// Liefert den internen Hypotheken-Tilgungs-Objekt
		/// </summary>
		public IKreditTilgObject HypoTilg
		{
			// Builds the calculation object once and caches it in _hypoTilgung, so later reads
			// return the same instance until the setter replaces it.
			get
			{
				try
				{
					// Once cached, later changes to the stored fields are not picked up by this
					// getter; only the setter replaces the object.
					if (_hypoTilgung != null)
						return _hypoTilgung;

					double UFaktor = FinanzGlobals.GlobalUFaktor;
					Hypoth rHypoth = this;

					// The object is assigned to the field before it is filled. If any later step
					// throws, the catch below clears the field again.
					_hypoTilgung = new KreditTilgObject("Dummy",true);
					this._hypoTilgung.Bezeichnung = rHypoth.Bezeichnung;
					this._hypoTilgung.DBIndex = rHypoth.HypothID;
					this._hypoTilgung.Variabel = true;
					this._hypoTilgung.HypoDarlehen.Bezeichnung = rHypoth.Bezeichnung;
					this._hypoTilgung.HypoDarlehen.Insitut = rHypoth.Institut;
					this._hypoTilgung.HypoDarlehen.Verwendungszweck = rHypoth.Verwendungszweck;
					// Stored amounts are divided by the global currency factor, and the setter
					// multiplies them back. With a factor of 2, a stored 100000 becomes 50000 here
					// and is written back as 100000.
					this._hypoTilgung.HypoDarlehen.NominalBetrag = (Double)(rHypoth.NominalBetrag ?? 0M) / UFaktor;
					// Percentages and rates are copied without the factor; only money amounts are
					// scaled.
					this._hypoTilgung.HypoDarlehen.NominalZins = (Double)(rHypoth.NominalZins ?? 0M);
					this._hypoTilgung.HypoDarlehen.AnfangstilgungProz = (Double)(rHypoth.AnfangstilgungProz ?? 0M);
					this._hypoTilgung.HypoDarlehen.AnfangsTilgungDEM = (Double)(rHypoth.AnfangsTilgungDEM ?? 0M) / UFaktor;
					// A missing date becomes today, with the time part removed by NoTime, so the
					// schedule always has a start date.
					this._hypoTilgung.HypoDarlehen.VertragAbDate = FinanzUtils.NoTime(rHypoth.VertragAbDate ?? DateTime.Today);
					this._hypoTilgung.HypoDarlehen.ErsteRateDate = FinanzUtils.NoTime(rHypoth.ErsteRateDate ?? DateTime.Today);
					// A missing code becomes 0, cast to the enum; the enum value for 0 then acts
					// as the default.
					this._hypoTilgung.HypoDarlehen.VMNRatenTermin = (TBuchungsArt)(rHypoth.VMNRatenTermin ?? 0);
					this._hypoTilgung.HypoDarlehen.RatenTermin = (TBuchungsIntervall)(rHypoth.RatenTermin ?? 0);
					this._hypoTilgung.HypoDarlehen.VerrechnungsDate = FinanzUtils.NoTime(rHypoth.VerrechnungsDate ?? DateTime.Today);
					this._hypoTilgung.HypoDarlehen.VMNTermin = (TBuchungsArt)(rHypoth.VMNTermin ?? 0);
					this._hypoTilgung.HypoDarlehen.Termin = (TBuchungsIntervall)(rHypoth.Termin ?? 0);
					this._hypoTilgung.HypoDarlehen.Zinsfestschreibung = rHypoth.Zinsfestschriebung ?? 0;
					this._hypoTilgung.HypoDarlehen.TilgFreiMonate = rHypoth.TilgFreiMonate ?? 0;
					// From here on, most nullable fields are read with .Value. A null in any of
					// them throws InvalidOperationException, which the catch below logs, and the
					// getter then returns null.
					this._hypoTilgung.HypoDarlehen.DisagioBetrag = (Double)rHypoth.DisagioBetrag.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.DisagioProzent = (Double)rHypoth.DisagioProzent.Value;
					this._hypoTilgung.HypoDarlehen.MitFinanziert = rHypoth.MitFinanziert.Value;
					this._hypoTilgung.HypoDarlehen.KontoFuehrungsgebuehr = (Double)rHypoth.KontoFuehrungsgebuehr.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.KontenGebMitFinanz = rHypoth.KontenGebMitFinanz.Value;
					this._hypoTilgung.HypoDarlehen.KontoGebIntervall = (TBuchungsIntervall)rHypoth.KtoGebIntervall.Value;
					this._hypoTilgung.HypoDarlehen.KreditGebuehrDEM = (Double)rHypoth.KreditGebuehrDEM.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.KreditGebuehrProz = (Double)rHypoth.KreditGebuehrProz.Value;
					this._hypoTilgung.HypoDarlehen.KreditGebMitFinanz = rHypoth.KreditgebMitFinanz.Value;
					this._hypoTilgung.HypoDarlehen.KreditGebAbschlag = rHypoth.KreditGebAbschlag.Value;
					this._hypoTilgung.HypoDarlehen.CAPGebuehrDEM = (Double)rHypoth.CAPGebuehrDEM.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.CAPGebuehrProz = (Double)rHypoth.CAPGebuehrProz.Value;
					this._hypoTilgung.HypoDarlehen.CAPGebMitFinanz = rHypoth.CAPgebMitFinanz.Value;
					this._hypoTilgung.HypoDarlehen.CAPGebAbschlag = rHypoth.CAPGebAbschlag.Value;
					this._hypoTilgung.HypoDarlehen.ZinsEndfaellig = rHypoth.ZinsEndfaellig.Value;
					this._hypoTilgung.HypoDarlehen.BereitZinsAt = rHypoth.BereitZinsAt.Value;
					this._hypoTilgung.HypoDarlehen.Wertermittlung = (Double)rHypoth.Wertermittlung.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.Restschuldversicherung = (Double)rHypoth.Restschuldversicherung.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.SonstigeGebuehren = (Double)rHypoth.SonstigeGebuehren.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.LfdGeb = (Double)rHypoth.LfdGeb.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.LfdGebBeginn = FinanzUtils.NoTime(rHypoth.LfdGebBeginn ?? DateTime.Today);
					this._hypoTilgung.HypoDarlehen.LfdGebIntervall = (TBuchungsIntervall)rHypoth.LfdGebIntervall.Value;
					this._hypoTilgung.HypoDarlehen.LfdGebMitFinaz = rHypoth.LfdGebMitFinaz.Value;
					this._hypoTilgung.HypoDarlehen.LfdGeb2 = (Double)rHypoth.LfdGeb2.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.LfdGebBeginn2 = FinanzUtils.NoTime(rHypoth.LfdGebBeginn2 ?? DateTime.Today);
					this._hypoTilgung.HypoDarlehen.LfdGebIntervall2 = (TBuchungsIntervall)rHypoth.LfdGebIntervall2.Value;
					this._hypoTilgung.HypoDarlehen.LfdGebMitFinaz2 = rHypoth.LfdGebMitFinaz2.Value;
					this._hypoTilgung.HypoDarlehen.EinGeb = (Double)rHypoth.EinGeb.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.EinGebMitFinanz = rHypoth.EinGebMitFinaz.Value;
					this._hypoTilgung.HypoDarlehen.EinGebZuschlag = rHypoth.EinGebZuschlag.Value;
					this._hypoTilgung.HypoDarlehen.EinGeb2 = (Double)rHypoth.EinGeb2.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.EinGebMitFinanz2 = rHypoth.EinGebMitFinaz2.Value;
					this._hypoTilgung.HypoDarlehen.EinGebZuschlag2 = rHypoth.EinGebZuschlag2.Value;
					this._hypoTilgung.HypoDarlehen.BereitstellungsZinsen = (Double)rHypoth.BereitstellungsZinsen.Value;
					this._hypoTilgung.HypoDarlehen.BZinsfreieMonate = rHypoth.BZinsfreieMonate.Value;
					this._hypoTilgung.HypoDarlehen.TeilZuschlag = (Double)rHypoth.TeilZuschlag.Value;
					this._hypoTilgung.HypoDarlehen.TeilZinsZuschlag = (Double)rHypoth.TeilZinsZuschlag.Value;
					this._hypoTilgung.HypoDarlehen.Abloesung = rHypoth.Abloesung.Value;
					this._hypoTilgung.HypoDarlehen.AblDBIndex = rHypoth.AbloeseDBID.Value;
					this._hypoTilgung.HypoDarlehen.AblTyp = rHypoth.AbloeseTyp.Value;
					this._hypoTilgung.HypoDarlehen.VorfaelligDate = FinanzUtils.NoTime(rHypoth.VorfaelligDate ?? DateTime.Today);
					this._hypoTilgung.HypoDarlehen.VorfaelligGeb = (Double)rHypoth.VorfaelligGeb.Value / UFaktor;
					// Infos is stored as a string but held as a char array in the loan object; a
					// null string leaves the array untouched.
					if (rHypoth.Infos != null)
						this._hypoTilgung.HypoDarlehen.InFos = rHypoth.Infos.ToCharArray();
					if (rHypoth.Notizen != null)
						this._hypoTilgung.HypoDarlehen.Notizen = rHypoth.Notizen;
					this._hypoTilgung.HypoDarlehen.TilgSofort = rHypoth.TilgSofort.Value;
					this._hypoTilgung.HypoDarlehen.TilgVerrechDate = FinanzUtils.NoTime(rHypoth.TilgVerrechDate ?? DateTime.Today);
					this._hypoTilgung.HypoDarlehen.TilgTermin = (TBuchungsIntervall)rHypoth.TilgTermin.Value;
					this._hypoTilgung.HypoDarlehen.TMNTermin = (TBuchungsArt)rHypoth.TMNTermin.Value;
					this._hypoTilgung.HypoDarlehen.ZinsNachFest = (Double)rHypoth.ZinsNachFest.Value;
					this._hypoTilgung.HypoDarlehen.Usance = rHypoth.Usance.Value;
					// Each stored special repayment becomes one TSonderZahlung. Its amount is
					// scaled by the factor, and a missing date becomes today.
					foreach (var plan in rHypoth.HypothSonders)
					{
						var newSZ = new TSonderZahlung(null);
						newSZ.rTSonderBetraege.Anzahl = plan.Anzahl.Value;
						newSZ.rTSonderBetraege.Betrag = (Double)plan.Betrag.Value / UFaktor;
						newSZ.rTSonderBetraege.Periode = (TBuchungsIntervall)plan.Periode.Value;
						newSZ.rTSonderBetraege.Datum = FinanzUtils.NoTime(plan.Datum ?? DateTime.Today);
						newSZ.rTSonderBetraege.sComment = plan.sComment;
						this._hypoTilgung.HypoDarlehen.SonderTilgung.Add(newSZ);
					}
					// The subsidy rows share one table, and Posten picks the target list. 1 means
					// interest dates, 2 means part payments and 3 means repayment dates. The
					// setter writes the same codes back.
					foreach (var plan in rHypoth.HypothFoerders)
					{
						var newSZ = new TFoerderZahlung(null);

						// WohnPraem is not divided by the factor, and the setter does not multiply
						// it either, so the round trip keeps the stored value.
						newSZ.rTFoerderung.WohnPraem = (Double)plan.WohnPraem.Value;
						newSZ.rTFoerderung.Jahr = FinanzUtils.NoTime(plan.Jahr ?? DateTime.Today);

						newSZ.rTFoerderung.sComment = plan.sComment;
						// A row with any other Posten value, or a null one, which counts as 0, is
						// skipped and does not reach the loan object.
						switch (plan.Posten ?? 0)
						{
							case 1:
								this._hypoTilgung.HypoDarlehen.DatumZinsen.Add(newSZ);
								break;
							case 2:
								this._hypoTilgung.HypoDarlehen.TeilZahlungListe.Add(newSZ);
								break;
							case 3:
								this._hypoTilgung.HypoDarlehen.DatumTilgung.Add(newSZ);
								break;
						}
					}

					// The schedule is built only after every field and list is filled, because
					// building reads all of them.
					this._hypoTilgung.BuildHypos();
					return _hypoTilgung;
				}
				catch (Exception ex)
				{
					// Errors are logged instead of thrown, so callers must expect null from this
					// getter.
					DefaultLogging.Log(ex);
					_hypoTilgung = null;
				}

				return null;
			}
			// Writes the calculation object back into the stored record and replaces the cached
			// instance with the given value.
			set
			{
				Hypoth rHypoth = this;
				_hypoTilgung = value;
				HypothSonder plan;
				Double UFaktor = FinanzGlobals.GlobalUFaktor;

				// The stored record is always marked as a variable repayment loan, whatever the
				// given object says.
				rHypoth.TilgungsFrei = false;
				rHypoth.Tilgungsdarlehen = true;
				rHypoth.Variabel = true;
				// The name goes through SetBezeichnungSafe instead of a direct assignment to the
				// property.
				rHypoth.SetBezeichnungSafe(this._hypoTilgung.HypoDarlehen.Bezeichnung);
				rHypoth.Institut = this._hypoTilgung.HypoDarlehen.Insitut;
				rHypoth.Verwendungszweck = this._hypoTilgung.HypoDarlehen.Verwendungszweck;
				// The conversion to decimal comes before the multiplication by the factor, so the
				// product is computed in decimal.
				rHypoth.NominalBetrag = (Decimal)this._hypoTilgung.HypoDarlehen.NominalBetrag * (Decimal)UFaktor;
				rHypoth.NominalZins = (Decimal)this._hypoTilgung.HypoDarlehen.NominalZins;
				rHypoth.AnfangstilgungProz = (Decimal)this._hypoTilgung.HypoDarlehen.AnfangstilgungProz;
				rHypoth.AnfangsTilgungDEM = (Decimal)this._hypoTilgung.HypoDarlehen.AnfangsTilgungDEM * (Decimal)UFaktor;
				rHypoth.VertragAbDate = FinanzUtils.NoTime(this._hypoTilgung.HypoDarlehen.VertragAbDate);
				rHypoth.ErsteRateDate = FinanzUtils.NoTime(this._hypoTilgung.HypoDarlehen.ErsteRateDate);
				rHypoth.VMNRatenTermin = (Int32)this._hypoTilgung.HypoDarlehen.VMNRatenTermin;
				rHypoth.RatenTermin = (Int32)this._hypoTilgung.HypoDarlehen.RatenTermin;
				rHypoth.VerrechnungsDate = FinanzUtils.NoTime(this._hypoTilgung.HypoDarlehen.VerrechnungsDate);
				rHypoth.VMNTermin = (Int32)this._hypoTilgung.HypoDarlehen.VMNTermin;
				rHypoth.Termin = (Int32)this._hypoTilgung.HypoDarlehen.Termin;
				rHypoth.Zinsfestschriebung = this._hypoTilgung.HypoDarlehen.Zinsfestschreibung;
				rHypoth.TilgFreiMonate = this._hypoTilgung.HypoDarlehen.TilgFreiMonate;
				rHypoth.DisagioBetrag = (Decimal)this._hypoTilgung.HypoDarlehen.DisagioBetrag * (Decimal)UFaktor;
				rHypoth.DisagioProzent = (Decimal)this._hypoTilgung.HypoDarlehen.DisagioProzent;
				rHypoth.MitFinanziert = this._hypoTilgung.HypoDarlehen.MitFinanziert;
				rHypoth.KontoFuehrungsgebuehr = (Decimal)this._hypoTilgung.HypoDarlehen.KontoFuehrungsgebuehr * (Decimal)UFaktor;
				rHypoth.KontenGebMitFinanz = this._hypoTilgung.HypoDarlehen.KontenGebMitFinanz;
				rHypoth.KtoGebIntervall = (Int32)this._hypoTilgung.HypoDarlehen.KontoGebIntervall;
				rHypoth.KreditGebuehrDEM = (Decimal)this._hypoTilgung.HypoDarlehen.KreditGebuehrDEM * (Decimal)UFaktor;
				rHypoth.KreditGebuehrProz = (Decimal)this._hypoTilgung.HypoDarlehen.KreditGebuehrProz;
				rHypoth.KreditgebMitFinanz = this._hypoTilgung.HypoDarlehen.KreditGebMitFinanz;
				rHypoth.KreditGebAbschlag = this._hypoTilgung.HypoDarlehen.KreditGebAbschlag;
				// The CAP fee fields are always reset to zero or false here, whatever the
				// calculation object holds.
				rHypoth.CAPGebuehrDEM = 0M;
				rHypoth.CAPGebuehrProz = 0M;
				rHypoth.CAPgebMitFinanz = false;
				rHypoth.CAPGebAbschlag = false;
				rHypoth.ZinsEndfaellig = this._hypoTilgung.HypoDarlehen.ZinsEndfaellig;
				rHypoth.BereitZinsAt = this._hypoTilgung.HypoDarlehen.BereitZinsAt;
				rHypoth.Wertermittlung = (Decimal)this._hypoTilgung.HypoDarlehen.Wertermittlung * (Decimal)UFaktor;
				rHypoth.Restschuldversicherung = (Decimal)this._hypoTilgung.HypoDarlehen.Restschuldversicherung * (Decimal)UFaktor;
				rHypoth.SonstigeGebuehren = (Decimal)this._hypoTilgung.HypoDarlehen.SonstigeGebuehren * (Decimal)UFaktor;
				rHypoth.LfdGeb = (Decimal)this._hypoTilgung.HypoDarlehen.LfdGeb * (Decimal)UFaktor;
				rHypoth.LfdGebBeginn = FinanzUtils.NoTime(this._hypoTilgung.HypoDarlehen.LfdGebBeginn);
				rHypoth.LfdGebIntervall = (Int32)this._hypoTilgung.HypoDarlehen.LfdGebIntervall;
				rHypoth.LfdGebMitFinaz = this._hypoTilgung.HypoDarlehen.LfdGebMitFinaz;
				rHypoth.LfdGeb2 = (Decimal)this._hypoTilgung.HypoDarlehen.LfdGeb2 * (Decimal)UFaktor;
				rHypoth.LfdGebBeginn2 = FinanzUtils.NoTime(this._hypoTilgung.HypoDarlehen.LfdGebBeginn2);
				rHypoth.LfdGebIntervall2 = (Int32)this._hypoTilgung.HypoDarlehen.LfdGebIntervall2;
				rHypoth.LfdGebMitFinaz2 = this._hypoTilgung.HypoDarlehen.LfdGebMitFinaz2;
				rHypoth.EinGeb = (Decimal)this._hypoTilgung.HypoDarlehen.EinGeb * (Decimal)UFaktor;
				rHypoth.EinGebMitFinaz = this._hypoTilgung.HypoDarlehen.EinGebMitFinanz;
				rHypoth.EinGebZuschlag = this._hypoTilgung.HypoDarlehen.EinGebZuschlag;
				rHypoth.EinGeb2 = (Decimal)this._hypoTilgung.HypoDarlehen.EinGeb2 * (Decimal)UFaktor;
				rHypoth.EinGebMitFinaz2 = this._hypoTilgung.HypoDarlehen.EinGebMitFinanz2;
				rHypoth.EinGebZuschlag2 = this._hypoTilgung.HypoDarlehen.EinGebZuschlag2;
				rHypoth.BereitstellungsZinsen = (Decimal)this._hypoTilgung.HypoDarlehen.BereitstellungsZinsen;
				rHypoth.BZinsfreieMonate = this._hypoTilgung.HypoDarlehen.BZinsfreieMonate;
				rHypoth.TeilZuschlag = (Decimal)this._hypoTilgung.HypoDarlehen.TeilZuschlag;
				rHypoth.TeilZinsZuschlag = (Decimal)this._hypoTilgung.HypoDarlehen.TeilZinsZuschlag;
				rHypoth.Abloesung = this._hypoTilgung.HypoDarlehen.Abloesung;
				rHypoth.AbloeseDBID = this._hypoTilgung.HypoDarlehen.AblDBIndex;
				rHypoth.AbloeseTyp = this._hypoTilgung.HypoDarlehen.AblTyp;
				rHypoth.VorfaelligDate = FinanzUtils.NoTime(this._hypoTilgung.HypoDarlehen.VorfaelligDate);
				rHypoth.VorfaelligGeb = (Decimal)this._hypoTilgung.HypoDarlehen.VorfaelligGeb * (Decimal)UFaktor;
				// Infos and Notizen start as empty strings, so a null in the object is stored as
				// "" rather than null.
				rHypoth.Infos = "";
				if (this._hypoTilgung.HypoDarlehen.InFos != null)
					rHypoth.Infos = new String(this._hypoTilgung.HypoDarlehen.InFos);
				rHypoth.Notizen = "";
				if (this._hypoTilgung.HypoDarlehen.Notizen != null)
					rHypoth.Notizen = this._hypoTilgung.HypoDarlehen.Notizen;
				rHypoth.TilgSofort = this._hypoTilgung.HypoDarlehen.TilgSofort;
				rHypoth.TilgVerrechDate = this._hypoTilgung.HypoDarlehen.TilgVerrechDate;
				rHypoth.TilgTermin = (Int32)this._hypoTilgung.HypoDarlehen.TilgTermin;
				rHypoth.TMNTermin = (Int32)this._hypoTilgung.HypoDarlehen.TMNTermin;
				rHypoth.ZinsNachFest = (Decimal)this._hypoTilgung.HypoDarlehen.ZinsNachFest;
				rHypoth.Usance = (Byte)this._hypoTilgung.HypoDarlehen.Usance;

				// Existing special-repayment and subsidy rows are removed before the lists are
				// written again. Without this step, each save would add duplicate rows.
				rHypoth.DeleteHypothSonder();
				rHypoth.DeleteHypothFoerder();
				foreach (TSonderZahlung sz in this._hypoTilgung.HypoDarlehen.SonderTilgung)
				{
					// Each new row is linked back through plan.Hypoth. The same link is set on the
					// subsidy rows below.
					plan = CreateHypothSonder();
					plan.Anzahl = (Int32)sz.rTSonderBetraege.Anzahl;
					plan.Betrag = (Decimal)sz.rTSonderBetraege.Betrag * (Decimal)UFaktor;
					plan.Periode = (Int32)sz.rTSonderBetraege.Periode;
					plan.Datum = FinanzUtils.NoTime(sz.rTSonderBetraege.Datum);
					// A null comment keeps whatever CreateHypothSonder put into sComment.
					if (sz.rTSonderBetraege.sComment != null)
						plan.sComment = sz.rTSonderBetraege.sComment;
					plan.Hypoth = rHypoth;
				}

				// Posten 1 marks the interest-date entries. It must match case 1 in the getter, or
				// the rows load into the wrong list.
				foreach (TFoerderZahlung tf in this._hypoTilgung.HypoDarlehen.DatumZinsen)
				{
					var foerder = CreateHypothFoerder();
					foerder.Posten = 1;

					foerder.WohnPraem = (Decimal)tf.rTFoerderung.WohnPraem;
					foerder.Jahr = FinanzUtils.NoTime(tf.rTFoerderung.Jahr);

					foerder.sComment = tf.rTFoerderung.sComment;
					foerder.Hypoth = rHypoth;
				}
				// Posten 2 marks the part-payment entries and matches case 2 in the getter.
				foreach (TFoerderZahlung tf in this._hypoTilgung.HypoDarlehen.TeilZahlungListe)
				{
					var foerder = CreateHypothFoerder();
					foerder.Posten = 2;

					foerder.WohnPraem = (Decimal)tf.rTFoerderung.WohnPraem;
					foerder.Jahr = FinanzUtils.NoTime(tf.rTFoerderung.Jahr);

					foerder.sComment = tf.rTFoerderung.sComment;
					foerder.Hypoth = rHypoth;
				}
				// Posten 3 marks the repayment-date entries and matches case 3 in the getter.
				foreach (TFoerderZahlung tf in this._hypoTilgung.HypoDarlehen.DatumTilgung)
				{
					var foerder = CreateHypothFoerder();
					foerder.Posten = 3;

					foerder.WohnPraem = (Decimal)tf.rTFoerderung.WohnPraem;
					foerder.Jahr = FinanzUtils.NoTime(tf.rTFoerderung.Jahr);

					foerder.sComment = tf.rTFoerderung.sComment;
					foerder.Hypoth = rHypoth;
				}
			}

        }

	}
}
