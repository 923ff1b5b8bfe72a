using System;

namespace CreditHandler
{
    /// <summary>
    /// Card payment service; each event carries a text describing the failure or transaction.
    /// </summary>
    public interface iCreditHandlerService
    {
        event EventHandler<string> ClientFailure;
        event EventHandler<string> TransactionFailure;
        event EventHandler<string> TransactionReversed;
        event EventHandler<string> PendingOfflineTransactions;
        event EventHandler<string> AuthorizationFailure;
    }
}
