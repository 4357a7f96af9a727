/*
 * Maps a stored mortgage record onto an in-memory repayment calculation object
 * (`KreditTilgObject`) and back again. The getter builds that object only once, fills it from this
 * entity's fields and its special-repayment and subsidy child rows, calls `BuildHypos`, and caches
 * it in `_hypoTilgung`. The setter does the reverse: it writes the object's loan data back into
 * the entity and recreates the child rows. Money amounts are divided by
 * `FinanzGlobals.GlobalUFaktor` on the way out and multiplied by it on the way in, so the entity
 * and the object hold amounts on different scales.
 */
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
			// Lazy and cached: once `_hypoTilgung` holds an object, later reads return that same
			// instance, and changes made to the entity afterwards are not copied into it. On any
			// failure the getter returns null instead of throwing.
			get
			{
				try
				{
					if (_hypoTilgung != null)
						return _hypoTilgung;

					// The scaling factor is read once per build, so every amount in this object
					// uses the same value even if the global changes during the build.
					double UFaktor = FinanzGlobals.GlobalUFaktor;

					// The object is assigned to the field before it is filled. If any later step
					// throws, the catch below clears the field again.
					_hypoTilgung = new KreditTilgObject("Dummy",true);
					this._hypoTilgung.Bezeichnung = this.Bezeichnung;
					this._hypoTilgung.DBIndex = this.HypothID;
					this._hypoTilgung.Variabel = true;
					this._hypoTilgung.HypoDarlehen.Bezeichnung = this.Bezeichnung;
					this._hypoTilgung.HypoDarlehen.Insitut = this.Institut;
					this._hypoTilgung.HypoDarlehen.Verwendungszweck = this.Verwendungszweck;
					// Nullable amounts default to 0 before scaling. For example, with UFaktor 2, a
					// stored NominalBetrag of 1000 becomes 500.0 here, and a null NominalBetrag
					// becomes 0.0.
					this._hypoTilgung.HypoDarlehen.NominalBetrag = (Double)(this.NominalBetrag ?? 0M) / UFaktor;
					this._hypoTilgung.HypoDarlehen.NominalZins = (Double)(this.NominalZins ?? 0M);
					this._hypoTilgung.HypoDarlehen.AnfangstilgungProz = (Double)(this.AnfangstilgungProz ?? 0M);
					this._hypoTilgung.HypoDarlehen.AnfangsTilgungDEM = (Double)(this.AnfangsTilgungDEM ?? 0M) / UFaktor;
					// Missing dates default to today. `NoTime` is applied to every date, so the
					// object's dates carry no time-of-day part.
					this._hypoTilgung.HypoDarlehen.VertragAbDate = FinanzUtils.NoTime(this.VertragAbDate ?? DateTime.Today);
					this._hypoTilgung.HypoDarlehen.ErsteRateDate = FinanzUtils.NoTime(this.ErsteRateDate ?? DateTime.Today);
					// Stored integers are cast straight to the enums without a range check. A null
					// value becomes enum value 0.
					this._hypoTilgung.HypoDarlehen.VMNRatenTermin = (TBuchungsArt)(this.VMNRatenTermin ?? 0);
					this._hypoTilgung.HypoDarlehen.RatenTermin = (TBuchungsIntervall)(this.RatenTermin ?? 0);
					this._hypoTilgung.HypoDarlehen.VerrechnungsDate = FinanzUtils.NoTime(this.VerrechnungsDate ?? DateTime.Today);
					this._hypoTilgung.HypoDarlehen.VMNTermin = (TBuchungsArt)(this.VMNTermin ?? 0);
					this._hypoTilgung.HypoDarlehen.Termin = (TBuchungsIntervall)(this.Termin ?? 0);
					this._hypoTilgung.HypoDarlehen.Zinsfestschreibung = this.Zinsfestschriebung ?? 0;
					this._hypoTilgung.HypoDarlehen.TilgFreiMonate = this.TilgFreiMonate ?? 0;
					// From here on most fields use `.Value` instead of `??`. A null in any of them
					// throws `InvalidOperationException`, which the catch below turns into a null
					// result for the whole property.
					this._hypoTilgung.HypoDarlehen.DisagioBetrag = (Double)this.DisagioBetrag.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.DisagioProzent = (Double)this.DisagioProzent.Value;
					this._hypoTilgung.HypoDarlehen.MitFinanziert = this.MitFinanziert.Value;
					this._hypoTilgung.HypoDarlehen.KontoFuehrungsgebuehr = (Double)this.KontoFuehrungsgebuehr.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.KontenGebMitFinanz = this.KontenGebMitFinanz.Value;
					this._hypoTilgung.HypoDarlehen.KontoGebIntervall = (TBuchungsIntervall)this.KtoGebIntervall.Value;
					this._hypoTilgung.HypoDarlehen.KreditGebuehrDEM = (Double)this.KreditGebuehrDEM.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.KreditGebuehrProz = (Double)this.KreditGebuehrProz.Value;
					this._hypoTilgung.HypoDarlehen.KreditGebMitFinanz = this.KreditgebMitFinanz.Value;
					this._hypoTilgung.HypoDarlehen.KreditGebAbschlag = this.KreditGebAbschlag.Value;
					// The CAP fee fields are copied into the object here, but the setter does not
					// copy them back. It always zeroes them instead.
					this._hypoTilgung.HypoDarlehen.CAPGebuehrDEM = (Double)this.CAPGebuehrDEM.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.CAPGebuehrProz = (Double)this.CAPGebuehrProz.Value;
					this._hypoTilgung.HypoDarlehen.CAPGebMitFinanz = this.CAPgebMitFinanz.Value;
					this._hypoTilgung.HypoDarlehen.CAPGebAbschlag = this.CAPGebAbschlag.Value;
					this._hypoTilgung.HypoDarlehen.ZinsEndfaellig = this.ZinsEndfaellig.Value;
					this._hypoTilgung.HypoDarlehen.BereitZinsAt = this.BereitZinsAt.Value;
					this._hypoTilgung.HypoDarlehen.Wertermittlung = (Double)this.Wertermittlung.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.Restschuldversicherung = (Double)this.Restschuldversicherung.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.SonstigeGebuehren = (Double)this.SonstigeGebuehren.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.LfdGeb = (Double)this.LfdGeb.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.LfdGebBeginn = FinanzUtils.NoTime(this.LfdGebBeginn ?? DateTime.Today);
					this._hypoTilgung.HypoDarlehen.LfdGebIntervall = (TBuchungsIntervall)this.LfdGebIntervall.Value;
					this._hypoTilgung.HypoDarlehen.LfdGebMitFinaz = this.LfdGebMitFinaz.Value;
					this._hypoTilgung.HypoDarlehen.LfdGeb2 = (Double)this.LfdGeb2.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.LfdGebBeginn2 = FinanzUtils.NoTime(this.LfdGebBeginn2 ?? DateTime.Today);
					this._hypoTilgung.HypoDarlehen.LfdGebIntervall2 = (TBuchungsIntervall)this.LfdGebIntervall2.Value;
					this._hypoTilgung.HypoDarlehen.LfdGebMitFinaz2 = this.LfdGebMitFinaz2.Value;
					this._hypoTilgung.HypoDarlehen.EinGeb = (Double)this.EinGeb.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.EinGebMitFinanz = this.EinGebMitFinaz.Value;
					this._hypoTilgung.HypoDarlehen.EinGebZuschlag = this.EinGebZuschlag.Value;
					this._hypoTilgung.HypoDarlehen.EinGeb2 = (Double)this.EinGeb2.Value / UFaktor;
					this._hypoTilgung.HypoDarlehen.EinGebMitFinanz2 = this.EinGebMitFinaz2.Value;
					this._hypoTilgung.HypoDarlehen.EinGebZuschlag2 = this.EinGebZuschlag2.Value;
					this._hypoTilgung.HypoDarlehen.BereitstellungsZinsen = (Double)this.BereitstellungsZinsen.Value;
					this._hypoTilgung.HypoDarlehen.BZinsfreieMonate = this.BZinsfreieMonate.Value;
					this._hypoTilgung.HypoDarlehen.TeilZuschlag = (Double)this.TeilZuschlag.Value;
					this._hypoTilgung.HypoDarlehen.TeilZinsZuschlag = (Double)this.TeilZinsZuschlag.Value;
					this._hypoTilgung.HypoDarlehen.Abloesung = this.Abloesung.Value;
					this._hypoTilgung.HypoDarlehen.AblDBIndex = this.AbloeseDBID.Value;
					this._hypoTilgung.HypoDarlehen.AblTyp = this.AbloeseTyp.Value;
					this._hypoTilgung.HypoDarlehen.VorfaelligDate = FinanzUtils.NoTime(this.VorfaelligDate ?? DateTime.Today);
					this._hypoTilgung.HypoDarlehen.VorfaelligGeb = (Double)this.VorfaelligGeb.Value / UFaktor;
					// Null text fields are skipped, which leaves whatever default
					// `KreditTilgObject` gave them.
					if (this.Infos != null)
						this._hypoTilgung.HypoDarlehen.InFos = this.Infos.ToCharArray();
					if (this.Notizen != null)
						this._hypoTilgung.HypoDarlehen.Notizen = this.Notizen;
					this._hypoTilgung.HypoDarlehen.TilgSofort = this.TilgSofort.Value;
					this._hypoTilgung.HypoDarlehen.TilgVerrechDate = FinanzUtils.NoTime(this.TilgVerrechDate ?? DateTime.Today);
					this._hypoTilgung.HypoDarlehen.TilgTermin = (TBuchungsIntervall)this.TilgTermin.Value;
					this._hypoTilgung.HypoDarlehen.TMNTermin = (TBuchungsArt)this.TMNTermin.Value;
					this._hypoTilgung.HypoDarlehen.ZinsNachFest = (Double)this.ZinsNachFest.Value;
					this._hypoTilgung.HypoDarlehen.Usance = this.Usance.Value;
					// Each special-repayment child row becomes one `TSonderZahlung`, in the
					// collection's enumeration order. Its amount is scaled like the other money
					// fields, and a null Anzahl, Betrag or Periode aborts the build.
					foreach (var plan in this.HypothSonders)
					{
						var newSZ = new TSonderZahlung(null);
						newSZ.rTSonderBetraege.Anzahl = plan.Anzahl.Value;
						newSZ.rTSonderBetraege.Betrag = (Double)plan.Betrag.Value / UFaktor;
						newSZ.rTSonderBetraege.Periode = (TBuchungsIntervall)plan.Periode.Value;
						newSZ.rTSonderBetraege.Datum = FinanzUtils.NoTime(plan.Datum ?? DateTime.Today);
						newSZ.rTSonderBetraege.sComment = plan.sComment;
						this._hypoTilgung.HypoDarlehen.SonderTilgung.Add(newSZ);
					}
					// Subsidy rows are sorted into one of three lists by `Posten`. WohnPraem is
					// not divided by UFaktor, unlike the special-repayment amounts.
					foreach (var plan in this.HypothFoerders)
					{
						var newSZ = new TFoerderZahlung(null);

						newSZ.rTFoerderung.WohnPraem = (Double)plan.WohnPraem.Value;
						newSZ.rTFoerderung.Jahr = FinanzUtils.NoTime(plan.Jahr ?? DateTime.Today);

						newSZ.rTFoerderung.sComment = plan.sComment;
						// 1 goes to `DatumZinsen`, 2 to `TeilZahlungListe` and 3 to
						// `DatumTilgung`. Any other value, including a null `Posten` (which
						// becomes 0), matches no case and the row is left out. These three numbers
						// match the ones the setter writes.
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

					// `BuildHypos` runs only after every input and list has been filled, so the
					// calculation sees the complete loan. If it throws, the half-built object is
					// discarded by the catch.
					this._hypoTilgung.BuildHypos();
					return _hypoTilgung;
				}
				catch (Exception ex)
				{
					// The exception is logged, then the cache is cleared so the next read starts a
					// fresh build instead of returning a partly filled object.
					DefaultLogging.Log(ex);
					_hypoTilgung = null;
				}

				return null;
			}
			set
			{
				// The assigned object becomes the cache straight away, so the next get returns it
				// as is, without copying fields or calling `BuildHypos`. A null value is stored
				// first and then throws `NullReferenceException` when `HypoDarlehen` is read
				// below.
				_hypoTilgung = value;
				HypothSonder plan;
				Double UFaktor = FinanzGlobals.GlobalUFaktor;

				// These three flags are always set to fixed values, whatever the assigned object
				// contains.
				this.TilgungsFrei = false;
				this.Tilgungsdarlehen = true;
				this.Variabel = true;
				this.SetBezeichnungSafe(this._hypoTilgung.HypoDarlehen.Bezeichnung);
				this.Institut = this._hypoTilgung.HypoDarlehen.Insitut;
				this.Verwendungszweck = this._hypoTilgung.HypoDarlehen.Verwendungszweck;
				// Amounts are scaled back by multiplying with UFaktor, the inverse of the getter.
				// For example, 500.0 with UFaktor 2 becomes 1000. The double-to-decimal cast
				// throws `OverflowException` for NaN, infinity or values outside the decimal
				// range, and nothing in the setter catches it.
				this.NominalBetrag = (Decimal)this._hypoTilgung.HypoDarlehen.NominalBetrag * (Decimal)UFaktor;
				this.NominalZins = (Decimal)this._hypoTilgung.HypoDarlehen.NominalZins;
				this.AnfangstilgungProz = (Decimal)this._hypoTilgung.HypoDarlehen.AnfangstilgungProz;
				this.AnfangsTilgungDEM = (Decimal)this._hypoTilgung.HypoDarlehen.AnfangsTilgungDEM * (Decimal)UFaktor;
				this.VertragAbDate = FinanzUtils.NoTime(this._hypoTilgung.HypoDarlehen.VertragAbDate);
				this.ErsteRateDate = FinanzUtils.NoTime(this._hypoTilgung.HypoDarlehen.ErsteRateDate);
				this.VMNRatenTermin = (Int32)this._hypoTilgung.HypoDarlehen.VMNRatenTermin;
				this.RatenTermin = (Int32)this._hypoTilgung.HypoDarlehen.RatenTermin;
				this.VerrechnungsDate = FinanzUtils.NoTime(this._hypoTilgung.HypoDarlehen.VerrechnungsDate);
				this.VMNTermin = (Int32)this._hypoTilgung.HypoDarlehen.VMNTermin;
				this.Termin = (Int32)this._hypoTilgung.HypoDarlehen.Termin;
				this.Zinsfestschriebung = this._hypoTilgung.HypoDarlehen.Zinsfestschreibung;
				this.TilgFreiMonate = this._hypoTilgung.HypoDarlehen.TilgFreiMonate;
				this.DisagioBetrag = (Decimal)this._hypoTilgung.HypoDarlehen.DisagioBetrag * (Decimal)UFaktor;
				this.DisagioProzent = (Decimal)this._hypoTilgung.HypoDarlehen.DisagioProzent;
				this.MitFinanziert = this._hypoTilgung.HypoDarlehen.MitFinanziert;
				this.KontoFuehrungsgebuehr = (Decimal)this._hypoTilgung.HypoDarlehen.KontoFuehrungsgebuehr * (Decimal)UFaktor;
				this.KontenGebMitFinanz = this._hypoTilgung.HypoDarlehen.KontenGebMitFinanz;
				this.KtoGebIntervall = (Int32)this._hypoTilgung.HypoDarlehen.KontoGebIntervall;
				this.KreditGebuehrDEM = (Decimal)this._hypoTilgung.HypoDarlehen.KreditGebuehrDEM * (Decimal)UFaktor;
				this.KreditGebuehrProz = (Decimal)this._hypoTilgung.HypoDarlehen.KreditGebuehrProz;
				this.KreditgebMitFinanz = this._hypoTilgung.HypoDarlehen.KreditGebMitFinanz;
				this.KreditGebAbschlag = this._hypoTilgung.HypoDarlehen.KreditGebAbschlag;
				// CAP fees are not taken from the object. They are always reset to zero and false,
				// so CAP values read by the getter are lost after an assignment.
				this.CAPGebuehrDEM = 0M;
				this.CAPGebuehrProz = 0M;
				this.CAPgebMitFinanz = false;
				this.CAPGebAbschlag = false;
				this.ZinsEndfaellig = this._hypoTilgung.HypoDarlehen.ZinsEndfaellig;
				this.BereitZinsAt = this._hypoTilgung.HypoDarlehen.BereitZinsAt;
				this.Wertermittlung = (Decimal)this._hypoTilgung.HypoDarlehen.Wertermittlung * (Decimal)UFaktor;
				this.Restschuldversicherung = (Decimal)this._hypoTilgung.HypoDarlehen.Restschuldversicherung * (Decimal)UFaktor;
				this.SonstigeGebuehren = (Decimal)this._hypoTilgung.HypoDarlehen.SonstigeGebuehren * (Decimal)UFaktor;
				this.LfdGeb = (Decimal)this._hypoTilgung.HypoDarlehen.LfdGeb * (Decimal)UFaktor;
				this.LfdGebBeginn = FinanzUtils.NoTime(this._hypoTilgung.HypoDarlehen.LfdGebBeginn);
				this.LfdGebIntervall = (Int32)this._hypoTilgung.HypoDarlehen.LfdGebIntervall;
				this.LfdGebMitFinaz = this._hypoTilgung.HypoDarlehen.LfdGebMitFinaz;
				this.LfdGeb2 = (Decimal)this._hypoTilgung.HypoDarlehen.LfdGeb2 * (Decimal)UFaktor;
				this.LfdGebBeginn2 = FinanzUtils.NoTime(this._hypoTilgung.HypoDarlehen.LfdGebBeginn2);
				this.LfdGebIntervall2 = (Int32)this._hypoTilgung.HypoDarlehen.LfdGebIntervall2;
				this.LfdGebMitFinaz2 = this._hypoTilgung.HypoDarlehen.LfdGebMitFinaz2;
				this.EinGeb = (Decimal)this._hypoTilgung.HypoDarlehen.EinGeb * (Decimal)UFaktor;
				this.EinGebMitFinaz = this._hypoTilgung.HypoDarlehen.EinGebMitFinanz;
				this.EinGebZuschlag = this._hypoTilgung.HypoDarlehen.EinGebZuschlag;
				this.EinGeb2 = (Decimal)this._hypoTilgung.HypoDarlehen.EinGeb2 * (Decimal)UFaktor;
				this.EinGebMitFinaz2 = this._hypoTilgung.HypoDarlehen.EinGebMitFinanz2;
				this.EinGebZuschlag2 = this._hypoTilgung.HypoDarlehen.EinGebZuschlag2;
				this.BereitstellungsZinsen = (Decimal)this._hypoTilgung.HypoDarlehen.BereitstellungsZinsen;
				this.BZinsfreieMonate = this._hypoTilgung.HypoDarlehen.BZinsfreieMonate;
				this.TeilZuschlag = (Decimal)this._hypoTilgung.HypoDarlehen.TeilZuschlag;
				this.TeilZinsZuschlag = (Decimal)this._hypoTilgung.HypoDarlehen.TeilZinsZuschlag;
				this.Abloesung = this._hypoTilgung.HypoDarlehen.Abloesung;
				this.AbloeseDBID = this._hypoTilgung.HypoDarlehen.AblDBIndex;
				this.AbloeseTyp = this._hypoTilgung.HypoDarlehen.AblTyp;
				this.VorfaelligDate = FinanzUtils.NoTime(this._hypoTilgung.HypoDarlehen.VorfaelligDate);
				this.VorfaelligGeb = (Decimal)this._hypoTilgung.HypoDarlehen.VorfaelligGeb * (Decimal)UFaktor;
				// Text fields are first reset to an empty string, so a null in the object clears
				// the stored text instead of keeping the old value. The `Infos` char array is
				// turned back into a string.
				this.Infos = "";
				if (this._hypoTilgung.HypoDarlehen.InFos != null)
					this.Infos = new String(this._hypoTilgung.HypoDarlehen.InFos);
				this.Notizen = "";
				if (this._hypoTilgung.HypoDarlehen.Notizen != null)
					this.Notizen = this._hypoTilgung.HypoDarlehen.Notizen;
				this.TilgSofort = this._hypoTilgung.HypoDarlehen.TilgSofort;
				this.TilgVerrechDate = this._hypoTilgung.HypoDarlehen.TilgVerrechDate;
				this.TilgTermin = (Int32)this._hypoTilgung.HypoDarlehen.TilgTermin;
				this.TMNTermin = (Int32)this._hypoTilgung.HypoDarlehen.TMNTermin;
				this.ZinsNachFest = (Decimal)this._hypoTilgung.HypoDarlehen.ZinsNachFest;
				// `Usance` is narrowed to `Byte`. A value above 255 from the object would not fit
				// this cast.
				this.Usance = (Byte)this._hypoTilgung.HypoDarlehen.Usance;

				// Both deletes run before any new child row is created, so the rows written below
				// come only from the object's current lists. Reversing the order would let the
				// delete calls act on the freshly created rows.
				this.DeleteHypothSonder();
				this.DeleteHypothFoerder();
				// Each `TSonderZahlung` becomes a new child row created by `CreateHypothSonder`
				// and linked back to this entity through `Hypoth`. The `Anzahl` and `Periode`
				// values are cast to `Int32`.
				foreach (TSonderZahlung sz in this._hypoTilgung.HypoDarlehen.SonderTilgung)
				{
					plan = CreateHypothSonder();
					plan.Anzahl = (Int32)sz.rTSonderBetraege.Anzahl;
					plan.Betrag = (Decimal)sz.rTSonderBetraege.Betrag * (Decimal)UFaktor;
					plan.Periode = (Int32)sz.rTSonderBetraege.Periode;
					plan.Datum = FinanzUtils.NoTime(sz.rTSonderBetraege.Datum);
					// The comment is copied only when it is non-null, so a null comment keeps
					// whatever `CreateHypothSonder` put there. The subsidy loops below copy
					// `sComment` unconditionally.
					if (sz.rTSonderBetraege.sComment != null)
						plan.sComment = sz.rTSonderBetraege.sComment;
					plan.Hypoth = this;
				}

				// The three subsidy lists are written back with `Posten` 1, 2 and 3, the same
				// codes the getter's switch reads. This keeps each entry in the same list after a
				// set followed by a fresh get.
				foreach (TFoerderZahlung tf in this._hypoTilgung.HypoDarlehen.DatumZinsen)
				{
					var foerder = CreateHypothFoerder();
					// WohnPraem is not multiplied by UFaktor, which matches the getter, where it
					// is not divided either.
					foerder.Posten = 1;

					foerder.WohnPraem = (Decimal)tf.rTFoerderung.WohnPraem;
					foerder.Jahr = FinanzUtils.NoTime(tf.rTFoerderung.Jahr);

					foerder.sComment = tf.rTFoerderung.sComment;
					foerder.Hypoth = this;
				}
				foreach (TFoerderZahlung tf in this._hypoTilgung.HypoDarlehen.TeilZahlungListe)
				{
					var foerder = CreateHypothFoerder();
					foerder.Posten = 2;

					foerder.WohnPraem = (Decimal)tf.rTFoerderung.WohnPraem;
					foerder.Jahr = FinanzUtils.NoTime(tf.rTFoerderung.Jahr);

					foerder.sComment = tf.rTFoerderung.sComment;
					foerder.Hypoth = this;
				}
				foreach (TFoerderZahlung tf in this._hypoTilgung.HypoDarlehen.DatumTilgung)
				{
					var foerder = CreateHypothFoerder();
					foerder.Posten = 3;

					foerder.WohnPraem = (Decimal)tf.rTFoerderung.WohnPraem;
					foerder.Jahr = FinanzUtils.NoTime(tf.rTFoerderung.Jahr);

					foerder.sComment = tf.rTFoerderung.sComment;
					foerder.Hypoth = this;
				}
			}

        }

	}
}
