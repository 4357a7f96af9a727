/*
 * Declares operations on Termin objects. PruefeAusstehendeTermine works with an IUnitOfWork; the
 * other methods execute a single Termin, compute its next date, or produce IAuswertungBuchung
 * entries up to a given date.
 */
using System;
using System.Collections.Generic;

namespace Rendazo.MeinGeld.Services.PocoEntities.Interface
{
    public interface ICheckTermine
    {
        void PruefeAusstehendeTermine(bool bMitSicherung, Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork);
        void Execute(Termin termin);
        void ExecuteNow(Termin termin);
        bool OpenBuchungsverwaltung { get; set; }
        List<IAuswertungBuchung> DoAutomatischerKreditForPrognose(Termin termin, DateTime untilDate);
        DateTime CalcNextTermin(Termin termin);
    }
}
