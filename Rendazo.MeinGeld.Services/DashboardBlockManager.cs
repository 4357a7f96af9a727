using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Base.Helper;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.DashboardSettings;

namespace Rendazo.MeinGeld.Services
{
    /// <summary>
    /// Pflegt die Blöcke der Startseite.
    /// </summary>
    public class DashboardBlockManager : IDashboardBlockManager
    {
        /// <inheritdoc />
        /// <remarks>
        /// Das Konto kommt in den ersten sichtbaren Kontenblock der Startseite, ein Devisenkonto (Kontotyp 601) in den ersten Devisenblock;
        /// steht es dort schon, ändert sich nichts.
        /// </remarks>
        public void ModifyKontenblock(Konto konto)
        {
            var blockTyp = konto.KontotypID == 601 ? BlockType.ExchangesBlock : BlockType.AccountsBlock;
            var block = DataProviderContainer.DefaultUnitOfWork.GetRepository<StartseitenBlock>()
                .Where(b => b.BlockTyp == (int)blockTyp && b.Visible)
                .OrderBy(b => b.StartseiteID)
                .ThenBy(b => b.Spalte)
                .ThenBy(b => b.Position)
                .FirstOrDefault();
            if (block == null)
            {
                return;
            }

            var settings = new AccountBlockSettings();
            settings.DeserializeSettings(block.Einstellungen);
            var ids = IdHelper.GetIdsFromString(settings.KontoIds);
            if (ids.Contains(konto.KontoID))
            {
                return;
            }

            ids.Add(konto.KontoID);
            settings.KontoIds = IdHelper.GetIdString(ids);
            block.Einstellungen = settings.SerializeSettings();
        }
    }
}
