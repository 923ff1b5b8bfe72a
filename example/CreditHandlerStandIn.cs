/*
 * Implements the card payment interface with plain events so the example can fire every payment
 * event by hand. RaiseAll raises all five in a fixed order, each with a fixed text.
 */
using System;
using CreditHandler;

namespace Example
{
    /// <summary>
    /// Stands in for the using program's card payment service.
    /// </summary>
    public class CreditHandlerStandIn : iCreditHandlerService
    {
        public event EventHandler<string> ClientFailure;
        public event EventHandler<string> TransactionFailure;
        public event EventHandler<string> TransactionReversed;
        public event EventHandler<string> PendingOfflineTransactions;
        public event EventHandler<string> AuthorizationFailure;

        public void RaiseAll()
        {
            // The null-conditional Invoke makes each raise do nothing while no handler is
            // subscribed, so calling RaiseAll before anything subscribes has no effect.
            ClientFailure?.Invoke(this, "Card reader not answering");
            TransactionFailure?.Invoke(this, "Transaction 1001 failed");
            TransactionReversed?.Invoke(this, "Transaction 1002 reversed");
            PendingOfflineTransactions?.Invoke(this, "3 transactions waiting");
            AuthorizationFailure?.Invoke(this, "Card declined");
        }
    }
}
