/*
 * Three ADO.NET providers, for SQL Server, MySQL and SQLite, give the same IProvider surface over
 * one reused command, one lazily opened connection and at most one transaction per instance. Each
 * Exec method follows the same order: base PrepareCommand, attach the opened connection, set
 * timeout and command type, set text through ToCommandText, execute, then ReleaseCommand in a
 * finally block. ExecDataReader is the exception and leaves cleanup to the returned reader.
 * BeginTransaction binds a transaction to the shared command, so later Exec calls run inside it.
 * CommandBuilderUpdate works apart from this state on its own short-lived connection, and only the
 * SQL Server provider checks text with IsInvalidCommand before running it.
 */
namespace ActionRoutes;

using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using QuanoTec.Framework.ADO;
using System.Transactions;
using Microsoft.Data.Sqlite;
using Storage;
using ResourceKeys = Core2.ResourceKeys;

/// <summary>
/// SQL Server provider. Every Exec call overwrites the shared command's connection, type and text,
/// so one instance runs one command at a time.
/// </summary>
internal class SqlServerProvider : ProviderBase<SqlParameter>, QuanoTec.Framework.ADO.IProvider {
    /// <summary>
    /// Created once in the constructor and reused by every call, and handed to the base through
    /// GetCommand.
    /// </summary>
    SqlCommand command;
    /// <summary>
    /// Stays null until the first Open creates it, and is then reused for the life of the instance.
    /// </summary>
    SqlConnection dbConnection;
    /// <summary>
    /// Stays null until BeginTransaction sets it. While it is set, DisposeResources leaves the
    /// connection open.
    /// </summary>
    SqlTransaction transaction;

    /// <summary>
    /// Starts with an empty connection string and the default timeout. Open uses whatever
    /// ConnectionString holds when it first runs.
    /// </summary>
    public SqlServerProvider() : this(string.Empty) {
    }

    /// <summary>
    /// The default timeout is 3600 seconds, which is one hour.
    /// </summary>
    public SqlServerProvider(String connString) : this(connString, 3600) {
    }

    /// <summary>
    /// The timeout goes on both the property and the command. Each Exec call copies CommandTimeout
    /// onto the command again, so a later change to the property takes effect on the next call.
    /// </summary>
    public SqlServerProvider(String connString, int commandTimeout) {
        ConnectionString = connString;
        CommandTimeout = commandTimeout;
        command = new SqlCommand();
        command.CommandTimeout = commandTimeout;
    }

    /// <summary>
    /// Passes a size of 0 to the base four-argument overload.
    /// </summary>
    public void AddParameter(string paramName, object obj, ParameterDirection paramDirc) {
        AddParameter(paramName, obj, paramDirc, 0);
    }

    /// <summary>
    /// Adds an output parameter with a null value. After execution its value can be read back with
    /// GetParameterValue.
    /// </summary>
    public void AddParameterOut(string paramName) {
        AddParameter(paramName, null, ParameterDirection.Output);
    }

    public void AddParameterOut(string paramName, Object obj) {
        AddParameter(paramName, obj, ParameterDirection.Output);
    }

    /// <summary>
    /// Only one transaction is started per instance: later calls return the existing object. The
    /// transaction is assigned to the shared command because SqlCommand refuses to execute on a
    /// connection with a pending transaction unless its Transaction matches.
    /// </summary>
    public DbTransaction BeginTransaction() {
        if (null == transaction) {
            transaction = OpenConnection().BeginTransaction();
            command.Transaction = transaction;
        }
        return transaction;
    }

    /// <summary>
    /// Does nothing if Open never ran. Otherwise it closes the connection, disposes any transaction
    /// and then disposes the connection.
    /// </summary>
    public void Close() {
        if (null != dbConnection) {
            if (dbConnection.State != System.Data.ConnectionState.Closed) 
            {
                dbConnection.Close();
            }
            if (null != transaction) {
                transaction.Dispose();
            }
            dbConnection.Dispose();
        }
    }

    /// <summary>
    /// With no transaction, both the connection and the command are torn down. With a transaction,
    /// only the command is disposed, so the connection the transaction depends on stays open.
    /// </summary>
    protected override void DisposeResources() {
        if (null == transaction) {
            if (dbConnection.State != System.Data.ConnectionState.Closed)
            {
                dbConnection.Close();
            }
            command.Dispose();
            dbConnection.Dispose();
        } else {
            command.Dispose();
        }
    }

