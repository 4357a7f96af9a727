/*
 * Loads a variable-rate loan into this Hypoth from an incoming credit object. Both property
 * setters call SetVarHypo with a credit type and the new object. SetVarHypo stores the object in
 * _hypoKreditVar, sets the type flags, and copies every scalar of its HypoDarlehen, multiplying
 * money amounts by the global factor and passing dates through FinanzUtils.NoTime. It then deletes
 * and rebuilds the child special-repayment and Foerder rows. Both getters call GetVarHypo and cast
 * the result to their own interface.
 */
using System;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class Hypoth : HypothBase, IBaustein, IHypothPlain
    {
        #region HypoVar & HypoTilgFrei

        /// <summary>
        /// Fields are written to aHypoth, but child rows come from this.CreateHypothSonder and
        /// this.CreateHypothFoerder; both callers pass this, so they are the same object. The
        /// stored credit object goes into the shared _hypoKreditVar field, so each call replaces
        /// whatever the other property set.
        /// </summary>
        private void SetVarHypo(Hypoth aHypoth, TKreditType KreditTyp, Object NewKredit)
        {
            HypothSonder xHypothSonder;
            // The factor is read once, so every amount in one call is scaled alike; with a factor
            // of 2, a NominalBetrag of 1000 is stored as 2000.
            Double UFaktor = FinanzGlobals.GlobalUFaktor;

            // Only HypothekBauspar takes this branch; every other credit type, not just
            // KTILG_FREI, goes to the repayment-free branch.
            if (KreditTyp == TKreditType.HypothekBauspar)
            {
                // A NewKredit that does not implement the cast interface throws
                // InvalidCastException here, before any field of aHypoth has changed.
                _hypoKreditVar = (IKreditHypoObject)NewKredit;
                aHypoth.TilgungsFrei = false;
            }
            else
            {
                _hypoKreditVar = (IKreditTilgFreiObject)NewKredit;
                aHypoth.TilgungsFrei = true;
            }
            // Both branches mark the loan variable and not a Tilgungsdarlehen; only TilgungsFrei
            // depends on the credit type.
            aHypoth.Tilgungsdarlehen = false;
            aHypoth.Variabel = true;

            aHypoth.SetBezeichnungSafe(_hypoKreditVar.HypoDarlehen.Bezeichnung);
            aHypoth.Institut = _hypoKreditVar.HypoDarlehen.Insitut;
            aHypoth.Verwendungszweck = _hypoKreditVar.HypoDarlehen.Verwendungszweck;
            // Each double is converted to decimal before the multiply; NaN, infinity or a value
            // beyond decimal's range throws OverflowException, leaving aHypoth partly filled.
            aHypoth.NominalBetrag = (decimal)_hypoKreditVar.HypoDarlehen.NominalBetrag * (decimal)UFaktor;
            // Rates and percentages are copied unscaled; only currency amounts get the factor.
            aHypoth.NominalZins = (decimal)_hypoKreditVar.HypoDarlehen.NominalZins;
            aHypoth.AnfangstilgungProz = (decimal)_hypoKreditVar.HypoDarlehen.AnfangstilgungProz;
            aHypoth.AnfangsTilgungDEM = (decimal)_hypoKreditVar.HypoDarlehen.AnfangsTilgungDEM * (decimal)UFaktor;
            aHypoth.VertragAbDate = FinanzUtils.NoTime(_hypoKreditVar.HypoDarlehen.VertragAbDate);
            aHypoth.ErsteRateDate = FinanzUtils.NoTime(_hypoKreditVar.HypoDarlehen.ErsteRateDate);
            aHypoth.VMNRatenTermin = (int)_hypoKreditVar.HypoDarlehen.VMNRatenTermin;
            aHypoth.RatenTermin = (int)_hypoKreditVar.HypoDarlehen.RatenTermin;
            aHypoth.VerrechnungsDate = FinanzUtils.NoTime(_hypoKreditVar.HypoDarlehen.VerrechnungsDate);
            aHypoth.VMNTermin = (int)_hypoKreditVar.HypoDarlehen.VMNTermin;
            aHypoth.Termin = (int)_hypoKreditVar.HypoDarlehen.Termin;
            aHypoth.Zinsfestschriebung = _hypoKreditVar.HypoDarlehen.Zinsfestschreibung;
            aHypoth.TilgFreiMonate = _hypoKreditVar.HypoDarlehen.TilgFreiMonate;
            aHypoth.DisagioBetrag = (decimal)_hypoKreditVar.HypoDarlehen.DisagioBetrag * (decimal)UFaktor;
            aHypoth.DisagioProzent = (decimal)_hypoKreditVar.HypoDarlehen.DisagioProzent;
            aHypoth.MitFinanziert = _hypoKreditVar.HypoDarlehen.MitFinanziert;
            aHypoth.KontoFuehrungsgebuehr = (decimal)_hypoKreditVar.HypoDarlehen.KontoFuehrungsgebuehr * (decimal)UFaktor;
            aHypoth.KontenGebMitFinanz = _hypoKreditVar.HypoDarlehen.KontenGebMitFinanz;
            aHypoth.KtoGebIntervall = (int)_hypoKreditVar.HypoDarlehen.KontoGebIntervall;

            aHypoth.KreditGebuehrDEM = (decimal)_hypoKreditVar.HypoDarlehen.KreditGebuehrDEM * (decimal)UFaktor;
            aHypoth.KreditGebuehrProz = (decimal)_hypoKreditVar.HypoDarlehen.KreditGebuehrProz;
            aHypoth.KreditgebMitFinanz = _hypoKreditVar.HypoDarlehen.KreditGebMitFinanz;
            aHypoth.KreditGebAbschlag = _hypoKreditVar.HypoDarlehen.KreditGebAbschlag;

            aHypoth.CAPGebuehrDEM = (decimal)_hypoKreditVar.HypoDarlehen.CAPGebuehrDEM * (decimal)UFaktor;
            aHypoth.CAPGebuehrProz = (decimal)_hypoKreditVar.HypoDarlehen.CAPGebuehrProz;
            aHypoth.CAPgebMitFinanz = _hypoKreditVar.HypoDarlehen.CAPGebMitFinanz;
            aHypoth.CAPGebAbschlag = _hypoKreditVar.HypoDarlehen.CAPGebAbschlag;

            // For HypothekBauspar, ZinsEndfaellig is forced to false whatever the source holds;
            // the repayment-free type copies the source value.
            if (KreditTyp == TKreditType.HypothekBauspar)
            {
                aHypoth.ZinsEndfaellig = false;
            }
            else
            {
                aHypoth.ZinsEndfaellig = _hypoKreditVar.HypoDarlehen.ZinsEndfaellig;
            }

            aHypoth.HoeheErsteRate = _hypoKreditVar.HypoDarlehen.HoeheErsteRate;
            aHypoth.ZinsKumulu = _hypoKreditVar.HypoDarlehen.ZinsKumulu;
            aHypoth.BereitZinsAt = _hypoKreditVar.HypoDarlehen.BereitZinsAt;
            aHypoth.RateRestschuld = _hypoKreditVar.HypoDarlehen.RateRestschuld;
            aHypoth.Usance = _hypoKreditVar.HypoDarlehen.Usance;

            aHypoth.Wertermittlung = (decimal)_hypoKreditVar.HypoDarlehen.Wertermittlung * (decimal)UFaktor;
            aHypoth.Restschuldversicherung = (decimal)_hypoKreditVar.HypoDarlehen.Restschuldversicherung * (decimal)UFaktor;
            aHypoth.SonstigeGebuehren = (decimal)_hypoKreditVar.HypoDarlehen.SonstigeGebuehren * (decimal)UFaktor;

            aHypoth.LfdGeb = (decimal)_hypoKreditVar.HypoDarlehen.LfdGeb * (decimal)UFaktor;
            aHypoth.LfdGebBeginn = FinanzUtils.NoTime(_hypoKreditVar.HypoDarlehen.LfdGebBeginn);
            aHypoth.LfdGebIntervall = (int)_hypoKreditVar.HypoDarlehen.LfdGebIntervall;
            aHypoth.LfdGebMitFinaz = _hypoKreditVar.HypoDarlehen.LfdGebMitFinaz;

            aHypoth.LfdGeb2 = (decimal)_hypoKreditVar.HypoDarlehen.LfdGeb2 * (decimal)UFaktor;
            aHypoth.LfdGebBeginn2 = FinanzUtils.NoTime(_hypoKreditVar.HypoDarlehen.LfdGebBeginn2);
            aHypoth.LfdGebIntervall2 = (int)_hypoKreditVar.HypoDarlehen.LfdGebIntervall2;
            aHypoth.LfdGebMitFinaz2 = _hypoKreditVar.HypoDarlehen.LfdGebMitFinaz2;

            aHypoth.EinGeb = (decimal)_hypoKreditVar.HypoDarlehen.EinGeb * (decimal)UFaktor;
            aHypoth.EinGebMitFinaz = _hypoKreditVar.HypoDarlehen.EinGebMitFinanz;
            aHypoth.EinGebZuschlag = _hypoKreditVar.HypoDarlehen.EinGebZuschlag;

            aHypoth.EinGeb2 = (decimal)_hypoKreditVar.HypoDarlehen.EinGeb2 * (decimal)UFaktor;
            aHypoth.EinGebMitFinaz2 = _hypoKreditVar.HypoDarlehen.EinGebMitFinanz2;
            aHypoth.EinGebZuschlag2 = _hypoKreditVar.HypoDarlehen.EinGebZuschlag2;

            aHypoth.BereitstellungsZinsen = (decimal)_hypoKreditVar.HypoDarlehen.BereitstellungsZinsen;
            aHypoth.BZinsfreieMonate = _hypoKreditVar.HypoDarlehen.BZinsfreieMonate;
            aHypoth.TeilZuschlag = (decimal)_hypoKreditVar.HypoDarlehen.TeilZuschlag;
            aHypoth.TeilZinsZuschlag = (decimal)_hypoKreditVar.HypoDarlehen.TeilZinsZuschlag;

            aHypoth.Abloesung = _hypoKreditVar.HypoDarlehen.Abloesung;
            aHypoth.AbloeseDBID = _hypoKreditVar.HypoDarlehen.AblDBIndex;
            aHypoth.AbloeseTyp = _hypoKreditVar.HypoDarlehen.AblTyp;

            // Infos is reset first, so a null source leaves an empty string, never null or an
            // earlier value; InFos is built into a new string by the string constructor.
            aHypoth.Infos = "";
            if (_hypoKreditVar.HypoDarlehen.InFos != null)
            {
                aHypoth.Infos = new string(_hypoKreditVar.HypoDarlehen.InFos);
            }
            // The same reset applies to Notizen, which is assigned directly because the source is
            // already a string.
            aHypoth.Notizen = "";
            if (_hypoKreditVar.HypoDarlehen.Notizen != null)
            {
                aHypoth.Notizen = _hypoKreditVar.HypoDarlehen.Notizen;
            }

            aHypoth.TilgSofort = _hypoKreditVar.HypoDarlehen.TilgSofort;
            aHypoth.TilgVerrechDate = FinanzUtils.NoTime(_hypoKreditVar.HypoDarlehen.TilgVerrechDate);
            aHypoth.TilgTermin = (int)_hypoKreditVar.HypoDarlehen.TilgTermin;
            aHypoth.TMNTermin = (int)_hypoKreditVar.HypoDarlehen.TMNTermin;

            // Löschen der bestehenden HypothSonder
            aHypoth.DeleteHypothSonder();
            // Existing Sonder and Foerder children are removed before rebuilding, so setting the
            // property again replaces the rows instead of adding duplicates.
            aHypoth.DeleteHypothFoerder();

            // The list must be an ArrayList whose items are all TSonderZahlung; any other list
            // type or item throws during the loop. A null list throws NullReferenceException.
            foreach (TSonderZahlung xSZ in (System.Collections.ArrayList)_hypoKreditVar.HypoDarlehen.SonderTilgung)
            {
                // Each source entry yields exactly one new HypothSonder, so the child count equals
                // the source count.
                xHypothSonder = this.CreateHypothSonder();
                xHypothSonder.Anzahl = xSZ.rTSonderBetraege.Anzahl;
                // Like the parent amounts, each special-repayment Betrag is scaled by the factor.
                xHypothSonder.Betrag = (decimal)xSZ.rTSonderBetraege.Betrag * (decimal)UFaktor;
                xHypothSonder.Periode = (int)xSZ.rTSonderBetraege.Periode;
                xHypothSonder.Datum = FinanzUtils.NoTime(xSZ.rTSonderBetraege.Datum);
                // A null comment is skipped, so the new row keeps the default sComment it was
                // created with.
                if (xSZ.rTSonderBetraege.sComment != null)
                {
                    xHypothSonder.sComment = xSZ.rTSonderBetraege.sComment;
                }
                // Setting Hypoth links the child to the parent; the row is not tied to aHypoth
                // until this line runs.
                xHypothSonder.Hypoth = aHypoth;
            }

            // All three Foerder loops share one shape and differ only in the source list and the
            // Posten code, 1, 2 or 3. Posten is what later tells the rows apart.
            foreach (TFoerderZahlung xTFz in (System.Collections.ArrayList)_hypoKreditVar.HypoDarlehen.DatumZinsen)
            {
                HypothFoerder xHyFoe = this.CreateHypothFoerder();
                xHyFoe.Posten = 1;          // 1=Zins, 2=TilgFreieZeit, 3=Tilgung)
                // WohnPraem is copied without the factor, unlike the Sonder amounts.
                xHyFoe.WohnPraem = (decimal)xTFz.rTFoerderung.WohnPraem;
                xHyFoe.Jahr = FinanzUtils.NoTime(xTFz.rTFoerderung.Jahr);
                // Unlike the Sonder loop, the comment is copied even when it is null.
                xHyFoe.sComment = xTFz.rTFoerderung.sComment;
                xHyFoe.Hypoth = aHypoth;
            }

            // TeilZahlungListe entries are stored with Posten 2, the repayment-free period in the
            // code key.
            foreach (TFoerderZahlung xTFz in (System.Collections.ArrayList)_hypoKreditVar.HypoDarlehen.TeilZahlungListe)
            {
                HypothFoerder xHyFoe = this.CreateHypothFoerder();
                xHyFoe.Posten = 2;          // 1=Zins, 2=TilgFreieZeit, 3=Tilgung)
                xHyFoe.WohnPraem = (decimal)xTFz.rTFoerderung.WohnPraem;
                xHyFoe.Jahr = FinanzUtils.NoTime(xTFz.rTFoerderung.Jahr);
                xHyFoe.sComment = xTFz.rTFoerderung.sComment;
                xHyFoe.Hypoth = aHypoth;
            }

            // DatumTilgung entries become Posten 3; an empty list just adds no rows.
            foreach (TFoerderZahlung xTFz in (System.Collections.ArrayList)_hypoKreditVar.HypoDarlehen.DatumTilgung)
            {
                HypothFoerder xHyFoe = this.CreateHypothFoerder();
                xHyFoe.Posten = 3;          // 1=Zins, 2=TilgFreieZeit, 3=Tilgung)
                xHyFoe.WohnPraem = (decimal)xTFz.rTFoerderung.WohnPraem;
                xHyFoe.Jahr = FinanzUtils.NoTime(xTFz.rTFoerderung.Jahr);
                xHyFoe.sComment = xTFz.rTFoerderung.sComment;
                xHyFoe.Hypoth = aHypoth;
            }
        }

        /// <summary>
        /// Setting HypoVar always loads as HypothekBauspar, which clears TilgungsFrei and
        /// ZinsEndfaellig; the getter reads back through GetVarHypo.
        /// </summary>
        public IKreditHypoObject HypoVar
        {
            get { return ((IKreditHypoObject)GetVarHypo(this)); }
            set { SetVarHypo(this, TKreditType.HypothekBauspar, value); }
        }
        /// <summary>
        /// Setting HypoTilgFrei loads as KTILG_FREI, which sets TilgungsFrei and keeps the source
        /// ZinsEndfaellig; it shares _hypoKreditVar with HypoVar.
        /// </summary>
        public IKreditTilgFreiObject HypoTilgFrei
        {
            get { return ((IKreditTilgFreiObject)GetVarHypo(this)); }
            set { SetVarHypo(this, TKreditType.KTILG_FREI, value); }
        }
        #endregion
    }
}
