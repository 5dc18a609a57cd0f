using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;

namespace DatabaseConfigurator
{
    /// <summary>
    /// Opens the connection on creation; ExecuteSQLScript runs a script batch by batch (split at GO lines)
    /// and collects each failing batch's message in ErrorList.
    /// </summary>
    public class SQLConnection
    {
        private readonly SqlConnection _connection;

        public List<string> ErrorList { get; } = new List<string>();

        public SQLConnection(string connectionString)
        {
            _connection = new SqlConnection(connectionString);
            _connection.Open();
        }

        public void ExecuteSQLScript(string fileName)
        {
            foreach (string batch in Regex.Split(File.ReadAllText(fileName), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (batch.Trim().Length == 0)
                    continue;

                try
                {
                    using (var command = new SqlCommand(batch, _connection))
                        command.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    ErrorList.Add(ex.Message);
                }
            }
        }

        public void CloseConnection()
        {
            _connection.Close();
        }
    }
}