    /// <summary>
    /// This method has no ReleaseCommand. CommandBehavior.CloseConnection makes closing the
    /// returned reader close dbConnection, and the next Open reopens it because its state is no
    /// longer Open. The caller must dispose the reader.
    /// </summary>
    public override System.Data.IDataReader ExecDataReader(string commandText) {
        // A rejected text throws a plain Exception with the resource message before the connection
        // is touched.
        if (IsInvalidCommand(commandText)) {
            throw new Exception(ResourceKeys.Error_ModelError_DBProvider_79);
        } 
        // PrepareCommand runs before the connection and text are assigned, in the same order in
        // every Exec method.
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.Text;
        command.CommandText = ToCommandText(commandText);
        try {
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        } catch (Exception ex) {
            throw ex;
        }
    }

    /// <summary>
    /// Fill runs on a connection that is already open, so the adapter leaves it open. Each result
    /// set of the batch becomes one DataTable in the returned DataSet.
    /// </summary>
    public DataSet ExecDataSet(string commandText) {
        if (IsInvalidCommand(commandText)) {
            throw new Exception(ResourceKeys.Error_ModelError_DBProvider_79);
        } 
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.Text;
        command.CommandText = ToCommandText(commandText);
        // The adapter wraps the shared command, so its parameters and any transaction carry into
        // the fill.
        SqlDataAdapter sda = new SqlDataAdapter(command);
        DataSet result = new DataSet();
        try {
            sda.Fill(result);
            return result;
        } catch (Exception ex) {
            throw ex;
        } finally {
            ReleaseCommand();
        }
    }

    /// <summary>
    /// Every entry is validated before any runs, so an invalid text at any index aborts the whole
    /// batch with nothing executed.
    /// </summary>
    public int[] ExecNonQuery(string[] commandText) {
        for (int i = 0; i < commandText.Length; i++) {
            if (IsInvalidCommand(commandText[i])) {
                throw new Exception(ResourceKeys.Error_ModelError_DBProvider_79);
            }
        }
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.Text;
        // result[i] holds the rows affected by commandText[i]. For example, two UPDATEs touching 3
        // and 0 rows give [3, 0]. An empty array executes nothing and returns an empty array.
        int[] result = new int[commandText.Length];
        try {
            // All statements share the command's parameters. If the statement at index i fails,
            // indexes 0 to i-1 have already run and are undone only if a transaction from
            // BeginTransaction is rolled back.
            for (int i = 0; i < commandText.Length; i++) {
                command.CommandText = ToCommandText(commandText[i]);
                result[i] = command.ExecuteNonQuery();
            }
            return result;
        } catch(Exception ex) {
            throw ex;
        } finally {
            ReleaseCommand();
        }
    }

    public int ExecNonQuery(string commandText) {
        if (IsInvalidCommand(commandText)) {
            throw new Exception(ResourceKeys.Error_ModelError_DBProvider_79);
        }
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.Text;
        command.CommandText = ToCommandText(commandText);
        try {
            return command.ExecuteNonQuery();
        } catch (Exception ex) {
            throw ex;
        } finally {
            ReleaseCommand();
        }
    }

    /// <summary>
    /// With CommandType.StoredProcedure, the converted text is taken as a procedure name.
    /// ExecuteScalar returns the first column of the first row, or null when the procedure yields
    /// no rows.
    /// </summary>
    public object ExecProcedure(string commandText) {
        if (IsInvalidCommand(commandText)) {
            throw new Exception(ResourceKeys.Error_ModelError_DBProvider_79);
        }
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.StoredProcedure;
        command.CommandText = ToCommandText(commandText);
        try {
            return command.ExecuteScalar();
        } catch(Exception ex) {
            throw ex;
        } finally {
            ReleaseCommand();
        }
    }

