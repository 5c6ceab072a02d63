// Stand-in for the maker's BLSoft library, which can't be had: reports a module's state to the database.
using System;
using MySql.Data.MySqlClient;

namespace BLSoft
{
    public class AgentStatus
    {
        public enum AgentCode { OK, Stopped }

        private readonly string m_connString;

        public string ModuleName { get; set; }

        /// <summary>
        /// This instance has no database, and its heartbeats do nothing.
        /// </summary>
        public AgentStatus()
        {
        }

        public AgentStatus(string server, int port, string database, string user, string password)
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = server;
            builder.Port = (uint)port;
            builder.Database = database;
            builder.UserID = user;
            builder.Password = password;
            m_connString = builder.ConnectionString;
        }

        /// <summary>
        /// Keeps one row per module in agent_status. A failure is swallowed, so that the
        /// heartbeat never stops the program.
        /// </summary>
        public void HeartBeat(bool running, string message, int code)
        {
            if (m_connString == null) { return; }
            try
            {
                using (MySqlConnection conn = new MySqlConnection(m_connString))
                {
                    conn.Open();
                    MySqlCommand command = new MySqlCommand("CREATE TABLE IF NOT EXISTS agent_status (module VARCHAR(64) NOT NULL PRIMARY KEY, running TINYINT(1) NOT NULL, message VARCHAR(255), code INT NOT NULL, time DATETIME NOT NULL)", conn);
                    command.ExecuteNonQuery();
                    command.CommandText = "REPLACE INTO agent_status (module, running, message, code, time) VALUES (@module, @running, @message, @code, NOW())";
                    command.Parameters.AddWithValue("@module", ModuleName);
                    command.Parameters.AddWithValue("@running", running);
                    command.Parameters.AddWithValue("@message", message);
                    command.Parameters.AddWithValue("@code", code);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
