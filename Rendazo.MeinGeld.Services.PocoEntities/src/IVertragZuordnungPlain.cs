/*
 * Declares the plain property contract for a VertragZuordnung entity. It has an int key and a
 * nullable VertragID, plus nullable ids of other records such as Adresse, Konto, Fahrzeug,
 * Wertpapier and Termin, a VertragFKID and a byte-array SSMA_TimeStamp.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Definition des Interfaces für die Klasse VertragZuordnung
    /// </summary>
    public interface IVertragZuordnungPlain
    {
        int VertragZuordnungID { get; set; }
        Int32? VertragID { get; set; }
        Int32? AdresseID { get; set; }
        Int32? KontoID { get; set; }
        Int32? VerbraucherID { get; set; }
        Int32? FahrzeugID { get; set; }
        Int32? WertpapierID { get; set; }
        Int32? WertpapierOrderID { get; set; }
        Int32? FinanzplanID { get; set; }
        Int32? TerminID { get; set; }
        Int32? VertragFKID { get; set; }
        Byte[] SSMA_TimeStamp { get; set; }
    }
}
