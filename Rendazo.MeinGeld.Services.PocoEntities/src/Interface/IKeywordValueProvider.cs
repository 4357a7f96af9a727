/*
 * Declares one keyword value for an IKeywordTarget, with text, date, amount, currency and Adresse
 * fields that are all nullable or references.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities.Interface
{
    public interface IKeywordValueProvider
    {
        Keyword Keyword { get; set; }
        string Wert { get; set; }
        DateTime? Datum { get; set; }
        decimal? Betrag { get; set; }
        string Waehrung { get; set; }
        Adresse Adresse { get; set; }
        IKeywordTarget Target { get; set; }
    }
}