    /// <summary>
    /// Returns the first column of the first row. The result is null when there are no rows, and
    /// DBNull.Value when that cell is SQL NULL.
    /// </summary>
    public object ExecScalar(string commandText) {
        if (IsInvalidCommand(commandText)) {
            throw new Exception(ResourceKeys.Error_ModelError_DBProvider_79);
        }
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.Text;
        command.CommandText = ToCommandText(commandText);
        try {
            return command.ExecuteScalar();
        } catch (Exception ex) {
            throw ex;
        } finally {
            ReleaseCommand();
        }
    }

    /// <summary>
    /// Every Exec method and BeginTransaction come through here, so the connection exists and is
    /// open before the command uses it.
    /// </summary>
    SqlConnection OpenConnection() {
        Open();
        return dbConnection;
    }

    /// <summary>
    /// Gives the base class the shared connection, opened first.
    /// </summary>
    protected override DbConnection GetConnection() {
        return OpenConnection();
    }

    protected override DbCommand GetCommand() => command;


    /// <summary>
    /// Looks the parameter up by name and returns its Value, typically used to read output
    /// parameters after an Exec call.
    /// </summary>
    public object GetParameterValue(string paramName) {
        return command.Parameters[paramName] switch {
            not null => command.Parameters[paramName].Value,
             _ => null
        };
    }

    /// <summary>
    /// Creates the connection only once. It is reopened whenever its state is not Open, for example
    /// after a data reader closed it.
    /// </summary>
    public void Open() {
        if (null == dbConnection) {
            // 构造 数据库连接对象
            dbConnection = new SqlConnection();
            dbConnection.ConnectionString = ConnectionString;
        }
        if (dbConnection.State != System.Data.ConnectionState.Open) 
        {
            dbConnection.Open();
        }
    }

