/*
 * Builds a variable-rate loan calculation object from a stored Hypoth record and caches it in
 * _hypoKreditVar. GetVarHypo picks the object type from KreditType and copies the record's fields
 * into its HypoDarlehen. Money amounts are divided by the global factor, dates are cut to the day,
 * and stored codes are cast to enums. It then appends special repayments and subsidy entries and
 * calls BuildHypos. Later calls return the cached object, while a failure during the build
 * discards it and rethrows.
 */
using System.CodeDom;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class Hypoth : HypothBase, IBaustein, IHypothPlain
    {
        /// <summary>
        /// Returns the cached object whenever one exists, even if aHypoth is a different record
        /// than the one it was built from. So the first successful call fixes the result for this
        /// instance.
        /// </summary>
        private object GetVarHypo(Hypoth aHypoth)
        {

            if (_hypoKreditVar != null)
            {
                return _hypoKreditVar;
            }
            // Read once and applied to every money amount below. For example, a stored
            // NominalBetrag of 200000 with a factor of 2 becomes 100000. Rates, percentages and
            // counts are copied unscaled.
            double uFaktor = FinanzGlobals.GlobalUFaktor;

            BausteinType baustein = aHypoth.KreditType;
            // Only HypothekVariableDarlehen gets a KreditHypoObject. Every other KreditType gets a
            // KreditTilgFreiObject. The same test decides ZinsEndfaellig further down.
            if (baustein == BausteinType.HypothekVariableDarlehen)
            {
                // The name passed to the constructor is replaced by the record's Bezeichnung
                // inside the try block.
                _hypoKreditVar = new KreditHypoObject("Dummy", true);
            }
            else
            {
                _hypoKreditVar = new KreditTilgFreiObject("Dummy");
            }

            // The field is already set at this point, so the catch must clear it. Otherwise a
            // half-filled object would be returned as cached on the next call.
            try
            {
            _hypoKreditVar.Bezeichnung = aHypoth.Bezeichnung;
            _hypoKreditVar.DBIndex = aHypoth.HypothID;
            _hypoKreditVar.Variabel = true;
            _hypoKreditVar.HypoDarlehen.Bezeichnung = aHypoth.Bezeichnung;
            _hypoKreditVar.HypoDarlehen.Insitut = aHypoth.Institut;
            _hypoKreditVar.HypoDarlehen.Verwendungszweck = aHypoth.Verwendungszweck;
            _hypoKreditVar.HypoDarlehen.NominalBetrag = (double)aHypoth.NominalBetrag / uFaktor;
            _hypoKreditVar.HypoDarlehen.NominalZins = (double)aHypoth.NominalZins;
            _hypoKreditVar.HypoDarlehen.AnfangstilgungProz = (double)aHypoth.AnfangstilgungProz;
            _hypoKreditVar.HypoDarlehen.AnfangsTilgungDEM = (double)aHypoth.AnfangsTilgungDEM / uFaktor;
            // FinanzUtils.NoTime is applied to every date taken from the record, so calculations
            // compare whole days.
            _hypoKreditVar.HypoDarlehen.VertragAbDate = FinanzUtils.NoTime(aHypoth.VertragAbDate.Value);
            _hypoKreditVar.HypoDarlehen.ErsteRateDate = FinanzUtils.NoTime(aHypoth.ErsteRateDate.Value);
            // Stored integer codes are cast straight to TBuchungsArt or TBuchungsIntervall with no
            // range check. An unknown code becomes an unnamed enum value rather than an error.
            _hypoKreditVar.HypoDarlehen.VMNRatenTermin = (TBuchungsArt)aHypoth.VMNRatenTermin;
            _hypoKreditVar.HypoDarlehen.RatenTermin = (TBuchungsIntervall)aHypoth.RatenTermin;
            _hypoKreditVar.HypoDarlehen.VerrechnungsDate = FinanzUtils.NoTime(aHypoth.VerrechnungsDate.Value);
            _hypoKreditVar.HypoDarlehen.VMNTermin = (TBuchungsArt)aHypoth.VMNTermin;
            _hypoKreditVar.HypoDarlehen.Termin = (TBuchungsIntervall)aHypoth.Termin;
            _hypoKreditVar.HypoDarlehen.Zinsfestschreibung = (int)aHypoth.Zinsfestschriebung;
            _hypoKreditVar.HypoDarlehen.TilgFreiMonate = (int)aHypoth.TilgFreiMonate;
            _hypoKreditVar.HypoDarlehen.DisagioBetrag = (double)aHypoth.DisagioBetrag / uFaktor;
            _hypoKreditVar.HypoDarlehen.DisagioProzent = (double)aHypoth.DisagioProzent;
            // Like every other .Value here, this throws if the nullable column is empty; the catch
            // below then clears _hypoKreditVar, so a retry builds the object again.
            _hypoKreditVar.HypoDarlehen.MitFinanziert = aHypoth.MitFinanziert.Value;
            _hypoKreditVar.HypoDarlehen.KontoFuehrungsgebuehr = (double)aHypoth.KontoFuehrungsgebuehr / uFaktor;
            _hypoKreditVar.HypoDarlehen.KontenGebMitFinanz = aHypoth.KontenGebMitFinanz.Value;
            _hypoKreditVar.HypoDarlehen.KontoGebIntervall = (TBuchungsIntervall)aHypoth.KtoGebIntervall;
            _hypoKreditVar.HypoDarlehen.KreditGebuehrDEM = (double)aHypoth.KreditGebuehrDEM / uFaktor;
            _hypoKreditVar.HypoDarlehen.KreditGebuehrProz = (double)aHypoth.KreditGebuehrProz;
            _hypoKreditVar.HypoDarlehen.KreditGebMitFinanz = aHypoth.KreditgebMitFinanz.Value;
            _hypoKreditVar.HypoDarlehen.KreditGebAbschlag = aHypoth.KreditGebAbschlag.Value;
            _hypoKreditVar.HypoDarlehen.CAPGebuehrDEM = (double)aHypoth.CAPGebuehrDEM / uFaktor;
            _hypoKreditVar.HypoDarlehen.CAPGebuehrProz = (double)aHypoth.CAPGebuehrProz;
            _hypoKreditVar.HypoDarlehen.CAPGebMitFinanz = aHypoth.CAPgebMitFinanz.Value;
            _hypoKreditVar.HypoDarlehen.CAPGebAbschlag = aHypoth.CAPGebAbschlag.Value;

            // A variable loan always has ZinsEndfaellig false. Only the other loan type reads the
            // stored flag, so a null ZinsEndfaellig throws only for that type.
            if (baustein == BausteinType.HypothekVariableDarlehen)
            {
                _hypoKreditVar.HypoDarlehen.ZinsEndfaellig = false;
            }
            else
            {
                _hypoKreditVar.HypoDarlehen.ZinsEndfaellig = aHypoth.ZinsEndfaellig.Value;
            }

            _hypoKreditVar.HypoDarlehen.HoeheErsteRate = (int)aHypoth.HoeheErsteRate;
            _hypoKreditVar.HypoDarlehen.ZinsKumulu = aHypoth.ZinsKumulu.Value;
            _hypoKreditVar.HypoDarlehen.BereitZinsAt = aHypoth.BereitZinsAt.Value;
            _hypoKreditVar.HypoDarlehen.Wertermittlung = (double)aHypoth.Wertermittlung / uFaktor;
            _hypoKreditVar.HypoDarlehen.Restschuldversicherung = (double)aHypoth.Restschuldversicherung / uFaktor;
            _hypoKreditVar.HypoDarlehen.SonstigeGebuehren = (double)aHypoth.SonstigeGebuehren / uFaktor;
            _hypoKreditVar.HypoDarlehen.LfdGeb = (double)aHypoth.LfdGeb / uFaktor;
            _hypoKreditVar.HypoDarlehen.LfdGebBeginn = FinanzUtils.NoTime(aHypoth.LfdGebBeginn.Value);
            _hypoKreditVar.HypoDarlehen.LfdGebIntervall = (TBuchungsIntervall)aHypoth.LfdGebIntervall;
            _hypoKreditVar.HypoDarlehen.LfdGebMitFinaz = aHypoth.LfdGebMitFinaz.Value;
            _hypoKreditVar.HypoDarlehen.LfdGeb2 = (double)aHypoth.LfdGeb2 / uFaktor;
            _hypoKreditVar.HypoDarlehen.LfdGebBeginn2 = FinanzUtils.NoTime(aHypoth.LfdGebBeginn2.Value);
            _hypoKreditVar.HypoDarlehen.LfdGebIntervall2 = (TBuchungsIntervall)aHypoth.LfdGebIntervall2;
            _hypoKreditVar.HypoDarlehen.LfdGebMitFinaz2 = aHypoth.LfdGebMitFinaz2.Value;
            _hypoKreditVar.HypoDarlehen.EinGeb = (double)aHypoth.EinGeb / uFaktor;
            _hypoKreditVar.HypoDarlehen.EinGebMitFinanz = aHypoth.EinGebMitFinaz.Value;
            _hypoKreditVar.HypoDarlehen.EinGebZuschlag = aHypoth.EinGebZuschlag.Value;
            _hypoKreditVar.HypoDarlehen.EinGeb2 = (double)aHypoth.EinGeb2 / uFaktor;
            _hypoKreditVar.HypoDarlehen.EinGebMitFinanz2 = aHypoth.EinGebMitFinaz2.Value;
            _hypoKreditVar.HypoDarlehen.EinGebZuschlag2 = aHypoth.EinGebZuschlag2.Value;
            _hypoKreditVar.HypoDarlehen.BereitstellungsZinsen = (double)aHypoth.BereitstellungsZinsen;
            _hypoKreditVar.HypoDarlehen.BZinsfreieMonate = (int)aHypoth.BZinsfreieMonate;
            _hypoKreditVar.HypoDarlehen.TeilZuschlag = (double)aHypoth.TeilZuschlag;
            _hypoKreditVar.HypoDarlehen.TeilZinsZuschlag = (double)aHypoth.TeilZinsZuschlag;
            _hypoKreditVar.HypoDarlehen.Abloesung = aHypoth.Abloesung.Value;
            _hypoKreditVar.HypoDarlehen.AblDBIndex = aHypoth.AbloeseDBID.Value;
            _hypoKreditVar.HypoDarlehen.AblTyp = aHypoth.AbloeseTyp.Value;
            // Set to zero regardless of the record, since no stored value is read for it.
            _hypoKreditVar.HypoDarlehen.VorfaelligGeb = 0.0;

            // A null Infos or Notizen leaves the default of the newly built HypoDarlehen in place
            // rather than overwriting it.
            if (aHypoth.Infos != null)
            {
                _hypoKreditVar.HypoDarlehen.InFos = aHypoth.Infos.ToCharArray();
            }

            if (aHypoth.Notizen != null)
            {
                _hypoKreditVar.HypoDarlehen.Notizen = aHypoth.Notizen;
            }

            _hypoKreditVar.HypoDarlehen.TilgSofort = aHypoth.TilgSofort.Value;
            _hypoKreditVar.HypoDarlehen.TilgVerrechDate = FinanzUtils.NoTime(aHypoth.TilgVerrechDate.Value);
            _hypoKreditVar.HypoDarlehen.TilgTermin = (TBuchungsIntervall)aHypoth.TilgTermin;
            _hypoKreditVar.HypoDarlehen.TMNTermin = (TBuchungsArt)aHypoth.TMNTermin;
            _hypoKreditVar.HypoDarlehen.RateRestschuld = aHypoth.RateRestschuld.Value;
            _hypoKreditVar.HypoDarlehen.Usance = aHypoth.Usance.Value;
            // Sondertilgungen anfügen
            foreach (HypothSonder aSonder in aHypoth.HypothSonders)
            {
                // Each HypothSonder row becomes one TSonderZahlung, appended in the order the
                // collection enumerates. Betrag is scaled by the factor; Anzahl and Periode are
                // copied as they are.
                TSonderZahlung aSonderZ = new TSonderZahlung(null);
                aSonderZ.rTSonderBetraege.Anzahl = (int)aSonder.Anzahl;
                aSonderZ.rTSonderBetraege.Betrag = (double)aSonder.Betrag / uFaktor;
                aSonderZ.rTSonderBetraege.Periode = (TBuchungsIntervall)aSonder.Periode;
                aSonderZ.rTSonderBetraege.Datum = FinanzUtils.NoTime(aSonder.Datum.Value);
                aSonderZ.rTSonderBetraege.sComment = aSonder.sComment;
                _hypoKreditVar.HypoDarlehen.SonderTilgung.Add(aSonderZ);
            }
            // Förderungen gegebenfalls anfügen
            foreach (HypothFoerder aFoerder in aHypoth.HypothFoerders)
            {
                // WohnPraem is copied without dividing by uFaktor, unlike the other money amounts
                // in this method.
                TFoerderZahlung aFoerderZ = new TFoerderZahlung(null);
                aFoerderZ.rTFoerderung.WohnPraem = (double)aFoerder.WohnPraem;
                aFoerderZ.rTFoerderung.Jahr = FinanzUtils.NoTime(aFoerder.Jahr.Value);
                aFoerderZ.rTFoerderung.sComment = aFoerder.sComment;
                // Posten chooses the target list: 1 adds to DatumZinsen, 2 to TeilZahlungListe, 3
                // to DatumTilgung. Any other value builds the entry but adds it nowhere.
                switch (aFoerder.Posten)
                {
                    case 1:
                        _hypoKreditVar.HypoDarlehen.DatumZinsen.Add(aFoerderZ);
                        break;

                    case 2:
                        _hypoKreditVar.HypoDarlehen.TeilZahlungListe.Add(aFoerderZ);
                        break;
                    case 3:
                        _hypoKreditVar.HypoDarlehen.DatumTilgung.Add(aFoerderZ);
                        break;
                }
            }
            // Runs only after every field and list has been filled, so it sees the complete loan
            // data. An exception here also reaches the catch and clears the cache.
            _hypoKreditVar.BuildHypos();
            }
            catch
            {
                // Clearing the field means the next call starts from scratch instead of returning
                // this partly built object. The bare throw rethrows the original exception with
                // its stack trace intact.
                _hypoKreditVar = null;
                throw;
            }
            // Reached only when the build succeeded, so the value returned is the same object that
            // later calls will get from the cache.
            return _hypoKreditVar;
        }
    }
}
