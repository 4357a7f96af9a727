/*
 * Reads the date of a plan row and makes a copy of a credit. CopyKredit copies the header settings
 * and adds the two Hypo-only settings when the source is a Hypo. It then recreates each booking of
 * WorkLst as a new TZahlung with the same fields and finally calls BuildPlan, so PlanLst and
 * EffLst of the copy are built from the copied bookings.
 */
namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;

    /// <summary>
    /// Hilfen rund um Tilgungspläne.
    /// </summary>
    public static class HypoHelper
    {
        /// <summary>
        /// Das Datum der Zeile <paramref name="index"/> der Liste.
        /// </summary>
        public static DateTime ConvertDateInt(int index, TZahlungsList liste)
        {
            // The row keeps its start as the integer lStart360, and FinanzUtils.IntDateToDateTime
            // turns it back into a DateTime.
            return FinanzUtils.IntDateToDateTime(liste[index].rZahlung.lStart360);
        }

        /// <summary>
        /// Eine Kopie des Kredits mit eigenen Buchungen, die sich ohne Wirkung auf das Original ändern lässt.
        /// </summary>
        public static IHypo CopyKredit(IHypo kredit)
        {
            var kopie = new Hypo(kredit.KreditBez)
            {
                KreditType = kredit.KreditType,
                IsHypoVariabel = kredit.IsHypoVariabel,
                Abloesung = kredit.Abloesung,
                ZinsFestSchreibung = kredit.ZinsFestSchreibung,
                RateRestschuld = kredit.RateRestschuld,
                UseUsance = kredit.UseUsance,
            };
            // ZinsKumulieren and TilgVerrechnungMonate are not part of IHypo, so a copy made from
            // another implementation keeps its defaults for them.
            if (kredit is Hypo hypo)
            {
                kopie.ZinsKumulieren = hypo.ZinsKumulieren;
                kopie.TilgVerrechnungMonate = hypo.TilgVerrechnungMonate;
            }

            foreach (TZahlung buchung in kredit.WorkLst)
            {
                var b = new TZahlung
                {
                    Intervall = buchung.Intervall,
                    Art = buchung.Art,
                    Anzahl = buchung.Anzahl,
                    Gebuehr = buchung.Gebuehr,
                    IstVE = buchung.IstVE,
                    IstBereitstellung = buchung.IstBereitstellung,
                };
                // rZahlung is copied field by field, so a field added to it later must also be
                // added here or the copy will not have it.
                var q = buchung.rZahlung;
                var z = b.rZahlung;
                z.KreditName = q.KreditName;
                z.dStart = q.dStart;
                z.iTage = q.iTage;
                z.iTyp = q.iTyp;
                z.lStart360 = q.lStart360;
                z.rBewegung = q.rBewegung;
                z.rKapitalRest = q.rKapitalRest;
                z.rSaldo = q.rSaldo;
                z.rTilg = q.rTilg;
                z.rZins = q.rZins;
                z.rZinsNom = q.rZinsNom;
                z.rZinsVor = q.rZinsVor;
                z.sComment = q.sComment;
                kopie.WorkLst.Add(b);
            }

            // Rebuilds the copy's plan from the copied bookings, passing the same 600 that
            // KreditBauObject.BuildHypos passes.
            kopie.BuildPlan(600);
            return kopie;
        }
    }
}
