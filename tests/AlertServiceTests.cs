/*
 * Tests AlertService by driving NSubstitute fakes of its four services and reading the Messages
 * table back directly. Each test raises events or calls CreateNewAlert, then compares the stored
 * rows exactly, so both the values and the order of storing are checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CreditHandler;
using DatabaseService;
using DeviceService;
using Microsoft.Data.Sqlite;
using NSubstitute;
using SessionService;
using TemperatureMonitorService;
using Xunit;

namespace AlertService.Tests
{
    /// <summary>
    /// Runs the real AlertService and MessageExtension against a database file of each test's own.
    /// </summary>
    public class AlertServiceTests
    {
        private readonly iDeviceService device = Substitute.For<iDeviceService>();
        private readonly iTemperatureMonitorService temperature = Substitute.For<iTemperatureMonitorService>();
        private readonly iSessionService session = Substitute.For<iSessionService>();
        private readonly iCreditHandlerService credit = Substitute.For<iCreditHandlerService>();
        private readonly AlertService alerts;

        public AlertServiceTests()
        {
            // xUnit builds a new instance for each test, so each test gets a new database file.
            // The setting is static, so it must be set before AlertService stores anything.
            MessageExtension.ConnectionString = "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            alerts = new AlertService(device, temperature, session, credit);
        }

        /// <summary>
        /// Rows throws when nothing has been stored yet, because only MessageExtension.CreateNew
        /// creates the Messages table. Each test here stores at least one row before calling it.
        /// </summary>
        private static List<object[]> Rows()
        {
            var rows = new List<object[]>();
            using var connection = new SqliteConnection(MessageExtension.ConnectionString);
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = "SELECT Type, Recipient, Subject, Body FROM Messages ORDER BY Id";
            using var reader = command.ExecuteReader();
            while (reader.Read())
            {
                rows.Add(new[] { reader[0], reader[1], reader[2], reader[3] });
            }
            return rows;
        }

        private void RaiseAll()
        {
            // Raise.Event fires the substitute's event to whatever handlers are attached; with
            // none attached, as before Start or after Stop, nothing happens. The raise order here
            // fixes the row order the tests expect.
            session.SessionTimeout += Raise.Event();
            session.SessionActivityAlert += Raise.Event<EventHandler<ActivityAlert>>(this, new ActivityAlert { Subject = "Idle", Body = "No touch" });
            temperature.TemperatureLockoutTriggered += Raise.Event<EventHandler<string>>(this, "lockout");
            temperature.TemperatureThresholdExceeded += Raise.Event<EventHandler<string>>(this, "threshold");
            device.DeviceServiceAlert += Raise.Event<EventHandler<DeviceAlertArgs>>(this, new DeviceAlertArgs { Subject = "Printer", Body = "No paper" });
            credit.ClientFailure += Raise.Event<EventHandler<string>>(this, "client");
            credit.TransactionFailure += Raise.Event<EventHandler<string>>(this, "failed");
            credit.TransactionReversed += Raise.Event<EventHandler<string>>(this, "reversed");
            credit.PendingOfflineTransactions += Raise.Event<EventHandler<string>>(this, "pending");
            credit.AuthorizationFailure += Raise.Event<EventHandler<string>>(this, "declined");
        }

        [Fact]
        public void CreateNewAlertStoresOneEmail()
        {
            alerts.CreateNewAlert("Door open", "Front door");

            var row = Assert.Single(Rows());
            // The recipient is expected as an empty string here but as NULL for event alerts, and
            // MessageExtension keeps that difference when storing.
            Assert.Equal(new object[] { "Email", "", "Door open", "Front door" }, row);
        }

        [Fact]
        public void EachEventAfterStartStoresOneEmail()
        {
            alerts.Start();
            RaiseAll();

            var expected = new[]
            {
                "SessionTimeout", "", "Idle", "No touch", "TemperatureLockout", "lockout",
                "TemperatureThreshold", "threshold", "Printer", "No paper", "DeviceAlert", "client",
                "TransactionFailure", "failed", "TransactionReversed", "reversed",
                "PendingOfflineTransactions", "pending", "AuthorizationFailure", "declined",
            };
            var rows = Rows();
            // Twenty strings form ten subject and body pairs, one row per raised event.
            Assert.Equal(expected.Length / 2, rows.Count);
            for (var i = 0; i < rows.Count; i++)
            {
                // Row i pairs with expected[2i] and expected[2i+1]; for example, row 1, the
                // activity alert, must hold "Idle" and "No touch".
                Assert.Equal(new object[] { "Email", DBNull.Value, expected[2 * i], expected[2 * i + 1] }, rows[i]);
            }
        }

        [Fact]
        public void EventsAfterStopStoreNothing()
        {
            alerts.Start();
            alerts.Stop();
            RaiseAll();
            alerts.CreateNewAlert("Only");

            // Index 2 is the Subject column; the single row shows that no event raised after Stop
            // was stored.
            Assert.Equal("Only", Assert.Single(Rows())[2]);
        }
    }
}
