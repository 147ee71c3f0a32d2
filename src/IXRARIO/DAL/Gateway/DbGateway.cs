using System;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace IXRARIO.DAL.Gateway
{
    /// <summary>
    /// The one data-access helper of the repositories. Values always go in as parameters,
    /// given as name/value pairs: ("@Id", 5, "@Name", "x").
    /// </summary>
    public class DbGateway : IDisposable
    {
        private readonly MySqlConnection connection;
        private readonly MySqlTransaction transaction;

        private DbGateway(bool withTransaction)
        {
            connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["IXRARIO"].ConnectionString);
            connection.Open();
            if (withTransaction)
            {
                transaction = connection.BeginTransaction();
            }
        }

        public DataTable Query(string sql, params object[] args)
        {
            using (var adapter = new MySqlDataAdapter(Command(sql, args)))
            {
                var dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
        }

        public int Exec(string sql, params object[] args)
        {
            return Command(sql, args).ExecuteNonQuery();
        }

        public object Value(string sql, params object[] args)
        {
            var value = Command(sql, args).ExecuteScalar();
            return value == DBNull.Value ? null : value;
        }

        /// <summary>Runs an insert and returns the id it made.</summary>
        public long InsertId(string sql, params object[] args)
        {
            var cmd = Command(sql, args);
            cmd.ExecuteNonQuery();
            return cmd.LastInsertedId;
        }

        private MySqlCommand Command(string sql, object[] args)
        {
            var cmd = new MySqlCommand(sql, connection, transaction);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)args[i], args[i + 1] ?? DBNull.Value);
            }
            return cmd;
        }

        public void Dispose()
        {
            if (transaction != null) transaction.Dispose();
            connection.Dispose();
        }

        public static DataTable GetDataTable(string sql, params object[] args)
        {
            using (var db = new DbGateway(false))
            {
                return db.Query(sql, args);
            }
        }

        public static object GetValue(string sql, params object[] args)
        {
            using (var db = new DbGateway(false))
            {
                return db.Value(sql, args);
            }
        }

        /// <summary>One write statement; the Result tells how it went.</summary>
        public static Result Execute(string sql, params object[] args)
        {
            return Run(db => db.Exec(sql, args));
        }

        /// <summary>
        /// Runs the work in one transaction: all of it is committed, or nothing when it throws
        /// (a rule the work finds broken is thrown as an Exception with the message to show).
        /// </summary>
        public static Result Run(Action<DbGateway> work)
        {
            var oResult = new Result();
            try
            {
                using (var db = new DbGateway(true))
                {
                    work(db);
                    db.transaction.Commit();
                }
                oResult.ResultState = true;
            }
            catch (Exception ex)
            {
                oResult.ResultState = false;
                oResult.SqlError = ex.Message;
            }
            return oResult;
        }
    }
}
