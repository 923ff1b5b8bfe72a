using System;
using Microsoft.Data.Sqlite;

namespace DatabaseService
{
    /// <summary>
    /// Stores messages in the SQLite database that ConnectionString names, creating the Messages
    /// table when it is missing. Each value is stored as given: null stays NULL, "" stays "".
    /// </summary>
    public static class MessageExtension
    {
        public static string ConnectionString { get; set; } = "Data Source=messages.db";

        public static void CreateNew(MessageTypes messageType, string recipient, string subject, string body,
            string attachment, string sender)
        {
            using var connection = new SqliteConnection(ConnectionString);
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText =
                "CREATE TABLE IF NOT EXISTS Messages (Id INTEGER PRIMARY KEY, Type TEXT NOT NULL, Recipient TEXT, " +
                "Subject TEXT, Body TEXT, Attachment TEXT, Sender TEXT); " +
                "INSERT INTO Messages (Type, Recipient, Subject, Body, Attachment, Sender) VALUES ($0, $1, $2, $3, $4, $5);";
            object[] values = { messageType.ToString(), recipient, subject, body, attachment, sender };
            for (var i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("$" + i, values[i] ?? DBNull.Value);
            }
            command.ExecuteNonQuery();
        }
    }
}