    /// <summary>
    /// Does nothing when no transaction was started.
    /// </summary>
    public void RollBack() {
        if (null != transaction) {
            try
            {
                transaction.Rollback();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    /// <summary>
    /// Uses its own connection, disposed at the end, so it is independent of dbConnection and of
    /// any transaction begun here. Fill loads the select into a table named tableName. The callback
    /// may edit that table and returns true to have the changes written back.
    /// </summary>
    public void CommandBuilderUpdate(string sqlSelect, string tableName, Func<DataTable, bool> callback) {
        using (SqlConnection connection = new SqlConnection(ConnectionString)) {
            connection.Open();
            SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlSelect, connection);
            DataSet ds = new DataSet();
            dataAdapter.Fill(ds, tableName);
            // cb is not read again, but constructing it attaches it to the adapter so Update gets
            // generated INSERT, UPDATE and DELETE commands. SqlCommandBuilder needs the select to
            // return a primary key or unique column.
            SqlCommandBuilder cb = new SqlCommandBuilder(dataAdapter);
            // When the callback is null or returns false, nothing is written.
            if (null != callback && callback(ds.Tables[tableName])) {
                dataAdapter.Update(ds,tableName);
            }
        }
    }
}

/// <summary>
/// MySQL provider with the same fields, lifecycle and call order as the SQL Server one. It differs
/// only in having no IsInvalidCommand check and in overriding ParameterTag.
/// </summary>
internal class MySqlProvider2 : ProviderBase<MySql.Data.MySqlClient.MySqlParameter>, QuanoTec.Framework.ADO.IProvider {
    MySql.Data.MySqlClient.MySqlCommand command;
    MySql.Data.MySqlClient.MySqlConnection dbConnection;
    MySql.Data.MySqlClient.MySqlTransaction transaction;

    public MySqlProvider2() : this(string.Empty) {
    }

    public MySqlProvider2(String connString) : this(connString, 3600) {
    }

    /// <summary>
    /// The default constructors chain here with an empty string and a 3600-second timeout. Each
    /// Exec call copies CommandTimeout onto the command again.
    /// </summary>
    public MySqlProvider2(String connString, int commandTimeout) {
        ConnectionString = connString;
        CommandTimeout = commandTimeout;
        command = new MySql.Data.MySqlClient.MySqlCommand();
        command.CommandTimeout = commandTimeout;
    }

    public void AddParameter(string paramName, object obj, ParameterDirection paramDirc) {
        AddParameter(paramName, obj, paramDirc, 0);
    }

    public void AddParameterOut(string paramName) {
        AddParameter(paramName, null, ParameterDirection.Output);
    }

    public void AddParameterOut(string paramName, Object obj) {
        AddParameter(paramName, obj, ParameterDirection.Output);
    }

    /// <summary>
    /// Starts at most one transaction and attaches it to the shared command, so the following Exec
    /// calls run inside it.
    /// </summary>
    public DbTransaction BeginTransaction() {
        if (null == transaction) {
            transaction = OpenConnection().BeginTransaction();
            command.Transaction = transaction;
        }
        return transaction;
    }

    public void Close() {
        if (null != dbConnection) {
            if (dbConnection.State != System.Data.ConnectionState.Closed) 
            {
                dbConnection.Close();
            }

            if (null != transaction) {
                transaction.Dispose();
            }

            dbConnection.Dispose();
        }
    }

    /// <summary>
    /// With an open transaction, only the command is disposed, so the connection stays open for
    /// that transaction.
    /// </summary>
    protected override void DisposeResources() {
        if (null == transaction) {
            if (dbConnection.State != System.Data.ConnectionState.Closed)
            {
                dbConnection.Close();
            }
            command.Dispose();
            dbConnection.Dispose();
        } else {
            command.Dispose();
        }
    }

    /// <summary>
    /// Text goes to the server without an IsInvalidCommand check. Closing the returned reader
    /// closes dbConnection through CommandBehavior.CloseConnection.
    /// </summary>
    public override System.Data.IDataReader ExecDataReader(string commandText) {
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.Text;
        command.CommandText = ToCommandText(commandText);
        try {
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        } catch (Exception ex) {
            throw ex;
        }
    }

    public DataSet ExecDataSet(string commandText) {
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.Text;
        command.CommandText = ToCommandText(commandText);
        MySql.Data.MySqlClient.MySqlDataAdapter sda = new MySql.Data.MySqlClient.MySqlDataAdapter(command);
        DataSet result = new DataSet();
        try {
            sda.Fill(result);
            return result;
        } catch (Exception ex) {
            throw ex;
        } finally {
            ReleaseCommand();
        }
    }

    /// <summary>
    /// Runs the entries in order on one command. A failure at index i leaves the earlier statements
    /// applied unless they are inside a rolled-back transaction.
    /// </summary>
    public int[] ExecNonQuery(string[] commandText) {
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.Text;          
        int[] result = new int[commandText.Length];
        try {
            for (int i = 0; i < commandText.Length; i++) {
                command.CommandText = ToCommandText(commandText[i]);
                result[i] = command.ExecuteNonQuery();
            }
            return result;
        } catch (Exception ex) {
            throw ex;
        } finally {
            ReleaseCommand();
        }
    }

    public int ExecNonQuery(string commandText) {
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.Text;
        command.CommandText = ToCommandText(commandText);
        try {
            return command.ExecuteNonQuery();
        } catch (Exception ex) {
            throw ex;
        } finally {
            ReleaseCommand();
        }
    }

    public object ExecProcedure(string commandText) {
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.StoredProcedure;
        command.CommandText = ToCommandText(commandText);
        try {
            return command.ExecuteScalar();
        } catch (Exception ex) {
            throw ex;
        } finally {
            ReleaseCommand();
        }
    }

    public object ExecScalar(string commandText) {
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.Text;
        command.CommandText = ToCommandText(commandText);
        try {
            return command.ExecuteScalar();
        } catch (Exception ex) {
            throw ex;
        } finally {
            ReleaseCommand();
        }
    }

    /// <summary>
    /// Opens the connection if needed and returns it, used by every Exec method and by
    /// BeginTransaction.
    /// </summary>
    MySql.Data.MySqlClient.MySqlConnection OpenConnection() {
        Open();
        return dbConnection;
    }

    protected override DbConnection GetConnection() {
        return OpenConnection();
    }

    protected override DbCommand GetCommand() => command;


    public object GetParameterValue(string paramName) {
        return command.Parameters[paramName] switch {
            not null => command.Parameters[paramName].Value,
             _ => null
        };
    }

    /// <summary>
    /// Creates the connection once, then reopens it whenever its state is not Open.
    /// </summary>
    public void Open() {
        if (null == dbConnection) {
            // 构造 数据库连接对象
            dbConnection = new MySql.Data.MySqlClient.MySqlConnection();
            dbConnection.ConnectionString = ConnectionString;
        }
        if (dbConnection.State != System.Data.ConnectionState.Open) 
        {
            dbConnection.Open();
        }
    }

    public void RollBack() {
        if (null != transaction) {
            try
            {
                transaction.Rollback();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    /// <summary>
    /// Works on a separate connection, outside any transaction on dbConnection. Changes are written
    /// only when the callback returns true.
    /// </summary>
    public void CommandBuilderUpdate(string sqlSelect, string tableName, Func<DataTable, bool> callback) {
        using (MySql.Data.MySqlClient.MySqlConnection connection = new MySql.Data.MySqlClient.MySqlConnection(ConnectionString)) {
            connection.Open();
            MySql.Data.MySqlClient.MySqlDataAdapter dataAdapter = new MySql.Data.MySqlClient.MySqlDataAdapter(sqlSelect, connection);
            DataSet ds = new DataSet();
            dataAdapter.Fill(ds, tableName);
            // Constructing the builder attaches it to the adapter, which lets Update generate its
            // change commands.
            MySql.Data.MySqlClient.MySqlCommandBuilder cb = new MySql.Data.MySqlClient.MySqlCommandBuilder(dataAdapter);
            if (null != callback && callback(ds.Tables[tableName])) {
                dataAdapter.Update(ds, tableName);
            }
        }
    }

    /// <summary>
    /// Replaces the base class's parameter tag character with '?' for this provider.
    /// </summary>
    public override char ParameterTag => '?';
}

/// <summary>
/// SQLite provider following the same shared-command, lazy-connection and single-transaction
/// pattern, with no IsInvalidCommand check.
/// </summary>
internal class SqliteProvider : ProviderBase<SqliteParameter>, QuanoTec.Framework.ADO.IProvider {
    SqliteCommand command;
    SqliteConnection dbConnection;
    SqliteTransaction transaction;

    public SqliteProvider() : this(string.Empty) {
    }

    public SqliteProvider(String connString) : this(connString, 3600) {
    }

    /// <summary>
    /// The timeout is stored on the property and the command, and each Exec call copies it onto the
    /// command again.
    /// </summary>
    public SqliteProvider(String connString, int commandTimeout) {
        ConnectionString = connString;
        CommandTimeout = commandTimeout;
        command = new SqliteCommand();
        command.CommandTimeout = commandTimeout;
    }

    /// <summary>
    /// Maps null to DBNull.Value and a char to its one-character string, for example 'A' becomes
    /// "A". Every other value is returned as is.
    /// </summary>
    object ToDbValue(object value) {
        return value switch {
            null => DBNull.Value,
            char => value.ToString(),
            _ => value,
        };
    }

    public void AddParameter(string paramName, object obj, ParameterDirection paramDirc) {
        AddParameter(paramName, obj, paramDirc, 0);
    }

    public void AddParameterOut(string paramName) {
        AddParameter(paramName, null, ParameterDirection.Output);
    }

    public void AddParameterOut(string paramName, Object obj) {
        AddParameter(paramName, obj, ParameterDirection.Output);
    }

    /// <summary>
    /// Only the first call starts a transaction. Later calls return the same object.
    /// </summary>
    public DbTransaction BeginTransaction() {
        if (null == transaction) {
            transaction = OpenConnection().BeginTransaction();
            command.Transaction = transaction;
        }
        return transaction;
    }

    public void Close() {
        if (null != dbConnection) {
            if (dbConnection.State != System.Data.ConnectionState.Closed) 
            {
                dbConnection.Close();
            }

            if (null != transaction) {
                transaction.Dispose();
            }

            dbConnection.Dispose();
        }
    }

    /// <summary>
    /// With no transaction, both the connection and the command are disposed. Otherwise only the
    /// command is, keeping the connection for the transaction.
    /// </summary>
    protected override void DisposeResources() {
        if (null == transaction) {
            if (dbConnection.State != System.Data.ConnectionState.Closed)
            {
                dbConnection.Close();
            }
            command.Dispose();
            dbConnection.Dispose();
        } else {
            command.Dispose();
        }
    }

    /// <summary>
    /// Closing the returned reader closes dbConnection, and the next Open reopens it.
    /// </summary>
    public override System.Data.IDataReader ExecDataReader(string commandText) {
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.Text;
        command.CommandText = ToCommandText(commandText);
        try {
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        } catch (Exception ex) {
            throw ex;
        }
    }

    public DataSet ExecDataSet(string commandText) {
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.Text;
        command.CommandText = ToCommandText(commandText);
        // Fills through the SqliteDataAdapter class from the com.jalvanix namespace, built on the
        // shared command so parameters and transaction carry over.
        com.jalvanix.ixritec.appcom.common.db.SqliteDataAdapter sda = new com.jalvanix.ixritec.appcom.common.db.SqliteDataAdapter(command);
        DataSet result = new DataSet();
        try {
            sda.Fill(result);
            return result;
        } catch (Exception ex) {
            throw ex;
        } finally {
            ReleaseCommand();
        }
    }

    /// <summary>
    /// result[i] is the affected-row count of commandText[i], and an empty array returns an empty
    /// result.
    /// </summary>
    public int[] ExecNonQuery(string[] commandText) {
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.Text;          
        int[] result = new int[commandText.Length];
        try {
            for (int i = 0; i < commandText.Length; i++) {
                command.CommandText = ToCommandText(commandText[i]);
                result[i] = command.ExecuteNonQuery();
            }
            return result;
        } catch (Exception ex) {
            throw ex;
        } finally {
            ReleaseCommand();
        }
    }

    public int ExecNonQuery(string commandText) {
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.Text;
        command.CommandText = ToCommandText(commandText);
        try {
            return command.ExecuteNonQuery();
        } catch (Exception ex) {
            throw ex;
        } finally {
            ReleaseCommand();
        }
    }

    /// <summary>
    /// Sets CommandType.StoredProcedure and returns the first cell of the result, as the other
    /// providers do.
    /// </summary>
    public object ExecProcedure(string commandText) {
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.StoredProcedure;
        command.CommandText = ToCommandText(commandText);
        try {
            return command.ExecuteScalar();
        } catch (Exception ex) {
            throw ex;
        } finally {
            ReleaseCommand();
        }
    }

    public object ExecScalar(string commandText) {
        PrepareCommand() ;
        command.Connection = OpenConnection();
        command.CommandTimeout = CommandTimeout;
        command.CommandType = System.Data.CommandType.Text;
        command.CommandText = ToCommandText(commandText);
        try {
            return command.ExecuteScalar();
        } catch (Exception ex) {
            throw ex;
        } finally {
            ReleaseCommand();
        }
    }

    SqliteConnection OpenConnection() {
        Open();
        return dbConnection;
    }

    protected override DbConnection GetConnection() {
        return OpenConnection();
    }

    protected override DbCommand GetCommand() => command;


    public object GetParameterValue(string paramName) {
        return command.Parameters[paramName] switch {
            not null => command.Parameters[paramName].Value,
             _ => null
        };
    }

    /// <summary>
    /// Creates the connection on first use and reopens it whenever it is not Open.
    /// </summary>
    public void Open() {
        if (null == dbConnection) {
            // 构造 数据库连接对象
            dbConnection = new SqliteConnection();
            dbConnection.ConnectionString = ConnectionString;
        }
        if (dbConnection.State != System.Data.ConnectionState.Open) 
        {
            dbConnection.Open();
        }
    }

    /// <summary>
    /// Uses its own connection. No command builder is created here, so Update relies on whatever
    /// commands that adapter class supplies.
    /// </summary>
    public void CommandBuilderUpdate(string sqlSelect, string tableName, Func<DataTable, bool> callback) {
        using (var connection = new SqliteConnection(ConnectionString)) {
            connection.Open();
            // The select command is bound to the local connection, not to the shared command.
            var dataAdapter = new com.jalvanix.ixritec.appcom.common.db.SqliteDataAdapter(new SqliteCommand(sqlSelect, connection));
            var ds = new DataSet();
            dataAdapter.Fill(ds, tableName);
            if (null != callback && callback(ds.Tables[tableName])) {
                dataAdapter.Update(ds,tableName);
            }
        }
    }

    /// <summary>
    /// Does nothing without a transaction. Otherwise any exception from Rollback is rethrown.
    /// </summary>
    public void RollBack() {
        if (null != transaction) {
            try
            {
                transaction.Rollback();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
