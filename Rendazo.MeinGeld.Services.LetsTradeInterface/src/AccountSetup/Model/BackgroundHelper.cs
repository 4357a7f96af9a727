/*
 * Holds the working state for one account setup. The constructor takes the unit of work from the
 * given model and builds a TransactionServicesHelper on it. The other properties stay null until
 * callers assign them.
 */
using System.Collections.Generic;
using Rendazo.Banking.Adapter.Interfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model
{
    public class BackgroundHelper
    {
        public AccountSetupModel Model { get; set; }

        public Konto Konto { get; set; }

        public AccountViewModel AccountViewModel { get; set; }
        public IMovementResponse LtTransactions { get; set; }

        /// <summary>
        /// This property is read-only, so it stays the model's unit of work for the helper's whole
        /// lifetime.
        /// </summary>
        public IUnitOfWork UnitOfWork { get; }

        public TransactionServicesHelper TransactionServicesHelper { get; set; }

        public IPortfListResponse LtPortfolio { get; set; }

        public IEnumerable<Buchung> NeueBuchungen { get; set; }

        public BackgroundHelper(AccountSetupModel model)
        {
            Model = model;
            // This line must run before the next one, because that line passes UnitOfWork into the
            // helper; swapping them would hand the helper null.
            UnitOfWork = model.UnitOfWork;
            TransactionServicesHelper = new TransactionServicesHelper(UnitOfWork);
        }
    }
}
