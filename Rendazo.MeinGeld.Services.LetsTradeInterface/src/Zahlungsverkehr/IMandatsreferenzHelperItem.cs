/*
 * Describes an item that pairs a read-only receiver with a settable mandate id and an optional
 * mandate date.
 */
using System;
using Rendazo.Banking.Adapter.Interfaces;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.SharedUI.ViewModelData;
using Rendazo.UI.Controls.GenericTreeView.ViewModel;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.Zahlungsverkehr {
    public interface IMandatsreferenzHelperItem {
        Empfaenger Receiver { get; }

        string MandateId { get; set; }

        /// <summary>
        /// Nullable, so an item may have no mandate date at all.
        /// </summary>
        DateTime? MandateDate { get; set; }
    }
}
