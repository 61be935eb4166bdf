// Stand-in for SQL Server (stubs/): no SQL Server runs here. This connection takes the T-SQL
// that LINQ to SQL sends and hands every statement on to SQLite through Mono.Data.Sqlite,
// rewriting only the T-SQL that SQLite does not take. Every result comes from SQLite.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public class SqlConnection : DbConnection
    {
        internal readonly SqliteConnection inner;

        public SqlConnection(string connectionString)
        {
            // The connection string goes to SQLite unchanged, so NetDiskConnectionString must name
            // a SQLite database, whereas the real SqlConnection takes SQL Server keywords and
            // connects to a server.
            inner = new SqliteConnection(connectionString);
        }

        public override string ConnectionString { get { return inner.ConnectionString; } set { inner.ConnectionString = value; } }
        public override string Database { get { return inner.Database; } }
        public override string DataSource { get { return inner.DataSource; } }
        // LINQ to SQL picks its SQL Server 2008 dialect from this version
        public override string ServerVersion { get { return "10.0"; } }
        public override ConnectionState State { get { return inner.State; } }
        public override void Open() { inner.Open(); }
        public override void Close() { inner.Close(); }
        public override void ChangeDatabase(string databaseName) { inner.ChangeDatabase(databaseName); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlTransaction(this, inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCommand { Connection = this };
        }
    }

    // LINQ to SQL refuses a transaction whose Connection is not the connection it was handed
    public class SqlTransaction : DbTransaction
    {
        private readonly SqlConnection connection;
        internal readonly SqliteTransaction inner;

        public SqlTransaction(SqlConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            this.inner = inner;
        }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return inner.IsolationLevel; } }
        public override void Commit() { inner.Commit(); }
        public override void Rollback() { inner.Rollback(); }
    }

    public class SqlCommand : DbCommand
    {
        private readonly SqliteCommand inner = new SqliteCommand();
        private SqlConnection connection;
        private SqlTransaction transaction;

        // T-SQL that SQLite does not take: TOP (n) becomes LIMIT n, SCOPE_IDENTITY() last_insert_rowid()
        public override string CommandText
        {
            // The getter returns the text after the rewrite below, whereas SqlClient's SqlCommand
            // returns exactly what was set.
            get { return inner.CommandText; }
            set
            {
                string sql = Regex.Replace(value, @"^SELECT TOP \((\d+)\) (.*)$", "SELECT $2 LIMIT $1", RegexOptions.Singleline);
                inner.CommandText = sql.Replace("SELECT CONVERT(Int,SCOPE_IDENTITY())", ";SELECT last_insert_rowid()");
            }
        }

        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            // Setting null throws here through connection.inner, while SqlClient's SqlCommand
            // accepts a null connection.
            set { connection = (SqlConnection)value; inner.Connection = connection.inner; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (SqlTransaction)value; inner.Transaction = transaction == null ? null : transaction.inner; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return inner.ExecuteReader(behavior); }
        public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return inner.ExecuteScalar(); }
        public override void Prepare() { inner.Prepare(); }
        public override void Cancel() { inner.Cancel(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
