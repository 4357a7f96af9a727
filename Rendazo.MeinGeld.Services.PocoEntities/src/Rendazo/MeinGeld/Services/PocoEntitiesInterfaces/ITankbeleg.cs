/*
 * Declares the properties of a Tankbeleg record. Every value type is nullable, so any field,
 * including FahrzeugID and Tankdatum, can be unset, and no relation between Liter, LiterPreis and
 * GesamtPreis is enforced.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces
{
    public interface ITankbeleg
    {
        int? FahrzeugID { get; set; }

        DateTime? Tankdatum { get; set; }

        decimal? KilometerGesamt { get; set; }

        decimal? Trip { get; set; }

        decimal? Liter { get; set; }

        decimal? GesamtPreis { get; set; }

        decimal? LiterPreis { get; set; }

        bool? Vollgetankt { get; set; }

        string Notiz { get; set; }

        int? KraftstoffArt { get; set; }

        string Tankstelle { get; set; }
    }
}
