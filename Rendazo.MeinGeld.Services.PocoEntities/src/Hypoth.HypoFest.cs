/*
 * Builds a cached loan calculation object from this entity's nullable stored fields, and writes
 * such an object back into those fields. The getter fills the object on first read and keeps it in
 * _hypoFest, which the setter also assigns. Money amounts are divided by
 * FinanzGlobals.GlobalUFaktor on the way in and multiplied by it on the way out, so both
 * directions must use the same factor. Missing values get fixed defaults. Special repayment rows
 * and funding rows are copied into lists on the object, and BuildHypos runs only after everything
 * else is filled.
 */
using System;
using System.Collections;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class Hypoth : HypothBase, IBaustein, IHypothPlain
    {
        public IKreditHypoObject HypoFest
        {
            get
            {
                // A built object is returned as is, so entity fields changed after the first read
                // show up only once the setter or a failed build replaces _hypoFest.
                if (this._hypoFest != null)
                {
                    return this._hypoFest;
                }
                var uFaktor = FinanzGlobals.GlobalUFaktor;
                // The object is created and stored before the try block, so the catch below can
                // discard it if any later step throws.
                this._hypoFest = new KreditHypoObject("Dummy", false);
                try
                {
                this._hypoFest.Bezeichnung = this.Bezeichnung;
                this._hypoFest.DBIndex = this.HypothID;
                this._hypoFest.Variabel = false;
                this._hypoFest.HypoDarlehen.Bezeichnung = this.Bezeichnung;
                this._hypoFest.HypoDarlehen.Insitut = this.Institut;
                this._hypoFest.HypoDarlehen.Verwendungszweck = this.Verwendungszweck;
                // Money amounts are scaled by the factor. With a factor of 2, a stored
                // NominalBetrag of 200000 becomes 100000 here, and the setter turns 100000 back
                // into 200000. A null amount becomes 0.
                this._hypoFest.HypoDarlehen.NominalBetrag = ((double) (this.NominalBetrag ?? new decimal())) / uFaktor;
                // Rates and percentages such as NominalZins are copied without scaling, and only
                // amounts are divided by the factor.
                this._hypoFest.HypoDarlehen.NominalZins = (double) (this.NominalZins ?? new decimal());
                this._hypoFest.HypoDarlehen.AnfangstilgungProz = (double) (this.AnfangstilgungProz ?? new decimal());
                this._hypoFest.HypoDarlehen.AnfangsTilgungDEM = ((double) (this.AnfangsTilgungDEM ?? new decimal())) / uFaktor;
                // Missing dates default to DateTime.Today. Every date on both sides is passed
                // through FinanzUtils.NoTime.
                this._hypoFest.HypoDarlehen.VertragAbDate = FinanzUtils.NoTime(this.VertragAbDate ?? DateTime.Today);
                this._hypoFest.HypoDarlehen.ErsteRateDate = FinanzUtils.NoTime(this.ErsteRateDate ?? DateTime.Today);
                // Missing enum codes become the enum member with value 0, and the setter stores
                // the enum back as its int value.
                this._hypoFest.HypoDarlehen.VMNRatenTermin = (TBuchungsArt) (this.VMNRatenTermin ?? 0);
                this._hypoFest.HypoDarlehen.RatenTermin = (TBuchungsIntervall) (this.RatenTermin ?? 0);
                this._hypoFest.HypoDarlehen.VerrechnungsDate = FinanzUtils.NoTime(this.VerrechnungsDate ?? DateTime.Today);
                this._hypoFest.HypoDarlehen.VMNTermin = (TBuchungsArt) (this.VMNTermin ?? 0);
                this._hypoFest.HypoDarlehen.Termin = (TBuchungsIntervall) (this.Termin ?? 0);
                this._hypoFest.HypoDarlehen.Zinsfestschreibung = this.Zinsfestschriebung ?? 0;
                this._hypoFest.HypoDarlehen.TilgFreiMonate = this.TilgFreiMonate ?? 0;
                this._hypoFest.HypoDarlehen.DisagioBetrag = ((double) (this.DisagioBetrag ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.DisagioProzent = (double) this.DisagioProzent;
                // Null flags do not share one default. MitFinanziert and the other MitFinanz,
                // Zuschlag, Abschlag, Abloesung, TilgSofort and RateRestschuld flags become true,
                // while ZinsKumulu and BereitZinsAt become false.
                this._hypoFest.HypoDarlehen.MitFinanziert = this.MitFinanziert ?? true;
                this._hypoFest.HypoDarlehen.KontoFuehrungsgebuehr = ((double) (this.KontoFuehrungsgebuehr ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.KontenGebMitFinanz = this.KontenGebMitFinanz ?? true;
                this._hypoFest.HypoDarlehen.KontoGebIntervall = (TBuchungsIntervall) this.KtoGebIntervall;
                this._hypoFest.HypoDarlehen.KreditGebuehrDEM = ((double) this.KreditGebuehrDEM) / uFaktor;
                this._hypoFest.HypoDarlehen.KreditGebuehrProz = (double) this.KreditGebuehrProz;
                this._hypoFest.HypoDarlehen.KreditGebMitFinanz = this.KreditgebMitFinanz ?? true;
                this._hypoFest.HypoDarlehen.KreditGebAbschlag = this.KreditGebAbschlag ?? true;
                // The CAP fee values and ZinsEndfaellig are set to zero or false whatever the
                // entity holds. The setter writes the same constants back.
                this._hypoFest.HypoDarlehen.CAPGebuehrDEM = 0.0;
                this._hypoFest.HypoDarlehen.CAPGebuehrProz = 0.0;
                this._hypoFest.HypoDarlehen.CAPGebMitFinanz = false;
                this._hypoFest.HypoDarlehen.CAPGebAbschlag = false;
                this._hypoFest.HypoDarlehen.ZinsEndfaellig = false;
                this._hypoFest.HypoDarlehen.HoeheErsteRate = this.HoeheErsteRate ?? 0;
                this._hypoFest.HypoDarlehen.ZinsKumulu = this.ZinsKumulu ?? false;
                this._hypoFest.HypoDarlehen.BereitZinsAt = this.BereitZinsAt ?? false;
                this._hypoFest.HypoDarlehen.Wertermittlung = ((double) (this.Wertermittlung ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.Restschuldversicherung = ((double) (this.Restschuldversicherung ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.SonstigeGebuehren = ((double) (this.SonstigeGebuehren ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.LfdGeb = ((double) (this.LfdGeb ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.LfdGebBeginn = FinanzUtils.NoTime(this.LfdGebBeginn ?? DateTime.Today);
                this._hypoFest.HypoDarlehen.LfdGebIntervall = (TBuchungsIntervall) (this.LfdGebIntervall ?? 0);
                this._hypoFest.HypoDarlehen.LfdGebMitFinaz = this.LfdGebMitFinaz ?? true;
                this._hypoFest.HypoDarlehen.LfdGeb2 = ((double) (this.LfdGeb2 ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.LfdGebBeginn2 = FinanzUtils.NoTime(this.LfdGebBeginn2 ?? DateTime.Today);
                this._hypoFest.HypoDarlehen.LfdGebIntervall2 = (TBuchungsIntervall) (this.LfdGebIntervall2 ?? 0);
                this._hypoFest.HypoDarlehen.LfdGebMitFinaz2 = this.LfdGebMitFinaz2 ?? true;
                this._hypoFest.HypoDarlehen.EinGeb = ((double) (this.EinGeb ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.EinGebMitFinanz = this.EinGebMitFinaz ?? true;
                this._hypoFest.HypoDarlehen.EinGebZuschlag = this.EinGebZuschlag ?? true;
                this._hypoFest.HypoDarlehen.EinGeb2 = ((double) (this.EinGeb2 ?? new decimal())) / uFaktor;
                this._hypoFest.HypoDarlehen.EinGebMitFinanz2 = this.EinGebMitFinaz2 ?? true;
                this._hypoFest.HypoDarlehen.EinGebZuschlag2 = this.EinGebZuschlag2 ?? true;
                this._hypoFest.HypoDarlehen.BereitstellungsZinsen = (double) (this.BereitstellungsZinsen ?? new decimal());
                this._hypoFest.HypoDarlehen.BZinsfreieMonate = this.BZinsfreieMonate ?? 0;
                this._hypoFest.HypoDarlehen.TeilZuschlag = (double) (this.TeilZuschlag ?? new decimal());
                this._hypoFest.HypoDarlehen.TeilZinsZuschlag = (double) (this.TeilZinsZuschlag ?? new decimal());
                this._hypoFest.HypoDarlehen.Abloesung = this.Abloesung ?? true;
                this._hypoFest.HypoDarlehen.AblDBIndex = this.AbloeseDBID ?? 0;
                this._hypoFest.HypoDarlehen.AblTyp = this.AbloeseTyp ?? 0;
                // The early repayment date and fee are copied only when a date is stored.
                // Otherwise the object keeps whatever its constructor set. The setter writes both
                // back in every case.
                if (this.VorfaelligDate != null)
                {
                    this._hypoFest.HypoDarlehen.VorfaelligDate = FinanzUtils.NoTime(this.VorfaelligDate ?? DateTime.Today);
                    this._hypoFest.HypoDarlehen.VorfaelligGeb = ((double)(this.VorfaelligGeb ?? new decimal())) / uFaktor;
                }
                // Infos is stored as a string but held on the object as a char array. The setter
                // converts it back and uses an empty string when the array is null.
                if (this.Infos != null)
                {
                    this._hypoFest.HypoDarlehen.InFos = this.Infos.ToCharArray();
                }
                if (this.Notizen != null)
                {
                    this._hypoFest.HypoDarlehen.Notizen = this.Notizen;
                }
                this._hypoFest.HypoDarlehen.TilgSofort = this.TilgSofort ?? true;
                this._hypoFest.HypoDarlehen.TilgVerrechDate = FinanzUtils.NoTime(this.TilgVerrechDate ?? DateTime.Today);
                this._hypoFest.HypoDarlehen.TilgTermin = (TBuchungsIntervall) (this.TilgTermin ?? 0);
                this._hypoFest.HypoDarlehen.TMNTermin = (TBuchungsArt) (this.TMNTermin ?? 0);
                this._hypoFest.HypoDarlehen.RateRestschuld = this.RateRestschuld ?? true;
                this._hypoFest.HypoDarlehen.ZinsNachFest = (double) (this.ZinsNachFest ?? new decimal());
                // Convert.ToByte throws OverflowException for values outside 0 to 255. The catch
                // block then clears the cache and rethrows.
                this._hypoFest.HypoDarlehen.Usance = Convert.ToByte(this.Usance ?? 0);
                // The non-generic cast means each element is cast to HypothSonder at run time.
                // Each row becomes one TSonderZahlung, with its amount divided by the factor like
                // the other amounts.
                foreach (HypothSonder sonder in (IEnumerable) this.HypothSonders)
                {
                    var sonderZahlung = new TSonderZahlung();
                    sonderZahlung.rTSonderBetraege.Anzahl = sonder.Anzahl ?? 0;
                    sonderZahlung.rTSonderBetraege.Betrag = ((double) (sonder.Betrag ?? new decimal())) / uFaktor;
                    sonderZahlung.rTSonderBetraege.Periode = (TBuchungsIntervall) (sonder.Periode ?? 0);
                    sonderZahlung.rTSonderBetraege.Datum = FinanzUtils.NoTime(sonder.Datum ?? DateTime.Today);
                    sonderZahlung.rTSonderBetraege.sComment = sonder.sComment;
                    this._hypoFest.HypoDarlehen.SonderTilgung.Add(sonderZahlung);
                }
                foreach (HypothFoerder foerder in (IEnumerable) this.HypothFoerders)
                {
                    // The Posten code picks the target list. Code 2 goes to TeilZahlungListe, code
                    // 3 goes to DatumTilgung, and rows with any other code, or none, are left out
                    // of the object.
                    var num = foerder.Posten ?? 0;
                    if (num != 2 && num != 3)
                    {
                        continue;
                    }
                    var foerderZahlung = new TFoerderZahlung();
                    // WohnPraem is copied without the factor, unlike the special repayment Betrag
                    // above.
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
                // Runs last, after every field and list on the loan data has been set, so it works
                // from the complete input.
                this._hypoFest.BuildHypos();
                }
                catch
                {
                    // A partly built object is not kept, so the next read builds it again.
                    this._hypoFest = null;
                    // A bare throw rethrows the original exception with its stack trace intact.
                    throw;
                }
                return this._hypoFest;
            }
            set
            {
                // The given object becomes the cache, so a later read of the getter returns this
                // instance without building a new one.
                this._hypoFest = value;
                var uFaktor = FinanzGlobals.GlobalUFaktor;
                var darlehen = this._hypoFest.HypoDarlehen;
                // These three flags are cleared on every write, which matches the getter building
                // its object with Variabel false.
                this.Variabel = false;
                this.Tilgungsdarlehen = false;
                this.TilgungsFrei = false;
                this.SetBezeichnungSafe(darlehen.Bezeichnung);
                this.Institut = darlehen.Insitut;
                this.Verwendungszweck = darlehen.Verwendungszweck;
                // This is the reverse of the getter: the double is converted to decimal and
                // multiplied by the factor. With a factor of 2, a NominalBetrag of 100000 on the
                // object is stored as 200000.
                this.NominalBetrag = (decimal) darlehen.NominalBetrag * (decimal) uFaktor;
                this.NominalZins = (decimal) darlehen.NominalZins;
                this.AnfangstilgungProz = (decimal) darlehen.AnfangstilgungProz;
                this.AnfangsTilgungDEM = (decimal) darlehen.AnfangsTilgungDEM * (decimal) uFaktor;
                this.VertragAbDate = FinanzUtils.NoTime(darlehen.VertragAbDate);
                this.ErsteRateDate = FinanzUtils.NoTime(darlehen.ErsteRateDate);
                // Enum values are stored as their int codes, the same codes the getter casts back
                // to TBuchungsArt and TBuchungsIntervall.
                this.VMNRatenTermin = (int) darlehen.VMNRatenTermin;
                this.RatenTermin = (int) darlehen.RatenTermin;
                this.VerrechnungsDate = FinanzUtils.NoTime(darlehen.VerrechnungsDate);
                this.VMNTermin = (int) darlehen.VMNTermin;
                this.Termin = (int) darlehen.Termin;
                this.Zinsfestschriebung = darlehen.Zinsfestschreibung;
                this.TilgFreiMonate = darlehen.TilgFreiMonate;
                this.DisagioBetrag = (decimal) darlehen.DisagioBetrag * (decimal) uFaktor;
                this.DisagioProzent = (decimal) darlehen.DisagioProzent;
                this.MitFinanziert = darlehen.MitFinanziert;
                this.KontoFuehrungsgebuehr = (decimal) darlehen.KontoFuehrungsgebuehr * (decimal) uFaktor;
                this.KontenGebMitFinanz = darlehen.KontenGebMitFinanz;
                this.KtoGebIntervall = (int) darlehen.KontoGebIntervall;
                this.KreditGebuehrDEM = (decimal) darlehen.KreditGebuehrDEM * (decimal) uFaktor;
                this.KreditGebuehrProz = (decimal) darlehen.KreditGebuehrProz;
                this.KreditgebMitFinanz = darlehen.KreditGebMitFinanz;
                this.KreditGebAbschlag = darlehen.KreditGebAbschlag;
                // These are written as fixed zero and false values, not read from the object,
                // mirroring the constants the getter sets.
                this.CAPGebuehrDEM = decimal.Zero;
                this.CAPGebuehrProz = decimal.Zero;
                this.CAPgebMitFinanz = false;
                this.CAPGebAbschlag = false;
                this.ZinsEndfaellig = false;
                this.HoeheErsteRate = darlehen.HoeheErsteRate;
                this.ZinsKumulu = darlehen.ZinsKumulu;
                this.BereitZinsAt = darlehen.BereitZinsAt;
                this.Wertermittlung = (decimal) darlehen.Wertermittlung * (decimal) uFaktor;
                this.Restschuldversicherung = (decimal) darlehen.Restschuldversicherung * (decimal) uFaktor;
                this.SonstigeGebuehren = (decimal) darlehen.SonstigeGebuehren * (decimal) uFaktor;
                this.LfdGeb = (decimal) darlehen.LfdGeb * (decimal) uFaktor;
                this.LfdGebBeginn = FinanzUtils.NoTime(darlehen.LfdGebBeginn);
                this.LfdGebIntervall = (int) darlehen.LfdGebIntervall;
                this.LfdGebMitFinaz = darlehen.LfdGebMitFinaz;
                this.LfdGeb2 = (decimal) darlehen.LfdGeb2 * (decimal) uFaktor;
                this.LfdGebBeginn2 = FinanzUtils.NoTime(darlehen.LfdGebBeginn2);
                this.LfdGebIntervall2 = (int) darlehen.LfdGebIntervall2;
                this.LfdGebMitFinaz2 = darlehen.LfdGebMitFinaz2;
                this.EinGeb = (decimal) darlehen.EinGeb * (decimal) uFaktor;
                this.EinGebMitFinaz = darlehen.EinGebMitFinanz;
                this.EinGebZuschlag = darlehen.EinGebZuschlag;
                this.EinGeb2 = (decimal) darlehen.EinGeb2 * (decimal) uFaktor;
                this.EinGebMitFinaz2 = darlehen.EinGebMitFinanz2;
                this.EinGebZuschlag2 = darlehen.EinGebZuschlag2;
                this.BereitstellungsZinsen = (decimal) darlehen.BereitstellungsZinsen;
                this.BZinsfreieMonate = darlehen.BZinsfreieMonate;
                this.TeilZuschlag = (decimal) darlehen.TeilZuschlag;
                this.TeilZinsZuschlag = (decimal) darlehen.TeilZinsZuschlag;
                this.Abloesung = darlehen.Abloesung;
                this.AbloeseDBID = darlehen.AblDBIndex;
                this.AbloeseTyp = darlehen.AblTyp;
                // Unlike the getter, this writes the early repayment date and fee even when the
                // getter would have skipped them, so the entity always ends up with a date here.
                this.VorfaelligDate = FinanzUtils.NoTime(darlehen.VorfaelligDate);
                this.VorfaelligGeb = (decimal) darlehen.VorfaelligGeb * (decimal) uFaktor;
                // The entity never receives null here: Infos and Notizen are reset to an empty
                // string and replaced only when the object holds a value.
                this.Infos = "";
                if (darlehen.InFos != null)
                {
                    this.Infos = new string(darlehen.InFos);
                }
                this.Notizen = "";
                if (darlehen.Notizen != null)
                {
                    this.Notizen = darlehen.Notizen;
                }
                this.TilgSofort = darlehen.TilgSofort;
                this.TilgVerrechDate = FinanzUtils.NoTime(darlehen.TilgVerrechDate);
                this.TilgTermin = (int) darlehen.TilgTermin;
                this.TMNTermin = (int) darlehen.TMNTermin;
                this.RateRestschuld = darlehen.RateRestschuld;
                this.ZinsNachFest = (decimal) darlehen.ZinsNachFest;
                // Usance is written back directly from the byte the getter produced with
                // Convert.ToByte.
                this.Usance = darlehen.Usance;
                // Both calls run before the loops below, which create one new child row for each
                // entry in the object's lists.
                this.DeleteHypothSonder();
                this.DeleteHypothFoerder();
                foreach (TSonderZahlung sonderZahlung in (IEnumerable) darlehen.SonderTilgung)
                {
                    // Each special repayment becomes a new HypothSonder with its amount multiplied
                    // by the factor. A null comment leaves the new row's own default in place.
                    var sonder = CreateHypothSonder();
                    sonder.Anzahl = sonderZahlung.rTSonderBetraege.Anzahl;
                    sonder.Betrag = (decimal) sonderZahlung.rTSonderBetraege.Betrag * (decimal) uFaktor;
                    sonder.Periode = (int) sonderZahlung.rTSonderBetraege.Periode;
                    sonder.Datum = FinanzUtils.NoTime(sonderZahlung.rTSonderBetraege.Datum);
                    if (sonderZahlung.rTSonderBetraege.sComment != null)
                    {
                        sonder.sComment = sonderZahlung.rTSonderBetraege.sComment;
                    }
                    // This links the new row to this loan, the parent whose HypothSonders the
                    // getter reads.
                    sonder.Hypoth = this;
                }
                foreach (TFoerderZahlung foerderZahlung in (IEnumerable) darlehen.TeilZahlungListe)
                {
                    var foerder = CreateHypothFoerder();
                    // Posten 2 marks rows from TeilZahlungListe, so the getter's code check sends
                    // them back to the same list on the next build.
                    foerder.Posten = 2;
                    foerder.WohnPraem = (decimal) foerderZahlung.rTFoerderung.WohnPraem;
                    foerder.Jahr = FinanzUtils.NoTime(foerderZahlung.rTFoerderung.Jahr);
                    // Unlike the special repayment loop, the comment is copied even when it is
                    // null.
                    foerder.sComment = foerderZahlung.rTFoerderung.sComment;
                    foerder.Hypoth = this;
                }
                foreach (TFoerderZahlung foerderZahlung in (IEnumerable) darlehen.DatumTilgung)
                {
                    var foerder = CreateHypothFoerder();
                    // Posten 3 marks rows from DatumTilgung, the other code the getter accepts.
                    // WohnPraem is stored unscaled, as the getter reads it.
                    foerder.Posten = 3;
                    foerder.WohnPraem = (decimal) foerderZahlung.rTFoerderung.WohnPraem;
                    foerder.Jahr = FinanzUtils.NoTime(foerderZahlung.rTFoerderung.Jahr);
                    foerder.sComment = foerderZahlung.rTFoerderung.sComment;
                    foerder.Hypoth = this;
                }
            }
        }
    }
}
