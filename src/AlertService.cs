/*
 * Turns events raised by the session, temperature monitor, device and credit handler services into
 * email-type messages built through MessageExtension.CreateNew. The four services come in through
 * the constructor. Start attaches one handler per event and Stop detaches the same handlers, so
 * events produce no messages before Start or after Stop. Each handler either forwards the subject
 * and body carried by its event arguments or uses a fixed subject naming the event, with the
 * event's string as the body. CreateNewAlert lets callers raise a message directly, apart from the
 * subscriptions.
 */
using System;
using System.Threading;
using CreditHandler;
using DatabaseService;
using DeviceService;
using NLog;
using SessionService;
using TemperatureMonitorService;

namespace AlertService
{
    public class AlertService : iAlertService
    {
        private const string SERVICE_NAME = "Alert Service";
        private iDeviceService deviceService;
        private iTemperatureMonitorService tempMonService;
        private iSessionService sessionService;
        private iCreditHandlerService creditHandlerService;
        private CancellationTokenSource cts = new CancellationTokenSource();
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #region Constructor
        /// <summary>
        /// The services are stored without null checks, so a null one only fails later, when Start
        /// or Stop dereferences it to attach or detach handlers.
        /// </summary>
        public AlertService(iDeviceService deviceService, 
            iTemperatureMonitorService tempMonService,
            iSessionService sessionService,
            iCreditHandlerService creditHandlerService
           )
        {
            this.deviceService = deviceService;
            this.tempMonService = tempMonService;
            this.sessionService = sessionService;
            this.creditHandlerService = creditHandlerService;
        }
        #endregion Constructor

        #region CreateNewAlert
        /// <summary>
        /// Does not depend on Start, so it works whether or not the event subscriptions are active.
        /// A null body is passed on unchanged.
        /// </summary>
        public void CreateNewAlert(string subject, string body = null)
        {
            MessageExtension.CreateNew(MessageTypes.Email, String.Empty, subject, body, null, "");
        }
        #endregion CreateNewAlert

        #region Start

        /// <summary>
        /// Each call adds another copy of every handler, so calling Start twice without Stop in
        /// between makes every event produce two messages. Call it once per Stop.
        /// </summary>
        public void Start()
        {
            sessionService.SessionTimeout += SessionService_SessionTimeout;
            sessionService.SessionActivityAlert += SessionService_SessionActivityAlert;
            tempMonService.TemperatureLockoutTriggered += TempMonService_TemperatureLockoutTriggered;
            tempMonService.TemperatureThresholdExceeded += TempMonService_TemperatureThresholdExceeded;
            deviceService.DeviceServiceAlert += DeviceService_DeviceAlert;
            creditHandlerService.ClientFailure += CreditHandlerService_ClientFailure;
            creditHandlerService.TransactionFailure += CreditHandlerService_TransactionFailure;
            creditHandlerService.TransactionReversed += CreditHandlerService_TransactionReversed;
            creditHandlerService.PendingOfflineTransactions += CreditHandlerService_PendingOfflineTransactions;
            creditHandlerService.AuthorizationFailure += CreditHandlerService_AuthorizationFailure;
        }

        /// <summary>
        /// Removes one copy of each handler added by Start. Removing a handler that was never added
        /// has no effect, so calling Stop before Start changes nothing.
        /// </summary>
        public void Stop()
        {
            sessionService.SessionTimeout -= SessionService_SessionTimeout;
            sessionService.SessionActivityAlert -= SessionService_SessionActivityAlert;
            tempMonService.TemperatureLockoutTriggered -= TempMonService_TemperatureLockoutTriggered;
            tempMonService.TemperatureThresholdExceeded -= TempMonService_TemperatureThresholdExceeded;
            deviceService.DeviceServiceAlert -= DeviceService_DeviceAlert;
            creditHandlerService.ClientFailure -= CreditHandlerService_ClientFailure;
            creditHandlerService.TransactionFailure -= CreditHandlerService_TransactionFailure;
            creditHandlerService.TransactionReversed -= CreditHandlerService_TransactionReversed;
            creditHandlerService.PendingOfflineTransactions -= CreditHandlerService_PendingOfflineTransactions;
            creditHandlerService.AuthorizationFailure -= CreditHandlerService_AuthorizationFailure;
        }

        #endregion Start

        /// <summary>
        /// Subject and body come straight from the device's event arguments, so the device service
        /// decides the message text.
        /// </summary>
        private void DeviceService_DeviceAlert(object sender, DeviceAlertArgs e)
        {
            MessageExtension.CreateNew(MessageTypes.Email, null, e.Subject, e.Body, null, "");
        }

        /// <summary>
        /// The subject is fixed and the string carried by the event is passed on as the body, as in
        /// the credit and temperature handlers below.
        /// </summary>
        private void CreditHandlerService_PendingOfflineTransactions(object sender, string e)
        {
            MessageExtension.CreateNew(MessageTypes.Email, null, "PendingOfflineTransactions", e, null, "");
        }

        private void CreditHandlerService_ClientFailure(object sender, string e)
        {
            MessageExtension.CreateNew(MessageTypes.Email, null, "DeviceAlert", e, null, "");
        }
        
        private void CreditHandlerService_TransactionFailure(object sender, string e)
        {
            MessageExtension.CreateNew(MessageTypes.Email, null, "TransactionFailure", e, null, "");
        }
        private void CreditHandlerService_TransactionReversed(object sender, string e)
        {
            MessageExtension.CreateNew(MessageTypes.Email, null, "TransactionReversed", e, null, "");
        }
        private void CreditHandlerService_AuthorizationFailure(object sender, string e)
        {
            MessageExtension.CreateNew(MessageTypes.Email, null, "AuthorizationFailure", e, null, "");
        }

        private void TempMonService_TemperatureThresholdExceeded(object sender, string e)
        {
            MessageExtension.CreateNew(MessageTypes.Email, null, "TemperatureThreshold", e, null, "");
        }

        private void TempMonService_TemperatureLockoutTriggered(object sender, string e)
        {
            MessageExtension.CreateNew(MessageTypes.Email, null, "TemperatureLockout", e, null, "");
        }

        /// <summary>
        /// Like the device handler, this takes both subject and body from the event arguments.
        /// </summary>
        private void SessionService_SessionActivityAlert(object sender, ActivityAlert e)
        {
            MessageExtension.CreateNew(MessageTypes.Email, null, e.Subject, e.Body, null, "");
        }

        /// <summary>
        /// The timeout event carries no text, so the body is an empty string and only the subject
        /// identifies the event.
        /// </summary>
        private void SessionService_SessionTimeout(object sender, EventArgs e)
        {
            MessageExtension.CreateNew(MessageTypes.Email, null, "SessionTimeout", string.Empty, null, "");
        }
    }
}
