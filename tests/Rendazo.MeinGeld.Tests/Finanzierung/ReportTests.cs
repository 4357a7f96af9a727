/*
 * Fills a PrintHelper with a name, a type, an interest total, three column definitions and two
 * plan rows. It prints them through TilgungsplanReport and looks for the expected strings among
 * the printing system's texts. Each column's StringFormat decides how its cells are printed. The
 * expected numbers are built with the current culture so they match what the report prints.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Modules.Finanzierung.Reports;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.Interface;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Finanzierung
{
    /// <summary>
    /// Die Ausdrucke des Finanzierungsmoduls: Kopf mit den Summen, je Spalte des PrintHelpers eine Kopfzelle
    /// und je Zeile der Daten eine Detailzeile mit den formatierten Werten.
    /// </summary>
    public class ReportTests
    {
        [Fact]
        public void TilgungsplanReport_DrucktKopfSpaltenUndJedeZeile()
        {
            var zeilen = new List<TilgungsplanItem>
            {
                new TilgungsplanItem { Datum = new DateTime(2020, 2, 1), Text = "Rate", Zins = 416.67, Tilgung = 166.66 },
                new TilgungsplanItem { Datum = new DateTime(2020, 3, 1), Text = "Rate", Zins = 415.97, Tilgung = 167.36 }
            };
            var printHelper = new PrintHelper
            {
                Name = "Hypothek Sparkasse",
                Typ = "Annuitätendarlehen",
                Zinsen = 1234.5,
                ColumnCollection = new List<IPrintableGridItem>
                {
                    new GridSettingItem { Header = "Datum", PropertyName = "Datum", StringFormat = "{0:dd.MM.yyyy}" },
                    new GridSettingItem { Header = "Text", PropertyName = "Text" },
                    new GridSettingItem { Header = "Zins", PropertyName = "Zins", StringFormat = "{0:#,#0.00}" }
                },
                Data = zeilen
            };

            using (var report = new TilgungsplanReport(printHelper))
            {
                report.CreateDocument();
                var texte = report.PrintingSystem.Texts.ToList();

                Assert.Contains("Hypothek Sparkasse", texte);
                // The interest total 1234.5 must appear as a two-decimal number in the current
                // culture followed by " EUR", for example 1.234,50 EUR under German settings.
                Assert.Contains(1234.5.ToString("N2", CultureInfo.CurrentCulture) + " EUR", texte);
                Assert.Contains("Zins", texte);
                // The date column's format {0:dd.MM.yyyy} turns each row's Datum into text such as
                // 01.02.2020.
                Assert.Contains("01.02.2020", texte);
                Assert.Contains("01.03.2020", texte);
                Assert.Contains(416.67.ToString("#,#0.00", CultureInfo.CurrentCulture), texte);
                Assert.Contains(415.97.ToString("#,#0.00", CultureInfo.CurrentCulture), texte);
                // No cell may print its designer name in place of data.
                Assert.DoesNotContain("xrTableCell4", texte);

                // ein zweiter Druck baut die Spalten neu auf, statt sie zu verdoppeln: jede Zeile steht einmal im Dokument
                report.CreateDocument();
                // This counts occurrences instead of using Contains: after the second
                // CreateDocument, the first row's date must occur exactly once.
                Assert.Equal(1, report.PrintingSystem.Texts.Count(t => t == "01.02.2020"));
            }
        }
    }
}
