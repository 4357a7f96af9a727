/*
 * Hands PocoBase, once per type, the navigation property names for TerminBase: twelve single ones
 * through AddNavProp and six names ending in Set through AddSetNavProp.
 */
using System.Diagnostics.CodeAnalysis;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class TerminBase : DatabaseAccess.UnitOfWorkInterfaces.PocoBase
    {
        /// <summary>
        /// A static constructor runs once, before the first instance of TerminBase or a derived
        /// type is created, so these names are handed over before any such object exists.
        /// </summary>
        static TerminBase()
        {
            AddNavProp("Adresse"); 
            AddNavProp("Kategorie1"); 
            AddNavProp("Kategorie2"); 
            AddNavProp("Kategorie3"); 
            AddNavProp("Kategorie4"); 
            AddNavProp("Kategorie5"); 
            AddNavProp("GegenKonto");
            AddNavProp("Konto");
            AddNavProp("Vertrag");
            AddNavProp("HauptSplittTermin");
            AddNavProp("HauptSammler");
            AddNavProp("Kennzeichnung");
            AddSetNavProp("AusgangskorbSet");
            AddSetNavProp("BuchungSet");
            AddSetNavProp("DokumentZuordnungSet");
            AddSetNavProp("VertragZuordnungSet");
            AddSetNavProp("SplittTerminSet");
            AddSetNavProp("SammlerSet");
        }
    }
}
