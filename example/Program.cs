using System;
using System.IO;
using DatabaseService;
using Microsoft.Data.Sqlite;

namespace Example
{
    /// <summary>
    /// Does the using program's part: hands in the four services, starts the alert service, raises
    /// each event, stops it, then prints every stored message.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Deleting the file first means each run prints only its own rows, and File.Delete
            // does not throw when the file is absent.
            File.Delete("example.db");
            MessageExtension.ConnectionString = "Data Source=example.db";
            var session = new SessionStandIn();
            var temperature = new TemperatureStandIn();
            var device = new DeviceStandIn();
            var credit = new CreditHandlerStandIn();
            var alerts = new AlertService.AlertService(device, temperature, session, credit);

            alerts.Start();
            session.RaiseAll();
            temperature.RaiseAll();
            device.RaiseAll();
            credit.RaiseAll();
            alerts.CreateNewAlert("Door open", "Front door");
            alerts.Stop();
            // Raised after Stop; the tests expect events raised after Stop to store no row, so
            // this printer alert should not show up twice.
            device.RaiseAll();

            using var connection = new SqliteConnection(MessageExtension.ConnectionString);
            connection.Open();
            using var command = connection.CreateCommand();
            // Ordering by Id prints rows in the order they were inserted.
            command.CommandText = "SELECT Type, Subject, Body FROM Messages ORDER BY Id";
            using var reader = command.ExecuteReader();
            while (reader.Read())
            {
                Console.WriteLine($"{reader[0]} | {reader[1]} | {reader[2]}");
            }
        }
    }
}
