using System;
using System.Collections;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class Hypoth : HypothBase, IBaustein, IHypothPlain
    {
        /// <summary>
        /// Bridges the stored record and the loan calculation object. The getter builds the object
        /// once and caches it; later record changes are not seen until the cache is replaced
        /// through the setter. The setter writes every field back and rebuilds the child rows.
        /// </summary>
        public IKreditHypoObject HypoFest
        {
            get
            {
                if (this._hypoFest != null)
                {
                    return this._hypoFest;
                }
                // Stored money amounts are divided by this factor on read and multiplied by it on
                // write, so a round trip gives back the stored value. For example, with a factor
                // of 2, a stored 200000 reads as 100000 and writes back as 200000. Rates and
                // percentages are never scaled.
                var uFaktor = FinanzGlobals.GlobalUFaktor;
                var thisHypoth = this;
                // A new object is created here only when no cached one exists; every field is then
                // copied from this record.
                this._hypoFest = new KreditHypoObject("Dummy", false);
                try
                {
                this._hypoFest.Bezeichnung = thisHypoth.Bezeichnung;
                this._hypoFest.DBIndex = thisHypoth.HypothID;
                this._hypoFest.Variabel = false;
                this._hypoFest.HypoDarlehen.Bezeichnung = thisHypoth.Bezeichnung;
                this._hypoFest.HypoDarlehen.Insitut = thisHypoth.Institut;
                this._hypoFest.HypoDarlehen.Verwendungszweck = thisHypoth.Verwendungszweck;
                // A missing amount becomes zero before scaling, so a null never reaches the
                // calculation.
                this._hypoFest.HypoDarlehen.NominalBetrag = ((double) (thisHypoth.NominalBetrag ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.NominalZins = (double) (thisHypoth.NominalZins ?? new decimal());
                this._hypoFest.HypoDarlehen.AnfangstilgungProz = (double) (thisHypoth.AnfangstilgungProz ?? new decimal());
                this._hypoFest.HypoDarlehen.AnfangsTilgungDEM = ((double) (thisHypoth.AnfangsTilgungDEM ?? new decimal())) / uFaktor;
                // A missing date falls back to today, and the time part is stripped so day-based
                // schedules are not thrown off by the clock time.
                this._hypoFest.HypoDarlehen.VertragAbDate = FinanzUtils.NoTime(thisHypoth.VertragAbDate ?? DateTime.Today);
                this._hypoFest.HypoDarlehen.ErsteRateDate = FinanzUtils.NoTime(thisHypoth.ErsteRateDate ?? DateTime.Today);
                // A missing enum code falls back to the member with value 0.
                this._hypoFest.HypoDarlehen.VMNRatenTermin = (TBuchungsArt) (thisHypoth.VMNRatenTermin ?? 0);
                this._hypoFest.HypoDarlehen.RatenTermin = (TBuchungsIntervall) (thisHypoth.RatenTermin ?? 0);
                this._hypoFest.HypoDarlehen.VerrechnungsDate = FinanzUtils.NoTime(thisHypoth.VerrechnungsDate ?? DateTime.Today);
                this._hypoFest.HypoDarlehen.VMNTermin = (TBuchungsArt) (thisHypoth.VMNTermin ?? 0);
                this._hypoFest.HypoDarlehen.Termin = (TBuchungsIntervall) (thisHypoth.Termin ?? 0);
                this._hypoFest.HypoDarlehen.Zinsfestschreibung = thisHypoth.Zinsfestschriebung ?? 0;
                this._hypoFest.HypoDarlehen.TilgFreiMonate = thisHypoth.TilgFreiMonate ?? 0;
                this._hypoFest.HypoDarlehen.DisagioBetrag = ((double) (thisHypoth.DisagioBetrag ?? new decimal())) / uFaktor;
                // Unlike its neighbours, this value and those cast without a fallback below are
                // taken as they are, with no null default.
                this._hypoFest.HypoDarlehen.DisagioProzent = (double) thisHypoth.DisagioProzent;
                // The yes/no flags default to true when unset, except ZinsKumulu and BereitZinsAt,
                // which default to false.
                this._hypoFest.HypoDarlehen.MitFinanziert = thisHypoth.MitFinanziert ?? true;
                this._hypoFest.HypoDarlehen.KontoFuehrungsgebuehr = ((double) (thisHypoth.KontoFuehrungsgebuehr ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.KontenGebMitFinanz = thisHypoth.KontenGebMitFinanz ?? true;
                this._hypoFest.HypoDarlehen.KontoGebIntervall = (TBuchungsIntervall) thisHypoth.KtoGebIntervall;
                this._hypoFest.HypoDarlehen.KreditGebuehrDEM = ((double) thisHypoth.KreditGebuehrDEM) / uFaktor;
                this._hypoFest.HypoDarlehen.KreditGebuehrProz = (double) thisHypoth.KreditGebuehrProz;
                this._hypoFest.HypoDarlehen.KreditGebMitFinanz = thisHypoth.KreditgebMitFinanz ?? true;
                this._hypoFest.HypoDarlehen.KreditGebAbschlag = thisHypoth.KreditGebAbschlag ?? true;
                // The CAP fee and end-due interest settings are always forced to zero or false,
                // whatever is stored. The setter writes the same constants back.
                this._hypoFest.HypoDarlehen.CAPGebuehrDEM = 0.0;
                this._hypoFest.HypoDarlehen.CAPGebuehrProz = 0.0;
                this._hypoFest.HypoDarlehen.CAPGebMitFinanz = false;
                this._hypoFest.HypoDarlehen.CAPGebAbschlag = false;
                this._hypoFest.HypoDarlehen.ZinsEndfaellig = false;
                this._hypoFest.HypoDarlehen.HoeheErsteRate = thisHypoth.HoeheErsteRate ?? 0;
                this._hypoFest.HypoDarlehen.ZinsKumulu = thisHypoth.ZinsKumulu ?? false;
                this._hypoFest.HypoDarlehen.BereitZinsAt = thisHypoth.BereitZinsAt ?? false;
                this._hypoFest.HypoDarlehen.Wertermittlung = ((double) (thisHypoth.Wertermittlung ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.Restschuldversicherung = ((double) (thisHypoth.Restschuldversicherung ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.SonstigeGebuehren = ((double) (thisHypoth.SonstigeGebuehren ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.LfdGeb = ((double) (thisHypoth.LfdGeb ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.LfdGebBeginn = FinanzUtils.NoTime(thisHypoth.LfdGebBeginn ?? DateTime.Today);
                this._hypoFest.HypoDarlehen.LfdGebIntervall = (TBuchungsIntervall) (thisHypoth.LfdGebIntervall ?? 0);
                this._hypoFest.HypoDarlehen.LfdGebMitFinaz = thisHypoth.LfdGebMitFinaz ?? true;
                this._hypoFest.HypoDarlehen.LfdGeb2 = ((double) (thisHypoth.LfdGeb2 ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.LfdGebBeginn2 = FinanzUtils.NoTime(thisHypoth.LfdGebBeginn2 ?? DateTime.Today);
                this._hypoFest.HypoDarlehen.LfdGebIntervall2 = (TBuchungsIntervall) (thisHypoth.LfdGebIntervall2 ?? 0);
                this._hypoFest.HypoDarlehen.LfdGebMitFinaz2 = thisHypoth.LfdGebMitFinaz2 ?? true;
                this._hypoFest.HypoDarlehen.EinGeb = ((double) (thisHypoth.EinGeb ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.EinGebMitFinanz = thisHypoth.EinGebMitFinaz ?? true;
                this._hypoFest.HypoDarlehen.EinGebZuschlag = thisHypoth.EinGebZuschlag ?? true;
                this._hypoFest.HypoDarlehen.EinGeb2 = ((double) (thisHypoth.EinGeb2 ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.EinGebMitFinanz2 = thisHypoth.EinGebMitFinaz2 ?? true;
                this._hypoFest.HypoDarlehen.EinGebZuschlag2 = thisHypoth.EinGebZuschlag2 ?? true;
                this._hypoFest.HypoDarlehen.BereitstellungsZinsen = (double) (thisHypoth.BereitstellungsZinsen ?? new decimal());
                this._hypoFest.HypoDarlehen.BZinsfreieMonate = thisHypoth.BZinsfreieMonate ?? 0;
                this._hypoFest.HypoDarlehen.TeilZuschlag = (double) (thisHypoth.TeilZuschlag ?? new decimal());
                this._hypoFest.HypoDarlehen.TeilZinsZuschlag = (double) (thisHypoth.TeilZinsZuschlag ?? new decimal());
                this._hypoFest.HypoDarlehen.Abloesung = thisHypoth.Abloesung ?? true;
                this._hypoFest.HypoDarlehen.AblDBIndex = thisHypoth.AbloeseDBID ?? 0;
                this._hypoFest.HypoDarlehen.AblTyp = thisHypoth.AbloeseTyp ?? 0;
                // The early-repayment date and fee are copied only when a date is stored;
                // otherwise the object keeps its own defaults for both.
                if (thisHypoth.VorfaelligDate != null)
                {
                    this._hypoFest.HypoDarlehen.VorfaelligDate = FinanzUtils.NoTime(thisHypoth.VorfaelligDate ?? DateTime.Today);
                    this._hypoFest.HypoDarlehen.VorfaelligGeb = ((double)(thisHypoth.VorfaelligGeb ?? new decimal())) / uFaktor;
                }
                // Text fields are copied only when present, so a null leaves the object's default
                // text in place.
                if (thisHypoth.Infos != null)
                {
                    this._hypoFest.HypoDarlehen.InFos = thisHypoth.Infos.ToCharArray();
                }
                if (thisHypoth.Notizen != null)
                {
                    this._hypoFest.HypoDarlehen.Notizen = thisHypoth.Notizen;
                }
                this._hypoFest.HypoDarlehen.TilgSofort = thisHypoth.TilgSofort ?? true;
                this._hypoFest.HypoDarlehen.TilgVerrechDate = FinanzUtils.NoTime(thisHypoth.TilgVerrechDate ?? DateTime.Today);
                this._hypoFest.HypoDarlehen.TilgTermin = (TBuchungsIntervall) (thisHypoth.TilgTermin ?? 0);
                this._hypoFest.HypoDarlehen.TMNTermin = (TBuchungsArt) (thisHypoth.TMNTermin ?? 0);
                this._hypoFest.HypoDarlehen.RateRestschuld = thisHypoth.RateRestschuld ?? true;
                this._hypoFest.HypoDarlehen.ZinsNachFest = (double) (thisHypoth.ZinsNachFest ?? new decimal());
                // Convert.ToByte throws an OverflowException when the stored value is outside 0 to
                // 255.
                this._hypoFest.HypoDarlehen.Usance = Convert.ToByte(thisHypoth.Usance ?? 0);
                // Each special repayment row becomes one entry, with its amount scaled by the
                // factor. The rows are added in the collection's order.
                foreach (HypothSonder sonder in (IEnumerable) thisHypoth.HypothSonders)
                {
                    var sonderZahlung = new TSonderZahlung();
                    sonderZahlung.rTSonderBetraege.Anzahl = sonder.Anzahl ?? 0;
                    sonderZahlung.rTSonderBetraege.Betrag = ((double) (sonder.Betrag ?? new decimal())) / uFaktor;
                    sonderZahlung.rTSonderBetraege.Periode = (TBuchungsIntervall) (sonder.Periode ?? 0);
                    sonderZahlung.rTSonderBetraege.Datum = FinanzUtils.NoTime(sonder.Datum ?? DateTime.Today);
                    sonderZahlung.rTSonderBetraege.sComment = sonder.sComment;
                    this._hypoFest.HypoDarlehen.SonderTilgung.Add(sonderZahlung);
                }
                // Only rows with Posten 2 or 3 are loaded, and any other value is skipped. Posten
                // 2 goes to TeilZahlungListe and Posten 3 to DatumTilgung, matching the codes the
                // setter writes. WohnPraem is not scaled by the factor in either direction.
                foreach (HypothFoerder foerder in (IEnumerable) thisHypoth.HypothFoerders)
                {
                    var num = foerder.Posten ?? 0;
                    if (num != 2 && num != 3)
                    {
                        continue;
                    }
                    var foerderZahlung = new TFoerderZahlung();
                    foerderZahlung.rTFoerderung.WohnPraem = (double) (foerder.WohnPraem ?? new decimal());
                    foerderZahlung.rTFoerderung.Jahr = FinanzUtils.NoTime(foerder.Jahr ?? DateTime.Today);
                    foerderZahlung.rTFoerderung.sComment = foerder.sComment;
                    if (num == 2)
                    {
                        this._hypoFest.HypoDarlehen.TeilZahlungListe.Add(foerderZahlung);
                    }
                    else
                    {
                        this._hypoFest.HypoDarlehen.DatumTilgung.Add(foerderZahlung);
                    }
                }
                // Must run after every field and list is filled, because the object builds its
                // loans from the values set above.
                this._hypoFest.BuildHypos();
                }
                catch
                {
                    // A partly built object is not kept, so the next read builds it again.
                    this._hypoFest = null;
                    throw;
                }
                return this._hypoFest;
            }
            set
            {
                var thisHypoth = this;
                // The given object becomes the cache, so the getter returns this same instance
                // from now on.
                this._hypoFest = value;
                var uFaktor = FinanzGlobals.GlobalUFaktor;
                var darlehen = this._hypoFest.HypoDarlehen;
                // This record is always stored as a fixed-rate loan that is neither a repayment
                // loan nor repayment-free.
                thisHypoth.Variabel = false;
                thisHypoth.Tilgungsdarlehen = false;
                thisHypoth.TilgungsFrei = false;
                thisHypoth.SetBezeichnungSafe(darlehen.Bezeichnung);
                thisHypoth.Institut = darlehen.Insitut;
                thisHypoth.Verwendungszweck = darlehen.Verwendungszweck;
                // Each double is converted to decimal before it is multiplied, so the product is
                // exact in decimal. A value too large for decimal throws an OverflowException.
                thisHypoth.NominalBetrag = (decimal) darlehen.NominalBetrag * (decimal) uFaktor;
                thisHypoth.NominalZins = (decimal) darlehen.NominalZins;
                thisHypoth.AnfangstilgungProz = (decimal) darlehen.AnfangstilgungProz;
                thisHypoth.AnfangsTilgungDEM = (decimal) darlehen.AnfangsTilgungDEM * (decimal) uFaktor;
                thisHypoth.VertragAbDate = FinanzUtils.NoTime(darlehen.VertragAbDate);
                thisHypoth.ErsteRateDate = FinanzUtils.NoTime(darlehen.ErsteRateDate);
                thisHypoth.VMNRatenTermin = (int) darlehen.VMNRatenTermin;
                thisHypoth.RatenTermin = (int) darlehen.RatenTermin;
                thisHypoth.VerrechnungsDate = FinanzUtils.NoTime(darlehen.VerrechnungsDate);
                thisHypoth.VMNTermin = (int) darlehen.VMNTermin;
                thisHypoth.Termin = (int) darlehen.Termin;
                thisHypoth.Zinsfestschriebung = darlehen.Zinsfestschreibung;
                thisHypoth.TilgFreiMonate = darlehen.TilgFreiMonate;
                thisHypoth.DisagioBetrag = (decimal) darlehen.DisagioBetrag * (decimal) uFaktor;
                thisHypoth.DisagioProzent = (decimal) darlehen.DisagioProzent;
                thisHypoth.MitFinanziert = darlehen.MitFinanziert;
                thisHypoth.KontoFuehrungsgebuehr = (decimal) darlehen.KontoFuehrungsgebuehr * (decimal) uFaktor;
                thisHypoth.KontenGebMitFinanz = darlehen.KontenGebMitFinanz;
                thisHypoth.KtoGebIntervall = (int) darlehen.KontoGebIntervall;
                thisHypoth.KreditGebuehrDEM = (decimal) darlehen.KreditGebuehrDEM * (decimal) uFaktor;
                thisHypoth.KreditGebuehrProz = (decimal) darlehen.KreditGebuehrProz;
                thisHypoth.KreditgebMitFinanz = darlehen.KreditGebMitFinanz;
                thisHypoth.KreditGebAbschlag = darlehen.KreditGebAbschlag;
                thisHypoth.CAPGebuehrDEM = decimal.Zero;
                thisHypoth.CAPGebuehrProz = decimal.Zero;
                thisHypoth.CAPgebMitFinanz = false;
                thisHypoth.CAPGebAbschlag = false;
                thisHypoth.ZinsEndfaellig = false;
                thisHypoth.HoeheErsteRate = darlehen.HoeheErsteRate;
                thisHypoth.ZinsKumulu = darlehen.ZinsKumulu;
                thisHypoth.BereitZinsAt = darlehen.BereitZinsAt;
                thisHypoth.Wertermittlung = (decimal) darlehen.Wertermittlung * (decimal) uFaktor;
                thisHypoth.Restschuldversicherung = (decimal) darlehen.Restschuldversicherung * (decimal) uFaktor;
                thisHypoth.SonstigeGebuehren = (decimal) darlehen.SonstigeGebuehren * (decimal) uFaktor;
                thisHypoth.LfdGeb = (decimal) darlehen.LfdGeb * (decimal) uFaktor;
                thisHypoth.LfdGebBeginn = FinanzUtils.NoTime(darlehen.LfdGebBeginn);
                thisHypoth.LfdGebIntervall = (int) darlehen.LfdGebIntervall;
                thisHypoth.LfdGebMitFinaz = darlehen.LfdGebMitFinaz;
                thisHypoth.LfdGeb2 = (decimal) darlehen.LfdGeb2 * (decimal) uFaktor;
                thisHypoth.LfdGebBeginn2 = FinanzUtils.NoTime(darlehen.LfdGebBeginn2);
                thisHypoth.LfdGebIntervall2 = (int) darlehen.LfdGebIntervall2;
                thisHypoth.LfdGebMitFinaz2 = darlehen.LfdGebMitFinaz2;
                thisHypoth.EinGeb = (decimal) darlehen.EinGeb * (decimal) uFaktor;
                thisHypoth.EinGebMitFinaz = darlehen.EinGebMitFinanz;
                thisHypoth.EinGebZuschlag = darlehen.EinGebZuschlag;
                thisHypoth.EinGeb2 = (decimal) darlehen.EinGeb2 * (decimal) uFaktor;
                thisHypoth.EinGebMitFinaz2 = darlehen.EinGebMitFinanz2;
                thisHypoth.EinGebZuschlag2 = darlehen.EinGebZuschlag2;
                thisHypoth.BereitstellungsZinsen = (decimal) darlehen.BereitstellungsZinsen;
                thisHypoth.BZinsfreieMonate = darlehen.BZinsfreieMonate;
                thisHypoth.TeilZuschlag = (decimal) darlehen.TeilZuschlag;
                thisHypoth.TeilZinsZuschlag = (decimal) darlehen.TeilZinsZuschlag;
                thisHypoth.Abloesung = darlehen.Abloesung;
                thisHypoth.AbloeseDBID = darlehen.AblDBIndex;
                thisHypoth.AbloeseTyp = darlehen.AblTyp;
                // Written without a null check, so the record always gets a date and fee here,
                // even when the getter skipped them.
                thisHypoth.VorfaelligDate = FinanzUtils.NoTime(darlehen.VorfaelligDate);
                thisHypoth.VorfaelligGeb = (decimal) darlehen.VorfaelligGeb * (decimal) uFaktor;
                // A null text from the object is stored as an empty string, never as null.
                thisHypoth.Infos = "";
                if (darlehen.InFos != null)
                {
                    thisHypoth.Infos = new string(darlehen.InFos);
                }
                thisHypoth.Notizen = "";
                if (darlehen.Notizen != null)
                {
                    thisHypoth.Notizen = darlehen.Notizen;
                }
                thisHypoth.TilgSofort = darlehen.TilgSofort;
                thisHypoth.TilgVerrechDate = FinanzUtils.NoTime(darlehen.TilgVerrechDate);
                thisHypoth.TilgTermin = (int) darlehen.TilgTermin;
                thisHypoth.TMNTermin = (int) darlehen.TMNTermin;
                thisHypoth.RateRestschuld = darlehen.RateRestschuld;
                thisHypoth.ZinsNachFest = (decimal) darlehen.ZinsNachFest;
                thisHypoth.Usance = darlehen.Usance;
                // The old child rows are removed first, so each write leaves only the current
                // list. Leaving this out would pile up duplicate rows with every save.
                thisHypoth.DeleteHypothSonder();
                thisHypoth.DeleteHypothFoerder();
                foreach (TSonderZahlung sonderZahlung in (IEnumerable) darlehen.SonderTilgung)
                {
                    // Setting Hypoth links the new row to this record. A row whose comment is null
                    // keeps the default comment from CreateHypothSonder.
                    var sonder = CreateHypothSonder();
                    sonder.Anzahl = sonderZahlung.rTSonderBetraege.Anzahl;
                    sonder.Betrag = (decimal) sonderZahlung.rTSonderBetraege.Betrag * (decimal) uFaktor;
                    sonder.Periode = (int) sonderZahlung.rTSonderBetraege.Periode;
                    sonder.Datum = FinanzUtils.NoTime(sonderZahlung.rTSonderBetraege.Datum);
                    if (sonderZahlung.rTSonderBetraege.sComment != null)
                    {
                        sonder.sComment = sonderZahlung.rTSonderBetraege.sComment;
                    }
                    sonder.Hypoth = thisHypoth;
                }
                foreach (TFoerderZahlung foerderZahlung in (IEnumerable) darlehen.TeilZahlungListe)
                {
                    var foerder = CreateHypothFoerder();
                    foerder.Posten = 2;
                    foerder.WohnPraem = (decimal) foerderZahlung.rTFoerderung.WohnPraem;
                    foerder.Jahr = FinanzUtils.NoTime(foerderZahlung.rTFoerderung.Jahr);
                    foerder.sComment = foerderZahlung.rTFoerderung.sComment;
                    foerder.Hypoth = thisHypoth;
                }
                foreach (TFoerderZahlung foerderZahlung in (IEnumerable) darlehen.DatumTilgung)
                {
                    var foerder = CreateHypothFoerder();
                    foerder.Posten = 3;
                    foerder.WohnPraem = (decimal) foerderZahlung.rTFoerderung.WohnPraem;
                    foerder.Jahr = FinanzUtils.NoTime(foerderZahlung.rTFoerderung.Jahr);
                    foerder.sComment = foerderZahlung.rTFoerderung.sComment;
                    foerder.Hypoth = thisHypoth;
                }
            }
        }
    }
}
