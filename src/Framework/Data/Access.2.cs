/*
 * Gives one access layer over the Odbc, OleDb, Oracle and SqlClient providers, picking the
 * provider at run time from _DbKind and connecting with _ConnectionString; both come from app
 * settings in the default constructor or are passed to the second one. The factory methods for
 * commands, connections, adapters and parameters switch on that field, and the fill, schema and
 * update helpers switch on the adapter's concrete type, so a kind outside the four supported
 * values ends in an exception there. Overloads without a transaction create, open and close their
 * own connection on each call. Overloads that take an IDbTransaction run on transaction.Connection
 * and leave opening, committing and closing to the caller, in the order Open(GetIDbConnection()),
 * BeginTransaction, the work calls, Commit or RollBack, then Close. Reads come back as
 * case-sensitive DataTable or DataSet objects, and DoUpdate writes changed rows back through
 * INSERT, UPDATE and DELETE commands generated by a command builder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.ComponentModel;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;

namespace Framework.Data
{
    /// <summary>
    /// Deriving from MarshalByRefObject means that a caller in another application domain reaches
    /// an instance through a proxy, and every call runs in the domain that owns the object. All
    /// per-call behaviour depends on the two instance fields below. Changing DbKind or
    /// ConnectionString after construction affects every later call on the same instance, but not
    /// commands or connections that were already handed out.
    /// </summary>
    public class Access : MarshalByRefObject
    {
        #region 枚举定义
        /// <summary>
        /// 数据库类型
        /// </summary>
        public enum DbKinds
        {
            /// <summary>
            /// These are the only four values the switch statements handle. An integer cast to
            /// DbKinds that matches none of them falls into the default branches, which throw. The
            /// one exception is ParameterHeader, which falls back to "@".
            /// </summary>
            Odbc,
            OleDb,
            Oracle,
            Sql
        }
        #endregion

        #region 类变量定义
        // 连接端点
        private IPEndPoint REMOTE_EP = null;
        #endregion

        #region 类成员变量定义
        /// <summary>
        /// Picks the provider type for every command, connection, adapter and parameter this class
        /// creates. It is set by ReadDbkindFromConfig, by the second constructor or by the DbKind
        /// setter.
        /// </summary>
        private DbKinds _DbKind;
        /// <summary>
        /// Handed unchanged to each new connection and to the adapters built in DoUpdate and
        /// DoFill. The only place the class looks inside it is the OleDb branch of DoUpdate, which
        /// reads its DataSource.
        /// </summary>
        private string _ConnectionString;
        #endregion

        #region 类构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public Access()
        {
            // Reset first because ReadIPEndPointFromConfig swallows every exception. When the IP
            // or PORT setting is missing or cannot be parsed, the field therefore stays null.
            REMOTE_EP = null;
            // An unrecognised name in the DB_DBKIND setting makes the enum conversion throw.
            // Construction then fails before the connection string is read.
            ReadDbkindFromConfig("DB_DBKIND");
            // A missing DB_CONNECTION key stores null. Nothing fails until a connection built from
            // it is opened or used by an adapter.
            ReadConnectionStringFromConfig("DB_CONNECTION");
            ReadIPEndPointFromConfig();
        }

        /// <summary>
        /// 从冲数据库种类和连接字符串建立数据库访问实例
        /// </summary>
        /// <param name="dbKind">数据库类型</param>
        /// <param name="connectionString">连接字符串</param>
        public Access(DbKinds dbKind, string connectionString)
        {
            REMOTE_EP = null;
            // The values are stored without any check. A wrong kind or a bad connection string
            // only shows up at the first Open, Fill or Update.
            _DbKind = dbKind;
            _ConnectionString = connectionString;
            // Even when the kind and connection string are passed in, the endpoint is still read
            // from app settings.
            ReadIPEndPointFromConfig();
        }
        #endregion

        #region 类成员属性定义
        /// <summary>
        /// 数据库类型
        /// </summary>
        public DbKinds DbKind
        {
            get { return _DbKind; }
            // A new kind only affects objects created after the change. Connections, commands and
            // transactions obtained earlier keep their old provider type, and passing them to the
            // transaction overloads of DoUpdate then fails on the casts.
            set { _DbKind = value; }
        }
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string ConnectionString
        {
            get { return _ConnectionString; }
            set { _ConnectionString = value; }
        }
        #endregion

        #region 类成员方法定义
        /// <summary>
        /// 从配置文件中读取数据库类型
        /// </summary>
        /// <param name="keyString">"DB_DBKIND"</param>
        public void ReadDbkindFromConfig(string keyString)
        {
            // AppSettings returns null when the key is absent, and that null is handed to the
            // converter as it is.
            string key = ConfigurationManager.AppSettings[keyString];
            // EnumConverter maps the setting text to a member; for example, "Sql" becomes
            // DbKinds.Sql. Text that names no member throws, and _DbKind then keeps its previous
            // value because the assignment never happens.
            _DbKind = (DbKinds)(new EnumConverter(typeof(DbKinds))).ConvertFromString(key);
        }

        /// <summary>
        /// 从配置文件中读取数据库连接字符串
        /// </summary>
        /// <param name="keyString">"DB_CONNECTION"</param>
        public void ReadConnectionStringFromConfig(string keyString)
        {
            // Whatever the setting holds, including null for a missing key, replaces the current
            // connection string.
            _ConnectionString = ConfigurationManager.AppSettings[keyString];
        }

        /// <summary>
        /// 从配置文件中读取远端地址和连接端口
        /// </summary>
        public void ReadIPEndPointFromConfig()
        {
            // The empty catch makes the endpoint optional. A missing key passes null to
            // IPAddress.Parse or int.Parse, which throw, and the catch leaves REMOTE_EP at its
            // previous value.
            try
            {
                // Both settings must parse. For example, a valid address with PORT "9000" gives an
                // endpoint on port 9000, while a port outside 0 to 65535 makes the IPEndPoint
                // constructor throw, and the catch absorbs that too.
                REMOTE_EP = new IPEndPoint(IPAddress.Parse(ConfigurationManager.AppSettings["IP"]), int.Parse(ConfigurationManager.AppSettings["PORT"]));
            }
            catch
            {
            }
        }

        #region SQL–删、增、改

        /// <summary>
        /// Executes an sql statement, returning the number of rows affected.
        /// </summary>
        /// <param name="sql">sql statement to execute</param>
        /// <returns>The number of rows affected by this sql statement</returns>
        public int ExecuteNonQuery(string sql)
        {
            // Wraps the single statement in an array so that both overloads share one
            // open-run-close path. Element 0 of the result is this statement's count.
            string[] sqls = new string[] { sql };
            return ExecuteNonQuery(sqls)[0];
        }

        /// <summary>
        /// Executes an sql statement, returning the number of rows affected of each sql statements.
        /// </summary>
        /// <param name="sqls">sql statements to execute</param>
        /// <returns>The number of rows affected by this sql statements</returns>
        public int[] ExecuteNonQuery(string[] sqls)
        {
            // Each call gets its own new, unopened connection. The instance does not keep any
            // connection between calls.
            IDbConnection connection = GetIDbConnection();
            // Slot i receives the count for sqls[i]. An empty array still opens and closes the
            // connection and returns an empty result.
            int[] rowsAffecteds = new int[sqls.Length];
            try
            {
                // Open is inside the try, so a failure to open also reaches the catch. Close on a
                // connection that never opened does nothing.
                Open(connection);
                // The statements run one after another in auto-commit mode, with no shared
                // transaction. For example, if the 3rd of 5 statements fails, the first two stay
                // applied and the last two never run.
                for (int i = 0; i < sqls.Length; i++)
                {
                    string sql = sqls[i];
                    // The command comes from NewIDbCommand, so it carries CommandTimeout 0 and has
                    // no time limit.
                    IDbCommand cmd = NewIDbCommand(sql, connection);
                    // Providers such as SqlClient report -1 here for statements that change no
                    // rows by design, such as SELECT. The array therefore does not always hold a
                    // true row count.
                    rowsAffecteds[i] = ExecuteNonQuery(cmd);
                    // Each command is disposed as soon as its statement finishes, while the shared
                    // connection stays open for the next one.
                    cmd.Dispose();
                }
                Close(connection);
                return rowsAffecteds;
            }
            catch (Exception ex)
            {
                // The connection is closed before the rethrow, so it is released on failure while
                // the caller still receives the exception.
                Close(connection);
                throw ex;
            }
        }

        /// <summary>
        /// Executes an sql statement in Transaction, returning the number of rows affected.
        /// </summary>
        /// <param name="sql">sql statement to execute</param>
        /// <returns>The number of rows affected by this sql statement</returns>
        public int ExecuteNonQuery(string sql, IDbTransaction transaction)
        {
            // Uses the same single-element wrapping. The transaction's connection must already be
            // open, because this path never opens it.
            string[] sqls = new string[] { sql };
            return ExecuteNonQuery(sqls, transaction)[0];
        }

        /// <summary>
        /// Executes an sql statement in Transaction, returning the number of rows affected.
        /// </summary>
        /// <param name="sqls">sql statements to execute</param>
        /// <returns>The number of rows affected by this sql statement</returns>
        public int[] ExecuteNonQuery(string[] sqls, IDbTransaction transaction)
        {
            int[] rowsAffecteds = new int[sqls.Length];
            for (int i = 0; i < sqls.Length; i++)
            {
                string sql = sqls[i];
                // Runs on transaction.Connection, which the caller opened and still owns. Nothing
                // is closed here, so further calls can share the same connection and transaction.
                IDbCommand cmd = NewIDbCommand(sql, transaction.Connection);
                // The transaction must be set on the command. SqlClient, for example, refuses to
                // run a command on a connection with a pending local transaction unless the
                // command is enlisted in it.
                cmd.Transaction = transaction;
                // A failure propagates directly. Rows changed by earlier elements remain pending
                // in the transaction until the caller commits or rolls back.
                rowsAffecteds[i] = ExecuteNonQuery(cmd);
                cmd.Dispose();
            }
            return rowsAffecteds;
        }

        #endregion

        #region SQL–查

        /// <summary>
        /// Executes the query, and returns the first column of the first row as Scalar in the result set returned by the query. Additional columns or rows are ignored.
        /// </summary>
        /// <param name="sql">The sql used to execute the command.</param>
        /// <returns>The first column of the first row as Scalar in the result set returned by the query</returns>
        public object ExecuteScalar(string sql)
        {
            IDbConnection connection = GetIDbConnection();
            // The command is built before the try, so a failure to create it never reaches the
            // catch. There is nothing to close at that point anyway, because the connection is
            // still unopened.
            IDbCommand cmd = NewIDbCommand(sql, connection);
            try
            {
                Open(connection);
                // The value is kept in a local before Close, so it survives the connection
                // closing. A query that returns no rows gives null, and a SQL NULL in the first
                // cell gives DBNull.Value.
                object val = ExecuteScalar(cmd);
                Close(connection);
                return val;
            }
            catch (Exception ex)
            {
                Close(connection);
                throw ex;
            }
        }

        /// <summary>
        /// Executes the query, and returns the first column of the first row as Scalar in the result set returned by the query and in transaction. Additional columns or rows are ignored.
        /// </summary>
        /// <param name="sql">The sql used to execute the command.</param>
        /// <returns>The first column of the first row as Scalar in the result set returned by the query</returns>
        public object ExecuteScalar(string sql, IDbTransaction transaction)
        {
            // Runs on the caller's open connection inside its transaction, and neither opens nor
            // closes that connection.
            IDbCommand cmd = NewIDbCommand(sql, transaction.Connection);
            cmd.Transaction = transaction;
            return ExecuteScalar(cmd);
        }
        #endregion

        #region SP–增、删、改
        public object ExecuteSP(string spName)
        {
            // Uses 32767 as the size of the return-value parameter.
            return ExecuteSP(spName, 32767);
        }
        public object ExecuteSP(string spName, IDbTransaction transaction)
        {
            // Uses the same size of 32767 as the overload without a transaction, and runs on the
            // caller's connection.
            return ExecuteSP(spName, 32767, transaction);
        }
        public object ExecuteSP(string spName, int size)
        {
            IDbConnection conn = GetIDbConnection();
            // Open sits before the try, so a failure to open propagates directly without a Close
            // call. Everything after it closes the connection on both success and failure.
            Open(conn);
            try
            {
                IDbCommand cmd = NewIDbCommand(spName, conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // The parameter has no name and only marks the return slot. Because it is created
                // by NewIDbDataParameter, its type always matches the command's provider.
                IDbDataParameter prm = NewIDbDataParameter();
                // The size bounds the returned value for providers that need a length for
                // variable-length data. Callers that expect longer returned text pass a larger
                // size to this overload.
                prm.Size = size;
                prm.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(prm);
                // The affected-row count is discarded; the result is carried by the return-value
                // parameter instead.
                ExecuteNonQuery(cmd);
                Close(conn);
                // The provider fills prm.Value during execution. The value lives on the parameter
                // object, so it can still be read after the connection is closed.
                return prm.Value;
            }
            catch (Exception ex)
            {
                Close(conn);
                throw ex;
            }
        }

        public object ExecuteSP(string spName, int size, IDbTransaction transaction)
        {
            // Same sequence as the overload above, but on the caller's connection and transaction,
            // and without Open or Close.
            IDbCommand cmd = NewIDbCommand(spName, transaction.Connection);
            cmd.Transaction = transaction;
            cmd.CommandType = CommandType.StoredProcedure;
            IDbDataParameter prm = NewIDbDataParameter();
            prm.Size = size;
            prm.Direction = ParameterDirection.ReturnValue;
            cmd.Parameters.Add(prm);
            ExecuteNonQuery(cmd);
            // The procedure's return value, read from the parameter after execution.
            return prm.Value;
        }

        public void ExecuteSPNonReturn(string spName)
        {
            IDbConnection conn = GetIDbConnection();
            Open(conn);
            try
            {
                // Runs the procedure with no parameters and discards both the row count and any
                // return value. A procedure that requires arguments fails at execution.
                IDbCommand cmd = NewIDbCommand(spName, conn);
                cmd.CommandType = CommandType.StoredProcedure;
                ExecuteNonQuery(cmd);
                Close(conn);
            }
            catch (Exception ex)
            {
                Close(conn);
                throw ex;
            }
        }

        public void ExecuteSPNonReturn(string spName, IDbTransaction transaction)
        {
            // This is the transaction version. The procedure's work stays pending until the caller
            // commits.
            IDbCommand cmd = NewIDbCommand(spName, transaction.Connection);
            cmd.Transaction = transaction;
            cmd.CommandType = CommandType.StoredProcedure;
            ExecuteNonQuery(cmd);
        }

        public IDbDataParameter[] ExecuteSP(string spName, IDbDataParameter[] paras)
        {
            IDbConnection conn = GetIDbConnection();
            Open(conn);
            try
            {
                IDbCommand cmd = NewIDbCommand(spName, conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // The caller's parameter objects are added as they are. They must be of the
                // matching provider type; for example, only a SqlParameter can join a SqlCommand.
                // Providers also reject a parameter that already belongs to another command's
                // collection.
                foreach (IDbDataParameter param in paras)
                    cmd.Parameters.Add(param);
                ExecuteNonQuery(cmd);
                Close(conn);
                // Returns the same array, so callers can read the Output, InputOutput and
                // ReturnValue parameters the provider filled during execution.
                return paras;
            }
            catch (Exception ex)
            {
                Close(conn);
                throw ex;
            }
        }

        public IDbDataParameter[] ExecuteSP(string spName, IDbDataParameter[] paras, IDbTransaction transaction)
        {
            IDbCommand cmd = NewIDbCommand(spName, transaction.Connection);
            cmd.Transaction = transaction;
            cmd.CommandType = CommandType.StoredProcedure;
            foreach (IDbDataParameter param in paras)
                cmd.Parameters.Add(param);
            ExecuteNonQuery(cmd);

            // As above, the parameters carry any values the provider wrote back. The work is
            // committed or undone only by the caller's transaction.
            return paras;
        }

        #endregion

        #region SQL–查出一张表
        /// <summary>
        /// 根据sql实例生成DataTable
        /// </summary>
        /// <param name="cmdSelect"></param>
        /// <returns></returns>
        public DataTable GetDataTable(IDbCommand cmdSelect)
        {
            DataTable dt = new DataTable();
            // With CaseSensitive set to true, string comparisons in Select, sorting and unique
            // constraints on this table treat "abc" and "ABC" as different. Every table and set
            // built in this class sets it the same way.
            dt.CaseSensitive = true;
            // The adapter type follows _DbKind, so cmdSelect must come from the same provider. The
            // Fill helper works for any of the four adapter types, whatever the current kind.
            IDbDataAdapter da = NewIDbDataAdapter();
            da.SelectCommand = cmdSelect;
            // Fill opens cmdSelect.Connection if it is closed and closes it again afterwards. A
            // connection the caller already opened stays open.
            this.Fill(da, dt);
            return dt;
        }

        public DataTable GetDataTable(string sql)
        {
            DataTable dt = new DataTable();
            dt.CaseSensitive = true;
            // Passing true skips BuildCommand, so no schema round trip is spent generating INSERT,
            // UPDATE and DELETE commands that a read never uses.
            IDbDataAdapter da = GetIDbDataAdapter(sql, true);
            Fill(da, dt);
            return dt;
        }

        public DataTable GetDataTable(string sql, IDbTransaction transaction)
        {
            DataTable dt = new DataTable();
            dt.CaseSensitive = true;
            // The select is bound to the transaction and its connection, so it sees that
            // transaction's uncommitted changes. Fill leaves the already open connection open.
            IDbDataAdapter da = GetIDbDataAdapter(sql, transaction, true);
            Fill(da, dt);
            return dt;
        }

        public DataTable GetDataTable(string sql, int startRecord, int maxRecords)
        {
            DataTable dt = new DataTable();
            dt.CaseSensitive = true;
            IDbDataAdapter adapter = GetIDbDataAdapter(sql, true);
            // startRecord is zero-based. For example, startRecord 20 and maxRecords 10 return the
            // 21st to 30th rows, and maxRecords 0 returns every row from startRecord on. The
            // adapter reads the first 20 rows and throws them away on the client; the query on the
            // server is not limited.
            Fill(adapter, startRecord, maxRecords, dt);
            return dt;
        }

        public DataTable GetDataTable(string sql, int startRecord, int maxRecords, IDbTransaction transaction)
        {
            DataTable dt = new DataTable();
            dt.CaseSensitive = true;
            IDbDataAdapter adapter = GetIDbDataAdapter(sql, transaction, true);
            // Paging works the same way as in the overload above, on the caller's connection and
            // transaction.
            Fill(adapter, startRecord, maxRecords, dt);
            return dt;
        }

        public DataTable GetSPDataTable(string spName)
        {
            DataTable dt = new DataTable();
            dt.CaseSensitive = true;
            // GetSPDataAdapter adds a cursor return parameter for Oracle. The same call therefore
            // fills from a procedure's result set on the other providers and from a returned
            // cursor on Oracle.
            IDbDataAdapter da = GetSPDataAdapter(spName);
            Fill(da, dt);
            return dt;
        }

        public DataTable GetSPDataTable(string spName, IDbTransaction transaction)
        {
            DataTable dt = new DataTable();
            dt.CaseSensitive = true;
            // The procedure runs inside the caller's transaction. It cannot take arguments,
            // because GetSPDataAdapter adds at most the Oracle cursor parameter.
            IDbDataAdapter da = GetSPDataAdapter(spName, transaction);
            Fill(da, dt);
            return dt;
        }

        public DataTable GetSPDataTable(string spName, int startRecord, int maxRecords)
        {
            DataTable dt = new DataTable();
            dt.CaseSensitive = true;
            IDbDataAdapter adapter = GetSPDataAdapter(spName);
            // Paging with startRecord and maxRecords works as in GetDataTable. The skipped rows
            // are still produced by the procedure and read on the client.
            Fill(adapter, startRecord, maxRecords, dt);
            return dt;
        }

        public DataTable GetSPDataTable(string spName, int startRecord, int maxRecords, IDbTransaction transaction)
        {
            DataTable dt = new DataTable();
            dt.CaseSensitive = true;
            IDbDataAdapter adapter = GetSPDataAdapter(spName, transaction);
            // Combines the transaction-bound procedure adapter with client-side paging.
            Fill(adapter, startRecord, maxRecords, dt);
            return dt;
        }
        #endregion

        #region SQL-查出一个数据集

        public DataSet GetDataSet(string[] sqls)
        {
            DataSet dataSet = new DataSet();
            dataSet.CaseSensitive = true;
            for (int i = 0; i < sqls.Length; i++)
            {
                // Each statement gets its own adapter and new connection. The statements are
                // therefore not run on one connection or inside one transaction.
                IDbDataAdapter adapter = GetIDbDataAdapter(sqls[i], true);
                // Tables are named by position: sqls[0] fills "dataTable0", sqls[1] fills
                // "dataTable1", and so on. Callers look tables up by these names, not by the
                // source table names.
                Fill(adapter, dataSet, "dataTable" + i.ToString());
            }
            return dataSet;
        }

        public DataSet GetDataSet(string[] sqls, IDbTransaction tran)
        {
            DataSet dataSet = new DataSet();
            dataSet.CaseSensitive = true;
            for (int i = 0; i < sqls.Length; i++)
            {
                // Unlike the overload above, every statement shares the caller's connection and
                // transaction.
                IDbDataAdapter adapter = GetIDbDataAdapter(sqls[i], tran, true);
                Fill(adapter, dataSet, "dataTable" + i.ToString());
            }
            return dataSet;
        }

        #endregion

        #region  SQL-DB–查出一个完整表

        public DataTable GetDBTable(string srcTable)
        {
            DataTable dt = new DataTable();
            dt.CaseSensitive = true;
            // srcTable is inserted into the statement text as it is. It must be something the
            // database accepts after FROM, including any schema prefix or quoting it needs.
            IDbDataAdapter da = GetIDbDataAdapter("SELECT * FROM " + srcTable, true);
            // AddWithKey brings the primary-key and column constraint information into the
            // DataTable, so Rows.Find and Merge can use the key.
            da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            Fill(da, dt);
            // The table is renamed after the source so it can be added to a DataSet and matched by
            // name when DoUpdate(DataSet, string[]) writes it back.
            dt.TableName = srcTable;
            return dt;
        }

        public DataTable GetDBTable(string srcTable, IDbTransaction tran)
        {
            DataTable dt = new DataTable();
            dt.CaseSensitive = true;
            // Same as the overload above, but the read runs in the caller's transaction.
            IDbDataAdapter da = GetIDbDataAdapter("SELECT * FROM " + srcTable, tran, true);
            da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            Fill(da, dt);
            dt.TableName = srcTable;
            return dt;
        }
        #endregion

        #region SQL-DB-取得表结构

        public DataTable GetDBTableSchema(string srcTable)
        {
            // Returns columns, types and keys with no rows.
            return GetSourceSchema("SELECT * FROM " + srcTable);
        }

        public DataSet GetDBSourceSchema(string[] srcTables)
        {
            DataSet dataSet = new DataSet();
            dataSet.CaseSensitive = true;
            for (int i = 0; i < srcTables.Length; i++)
            {
                // One new connection per table. The select only serves to describe the table's
                // columns.
                IDbDataAdapter adapter = GetIDbDataAdapter("SELECT * FROM " + srcTables[i], true);
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                // Tables.Add creates an empty table with the source name and then receives the
                // schema. The same name appearing twice in srcTables makes that add throw.
                FillSchema(adapter, dataSet.Tables.Add(srcTables[i]));
            }
            return dataSet;
        }

        #endregion

        #region DB-SQL-查出一个完整表

        public DataTable GetDBTable(string srcTable, string SQL)
        {
            DataTable dt = new DataTable();
            dt.CaseSensitive = true;
            // Rows come from SQL, and srcTable only names the result. For example,
            // GetDBTable("Orders", "SELECT ... WHERE ...") gives a filtered table still called
            // "Orders", which DoUpdate can address by that name.
            IDbDataAdapter da = GetIDbDataAdapter(SQL, true);
            da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            Fill(da, dt);
            dt.TableName = srcTable;
            return dt;
        }

        public DataTable GetDBTable(string srcTable, string SQL, IDbTransaction tran)
        {
            DataTable dt = new DataTable();
            dt.CaseSensitive = true;
            // Same as the overload above, with the query bound to the caller's transaction.
            IDbDataAdapter da = GetIDbDataAdapter(SQL, tran, true);
            da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            Fill(da, dt);
            dt.TableName = srcTable;
            return dt;
        }

        #endregion

        #region DB-SQL-查出一个完整表集

        public DataSet GetDBSet(string[] srcTables)
        {
            DataSet dataSet = new DataSet();
            dataSet.CaseSensitive = true;
            for (int i = 0; i < srcTables.Length; i++)
            {
                // Every table is read in full by its own adapter and connection, in array order.
                IDbDataAdapter adapter = GetIDbDataAdapter("SELECT * FROM " + srcTables[i], true);
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                // Each table in the set gets exactly its source name. DoUpdate(DataSet, string[])
                // relies on this pairing when it writes dataSet tables back under the same
                // strings.
                Fill(adapter, dataSet, srcTables[i]);
            }
            return dataSet;
        }

        public DataSet GetDBSet(string[] srcTables, IDbTransaction tran)
        {
            DataSet dataSet = new DataSet();
            dataSet.CaseSensitive = true;
            for (int i = 0; i < srcTables.Length; i++)
            {
                // The reads share the caller's connection and transaction, so they see its
                // uncommitted changes.
                IDbDataAdapter adapter = GetIDbDataAdapter("SELECT * FROM " + srcTables[i], tran, true);
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                Fill(adapter, dataSet, srcTables[i]);
            }
            return dataSet;
        }

        #endregion

        #region SQL-DB-取得表结构

        public DataTable GetSourceSchema(string sql)
        {
            DataTable dt = new DataTable();
            dt.CaseSensitive = true;
            IDbDataAdapter da = GetIDbDataAdapter(sql, true);
            // FillSchema with SchemaType.Source builds columns, types and keys from the query
            // without reading rows. It returns the same table instance that was passed in.
            return FillSchema(da, dt);
        }

        public DataTable GetSPSourceSchema(string spName)
        {
            DataTable dt = new DataTable();
            dt.CaseSensitive = true;
            IDbDataAdapter da = GetSPDataAdapter(spName);
            // The procedure is described through the same procedure adapter used by
            // GetSPDataTable, so the Oracle cursor parameter applies here too.
            return FillSchema(da, dt);
        }

        #endregion

        #region DB-更新为表

        public int Update(IDbDataAdapter iDbDataAdapter, DataTable dataTable)
        {
            // IDbDataAdapter itself only declares Update(DataSet). The DataTable overload is
            // reached by casting to the concrete provider adapter.
            if (iDbDataAdapter is OdbcDataAdapter)
            {
                OdbcDataAdapter da = (OdbcDataAdapter)iDbDataAdapter;
                // Runs the adapter's InsertCommand, UpdateCommand and DeleteCommand for added,
                // modified and deleted rows, and returns the number of rows affected. An adapter
                // from GetIDbDataAdapter(text) has these commands built; one made with
                // selectCommandOnly set to true has none, and the adapter throws on the first
                // changed row.
                return da.Update(dataTable);
            }
            if (iDbDataAdapter is OleDbDataAdapter)
            {
                OleDbDataAdapter da = (OleDbDataAdapter)iDbDataAdapter;
                return da.Update(dataTable);
            }
            if (iDbDataAdapter is OracleDataAdapter)
            {
                OracleDataAdapter da = (OracleDataAdapter)iDbDataAdapter;
                return da.Update(dataTable);
            }
            if (iDbDataAdapter is SqlDataAdapter)
            {
                SqlDataAdapter da = (SqlDataAdapter)iDbDataAdapter;
                return da.Update(dataTable);
            }
            // Reached for any other adapter type and for a null argument, because "is" is false
            // for null.
            throw new Exception("请选择有效的数据库类型（Oracle/SQL)");
        }

        public void DoUpdate(DataSet dataSet, string[] srcTables)
        {
            switch (_DbKind)
            {
                case DbKinds.Odbc:
                    // One connection object is shared by every table's adapter. It is never opened
                    // here, so each Update opens and closes it as needed.
                    OdbcConnection odbcConnection = new OdbcConnection(_ConnectionString);
                    foreach (string srcTable in srcTables)
                    {
                        // This select only describes the table: the command builder reads its
                        // schema to generate the INSERT, UPDATE and DELETE statements.
                        OdbcCommand odbcCommand = new OdbcCommand("select * from " + srcTable, odbcConnection);
                        OdbcDataAdapter odbcDataAdapter = new OdbcDataAdapter(odbcCommand);

                        // Generation fails when the select returns no primary key or unique
                        // column, because UPDATE and DELETE cannot then be built. That table and
                        // any later ones in the array are not written.
                        BuildCommand(odbcDataAdapter);
                        // Only dataSet.Tables[srcTable] is written. Each table commits on its own
                        // in array order, so if the second table fails, the first table's changes
                        // stay saved.
                        odbcDataAdapter.Update(dataSet, srcTable);
                    }
                    break;
                case DbKinds.OleDb:
                    // For file-based OleDb sources, DataSource holds the file path. When that path
                    // does not exist, a message box is shown to the user.
                    if (!File.Exists(new OleDbConnectionStringBuilder(_ConnectionString).DataSource))
                        MessageBox.Show("数据库文件不存在！");
                    OleDbConnection oleDbConnection = new OleDbConnection(_ConnectionString);
                    foreach (string srcTable in srcTables)
                    {
                        OleDbCommand oleDbCommand = new OleDbCommand("select * from " + srcTable, oleDbConnection);
                        OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);

                        BuildCommand(oleDbDataAdapter);
                        // Generated commands and the update work the same way as in the Odbc
                        // branch above, only with OleDb types.
                        oleDbDataAdapter.Update(dataSet, srcTable);
                    }
                    break;
                case DbKinds.Oracle:
                    OracleConnection oracleConnection = new OracleConnection(_ConnectionString);
                    foreach (string srcTable in srcTables)
                    {
                        OracleCommand oracleCommand = new OracleCommand("select * from " + srcTable, oracleConnection);
                        OracleDataAdapter oracleDataAdapter = new OracleDataAdapter(oracleCommand);

                        BuildCommand(oracleDataAdapter);
                        // Oracle version of the same per-table build-and-update sequence.
                        oracleDataAdapter.Update(dataSet, srcTable);
                    }
                    break;
                case DbKinds.Sql:
                    SqlConnection sqlConnection = new SqlConnection(_ConnectionString);
                    foreach (string srcTable in srcTables)
                    {
                        SqlCommand sqlCommand = new SqlCommand("select * from " + srcTable, sqlConnection);
                        SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);

                        BuildCommand(sqlDataAdapter);
                        // SqlClient version of the same per-table build-and-update sequence.
                        sqlDataAdapter.Update(dataSet, srcTable);
                    }
                    break;
                default:
                    // A kind outside the four supported values throws before any table is touched.
                    throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
            }
        }

        public void DoUpdate(DataSet dataSet, string[] srcTables, IDbTransaction transaction)
        {
            switch (_DbKind)
            {
                case DbKinds.Odbc:
                    foreach (string srcTable in srcTables)
                    {
                        // The connection and transaction are cast to the provider types of the
                        // current kind. A transaction from another provider makes these casts
                        // throw InvalidCastException.
                        OdbcConnection odbcConnection = (OdbcConnection)transaction.Connection;
                        OdbcTransaction odbcTransaction = (OdbcTransaction)transaction;
                        // The select is created inside the caller's transaction, so the schema the
                        // builder reads, and the commands it generates from that select, run on
                        // the same connection.
                        OdbcCommand odbcCommand = new OdbcCommand("select * from " + srcTable, odbcConnection, odbcTransaction);
                        OdbcDataAdapter odbcDataAdapter = new OdbcDataAdapter(odbcCommand);

                        BuildCommand(odbcDataAdapter);
                        // Changes stay pending until the caller commits. The adapter calls
                        // AcceptChanges on the rows it writes, so after a rollback the DataSet no
                        // longer marks those rows as changed.
                        odbcDataAdapter.Update(dataSet, srcTable);
                    }
                    break;
                case DbKinds.OleDb:
                    foreach (string srcTable in srcTables)
                    {
                        OleDbConnection oleDbConnection = (OleDbConnection)transaction.Connection;
                        OleDbTransaction oleDbTransaction = (OleDbTransaction)transaction;
                        OleDbCommand oleDbCommand = new OleDbCommand("select * from " + srcTable, oleDbConnection, oleDbTransaction);
                        OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);

                        BuildCommand(oleDbDataAdapter);
                        oleDbDataAdapter.Update(dataSet, srcTable);
                    }
                    break;
                case DbKinds.Oracle:
                    foreach (string srcTable in srcTables)
                    {
                        OracleConnection oracleConnection = (OracleConnection)transaction.Connection;
                        OracleTransaction oracleTransaction = (OracleTransaction)transaction;
                        OracleCommand oracleCommand = new OracleCommand("select * from " + srcTable, oracleConnection, oracleTransaction);
                        OracleDataAdapter oracleDataAdapter = new OracleDataAdapter(oracleCommand);

                        BuildCommand(oracleDataAdapter);
                        oracleDataAdapter.Update(dataSet, srcTable);
                    }
                    break;
                case DbKinds.Sql:
                    foreach (string srcTable in srcTables)
                    {
                        SqlConnection sqlConnection = (SqlConnection)transaction.Connection;
                        SqlTransaction sqlTransaction = (SqlTransaction)transaction;
                        SqlCommand sqlCommand = new SqlCommand("select * from " + srcTable, sqlConnection, sqlTransaction);
                        SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);

                        BuildCommand(sqlDataAdapter);
                        sqlDataAdapter.Update(dataSet, srcTable);
                    }
                    break;
                default:
                    throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
            }
        }
        
        public int DoUpdate(DataTable dataTable, string srcTable)
        {
            switch (_DbKind)
            {
                case DbKinds.Odbc:
                    OdbcConnection odbcConnection = new OdbcConnection(_ConnectionString);
                    OdbcCommand odbcCommand = new OdbcCommand("select * from " + srcTable, odbcConnection);
                    OdbcDataAdapter odbcDataAdapter = new OdbcDataAdapter(odbcCommand);
                    BuildCommand(odbcDataAdapter);
                    // Returns the number of rows affected. The DataTable's own name is ignored;
                    // srcTable alone chooses the database table the commands target.
                    return odbcDataAdapter.Update(dataTable);
                case DbKinds.OleDb:
                    OleDbConnection oleDbConnection = new OleDbConnection(_ConnectionString);
                    OleDbCommand oleDbCommand = new OleDbCommand("select * from " + srcTable, oleDbConnection);
                    OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);
                    BuildCommand(oleDbDataAdapter);
                    return oleDbDataAdapter.Update(dataTable);
                case DbKinds.Oracle:
                    OracleConnection oracleConnection = new OracleConnection(_ConnectionString);
                    OracleCommand oracleCommand = new OracleCommand("select * from " + srcTable, oracleConnection);
                    OracleDataAdapter oracleDataAdapter = new OracleDataAdapter(oracleCommand);
                    BuildCommand(oracleDataAdapter);
                    return oracleDataAdapter.Update(dataTable);
                case DbKinds.Sql:
                    SqlConnection sqlConnection = new SqlConnection(_ConnectionString);
                    SqlCommand sqlCommand = new SqlCommand("select * from " + srcTable, sqlConnection);
                    SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
                    BuildCommand(sqlDataAdapter);
                    return sqlDataAdapter.Update(dataTable);
                default:
                    throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
            }
        }
        public int DoUpdate(DataTable dataTable, string srcTable, IDbTransaction transaction)
        {
            switch (_DbKind)
            {
                case DbKinds.Odbc:
                    // Casting works as in the DataSet version. The transaction must belong to the
                    // provider that matches _DbKind.
                    OdbcConnection odbcConnection = (OdbcConnection)transaction.Connection;
                    OdbcTransaction odbcTransaction = (OdbcTransaction)transaction;
                    OdbcCommand odbcCommand = new OdbcCommand("select * from " + srcTable, odbcConnection, odbcTransaction);
                    OdbcDataAdapter odbcDataAdapter = new OdbcDataAdapter(odbcCommand);
                    BuildCommand(odbcDataAdapter);
                    return odbcDataAdapter.Update(dataTable);
                case DbKinds.OleDb:
                    OleDbConnection oleDbConnection = (OleDbConnection)transaction.Connection;
                    OleDbTransaction oleDbTransaction = (OleDbTransaction)transaction;
                    OleDbCommand oleDbCommand = new OleDbCommand("select * from " + srcTable, oleDbConnection, oleDbTransaction);
                    OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);
                    BuildCommand(oleDbDataAdapter);
                    return oleDbDataAdapter.Update(dataTable);
                case DbKinds.Oracle:
                    OracleConnection oracleConnection = (OracleConnection)transaction.Connection;
                    OracleTransaction oracleTransaction = (OracleTransaction)transaction;
                    OracleCommand oracleCommand = new OracleCommand("select * from " + srcTable, oracleConnection, oracleTransaction);
                    OracleDataAdapter oracleDataAdapter = new OracleDataAdapter(oracleCommand);
                    BuildCommand(oracleDataAdapter);
                    return oracleDataAdapter.Update(dataTable);
                case DbKinds.Sql:
                    SqlConnection sqlConnection = (SqlConnection)transaction.Connection;
                    SqlTransaction sqlTransaction = (SqlTransaction)transaction;
                    SqlCommand sqlCommand = new SqlCommand("select * from " + srcTable, sqlConnection, sqlTransaction);
                    SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
                    BuildCommand(sqlDataAdapter);
                    // The count covers only rows written inside the transaction. The caller still
                    // decides between commit and rollback.
                    return sqlDataAdapter.Update(dataTable);
                default:
                    throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
            }
        }

        #endregion

        #region 查询数据库服务器时间
        public DateTime DBNow
        {
            get
            {
                string sql = string.Empty;
                switch (_DbKind)
                {
                    case DbKinds.Oracle:
                        // Oracle reads the server date and time from sysdate, queried against the
                        // dual table.
                        sql = "select sysdate from dual ";
                        break;
                    case DbKinds.Sql:
                        // SQL Server returns its current date and time from getdate().
                        sql = " select getdate() ";
                        break;
                    default:
                        // Odbc and OleDb have no query here, so reading the property throws for
                        // those kinds.
                        throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
                }
                // Opens its own connection through ExecuteScalar, so the value is the database
                // server's clock rather than the client's. The cast expects the provider to return
                // a DateTime.
                return (DateTime)ExecuteScalar(sql);
            }
        }
        #endregion

        #region 读数据库资料
        /// <summary>
        /// 游标前移至下一行，成功返回true，反之返回false
        /// </summary>
        public bool Read(IDataReader dataReader)
        {
            // Must be called once before the first row can be read. It returns false once the
            // reader has moved past the last row.
            return dataReader.Read();
        }

        /// <summary>
        /// 得到第i列字段名
        /// </summary>
        public string GetName(IDataReader dataReader, int i)
        {
            // i is zero-based and must be below FieldCount.
            return dataReader.GetName(i);
        }

        /// <summary>
        /// 得到第i列的类型
        /// </summary>
        public Type GetFieldType(IDataReader dataReader, int i)
        {
            return dataReader.GetFieldType(i);
        }

        /// <summary>
        /// 指定列是否为空值
        /// </summary>
        public bool IsDBNull(IDataReader dataReader, int i)
        {
            // Check this before calling a typed getter. GetValue returns DBNull.Value for a null
            // column, not null.
            return dataReader.IsDBNull(i);
        }

        ///<summary>
        ///返回当前行的第i个值，第1个元素为0
        ///</summary>
        public object GetValue(IDataReader dataReader, int i)
        {
            return dataReader.GetValue(i);
        }

        ///<summary>
        ///返回当前行的所有值
        ///</summary>
        public object[] GetValues(IDataReader dataReader)
        {
            // Sized from FieldCount, so every column of the current row gets a slot. The order
            // follows the column order of the result.
            object[] values = new object[dataReader.FieldCount];
            dataReader.GetValues(values);

            return values;
        }

        ///<summary>
        ///返回下行开始maxCount行所有值，第1个元素为0
        ///</summary>
        public object[][] GetNextValues(IDataReader dataReader, int maxCount)
        {
            List<object[]> list = new List<object[]>();
            // Each pass moves the reader one row forward. For example, with 3 rows left and
            // maxCount 5 the loop returns 3 arrays and stops at the break; a maxCount of 0 or less
            // returns an empty array without reading.
            for (int i = 0; i < maxCount; i++)
            {
                if (dataReader.Read())
                {
                    // A new array is created for each row, so later rows never overwrite the
                    // values already collected.
                    object[] values = GetValues(dataReader);
                    list.Add(values);
                }
                else
                {
                    break;
                }
            }
            // The reader stays open and positioned after the last row read. Repeated calls
            // therefore return the result in consecutive pages.
            return list.ToArray();
        }

        /// <summary>
        /// 关闭DataReader连接
        /// </summary>
        public void Close(IDataReader dataReader)
        {
            // Closes only the reader. The connection stays open unless the reader was created with
            // CommandBehavior.CloseConnection.
            dataReader.Close();
        }
        #endregion

        #region 数据库对象创建
        /// <summary>
        /// 建立IDbCommand实例
        /// </summary>
        /// <returns></returns>
        private IDbCommand NewIDbCommand()
        {
            IDbCommand iDbCommand;
            switch (_DbKind)
            {
                case DbKinds.Odbc:
                    iDbCommand = new OdbcCommand();
                    break;
                case DbKinds.OleDb:
                    iDbCommand = new OleDbCommand();
                    break;
                case DbKinds.Oracle:
                    iDbCommand = new OracleCommand();
                    break;
                case DbKinds.Sql:
                    iDbCommand = new SqlCommand();
                    break;
                default:
                    throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
            }
            // A CommandTimeout of 0 makes the provider wait with no time limit. Every command
            // built through this method and its overloads gets it, while commands from
            // CreateCommand keep the provider's default timeout.
            iDbCommand.CommandTimeout = 0;
            return iDbCommand;
        }

        /// <summary>
        /// 建立IDbCommand实例(使用指定的事务)
        /// </summary>
        /// <returns></returns>
        public IDbCommand NewIDbCommand(string cmdText, IDbTransaction transaction)
        {
            IDbCommand iDbCommand = NewIDbCommand();
            iDbCommand.CommandText = cmdText;
            // Taking the connection from the transaction keeps the command's connection and
            // transaction consistent.
            iDbCommand.Connection = transaction.Connection;
            iDbCommand.Transaction = transaction;
            return iDbCommand;
        }

        /// <summary>
        /// 建立IDbCommand实例(使用指定的数据库链接)
        /// </summary>
        /// <returns></returns>
        public IDbCommand NewIDbCommand(string cmdText, IDbConnection connection)
        {
            IDbCommand iDbCommand = NewIDbCommand();
            iDbCommand.CommandText = cmdText;
            // Only the connection is set. The command runs outside any transaction unless the
            // caller assigns one.
            iDbCommand.Connection = connection;

            return iDbCommand;
        }

        /// <summary>
        /// 执行一条SQL语句
        /// </summary>
        public int ExecuteNonQuery(IDbCommand command)
        {
            // Returns the provider's count of affected rows; the connection must already be open.
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// 执行一条SQL语句(使用指定的事务)
        /// </summary>
        public int ExecuteNonQuery(IDbCommand command, IDbTransaction transaction)
        {
            // Rebinds the command to the transaction's connection, replacing any connection it had
            // before.
            command.Connection = transaction.Connection;
            command.Transaction = transaction;
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// 执行一条SQL语句(返回游标)
        /// </summary>
        public IDataReader ExecuteReader(IDbCommand command)
        {
            return command.ExecuteReader();
        }

        /// <summary>
        /// 执行一条SQL语句(返回游标)
        /// </summary>
        public IDataReader ExecuteReader(IDbCommand command, CommandBehavior behavior)
        {
            // For example, CommandBehavior.CloseConnection makes closing the reader also close its
            // connection. The connection is busy until the reader is closed.
            return command.ExecuteReader(behavior);
        }

        /// <summary>
        /// 执行一条SQL语句(返回单值)
        /// </summary>
        public object ExecuteScalar(IDbCommand command)
        {
            // Returns the first column of the first row. It is null when there are no rows and
            // DBNull.Value when that cell holds a SQL NULL.
            return command.ExecuteScalar();
        }

        /// <summary>
        /// 建立IDbConnection实例(使用指定的连接字符串)
        /// </summary>
        private IDbConnection NewIDbConnection(string connectionString)
        {
            // The connection type comes from _DbKind and the string is attached before the
            // connection is returned, still unopened.
            IDbConnection iDbConnection = NewIDbConnection();
            iDbConnection.ConnectionString = connectionString;
            return iDbConnection;
        }

        /// <summary>
        /// 建立IDbConnection实例(空白的)
        /// </summary>
        private IDbConnection NewIDbConnection()
        {
            // The connection is created empty. The overload above attaches the connection string.
            switch (_DbKind)
            {
                case DbKinds.Odbc:
                    return new OdbcConnection();
                case DbKinds.OleDb:
                    return new OleDbConnection();
                case DbKinds.Oracle:
                    return new OracleConnection();
                case DbKinds.Sql:
                    return new SqlConnection();
                default:
                    throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
            }
        }

        /// <summary>
        /// 建立IDbConnection实例(使用自定义的连接)
        /// </summary>
        public IDbConnection GetIDbConnection()
        {
            // Each call returns a new, closed connection. A caller that opens it owns it and must
            // Close it; transaction users keep it open until they commit or roll back.
            return NewIDbConnection(_ConnectionString);
        }

        /// <summary>
        /// 由数据库连接创建命令
        /// </summary>
        public IDbCommand CreateCommand(IDbConnection connection)
        {
            // The command is created by the connection itself, so it keeps the provider's
            // defaults, including its own timeout, instead of the zero timeout NewIDbCommand sets.
            IDbCommand command = connection.CreateCommand();

            return command;
        }

        /// <summary>
        /// 由数据库连接创建命令(指定命令文本)
        /// </summary>
        public IDbCommand CreateCommand(string cmdText, IDbConnection connection)
        {
            IDbCommand iDbCommand = connection.CreateCommand();
            iDbCommand.CommandText = cmdText;
            return iDbCommand;
        }

        /// <summary>
        /// 由数据库连接创建命令(指定命令文本和事务)
        /// </summary>
        public IDbCommand CreateCommand(string cmdText, IDbConnection connection, IDbTransaction transaction)
        {
            IDbCommand iDbCommand = connection.CreateCommand();
            iDbCommand.CommandText = cmdText;
            // The connection passed in stays in place. The transaction must belong to it,
            // otherwise the provider rejects the command when it runs.
            iDbCommand.Transaction = transaction;
            return iDbCommand;
        }

        /// <summary>
        /// 打开数据库连接
        /// </summary>
        public void Open(IDbConnection connection)
        {
            // Calling Open on a connection that is already open throws.
            connection.Open();
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public void Close(IDbConnection connection)
        {
            // Close on a closed connection does nothing. The catch blocks above depend on this
            // when Open failed.
            connection.Close();
        }

        /// <summary>
        /// 建立IDbDataAdapter实例
        /// </summary>
        private IDbDataAdapter NewIDbDataAdapter()
        {
            // The adapter type matches _DbKind, which the Fill, FillSchema and Update helpers
            // later recognise by type.
            switch (_DbKind)
            {
                case DbKinds.Odbc:
                    return new OdbcDataAdapter();
                case DbKinds.OleDb:
                    return new OleDbDataAdapter();
                case DbKinds.Oracle:
                    return new OracleDataAdapter();
                case DbKinds.Sql:
                    return new SqlDataAdapter();
                default:
                    throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
            }
        }

        /// <summary>
        /// 创建IDbDataAdapter实例
        /// 连接目标是默认的数据库链接选项
        /// </summary>
        public IDbDataAdapter GetIDbDataAdapter(string selectCommandText)
        {
            // The default false builds the INSERT, UPDATE and DELETE commands, which costs a
            // schema round trip when the adapter is created.
            return GetIDbDataAdapter(selectCommandText, false);
        }

        /// <summary>
        /// 创建IDbDataAdapter实例
        /// 连接目标是默认的数据库链接选项
        /// </summary>
        public IDbDataAdapter GetIDbDataAdapter(string selectCommandText, bool selectCommandOnly)
        {
            IDbCommand selectCommand = NewIDbCommand();
            selectCommand.CommandText = selectCommandText;
            // The connection is new and closed. Fill and Update on the adapter open and close it
            // themselves.
            selectCommand.Connection = GetIDbConnection();
            IDbDataAdapter iDbDataAdapter = NewIDbDataAdapter();
            iDbDataAdapter.SelectCommand = selectCommand;
            if (!selectCommandOnly)
                BuildCommand(iDbDataAdapter);
            return iDbDataAdapter;
        }

        /// <summary>
        /// 创建IDbDataAdapter实例(使用指定的事务)
        /// </summary>
        public IDbDataAdapter GetIDbDataAdapter(string selectCommandText, IDbTransaction transaction)
        {
            return GetIDbDataAdapter(selectCommandText, transaction, false);
        }

        /// <summary>
        /// 创建IDbDataAdapter实例(使用指定的事务)
        /// </summary>
        public IDbDataAdapter GetIDbDataAdapter(string selectCommandText, IDbTransaction transaction, bool selectCommandOnly)
        {
            IDbCommand selectCommand = NewIDbCommand();
            selectCommand.CommandText = selectCommandText;
            // The select is bound to the caller's open connection and transaction. Commands
            // generated from it use that same connection.
            selectCommand.Connection = transaction.Connection;
            selectCommand.Transaction = transaction;
            IDbDataAdapter iDbDataAdapter = NewIDbDataAdapter();
            iDbDataAdapter.SelectCommand = selectCommand;
            if (!selectCommandOnly)
                BuildCommand(iDbDataAdapter);
            return iDbDataAdapter;
        }

        /// <summary>
        /// 创建IDbDataAdapter实例(使用指定的查询命令)
        /// </summary>
        public IDbDataAdapter GetIDbDataAdapter(IDbCommand selectCommand)
        {
            return GetIDbDataAdapter(selectCommand, false);
        }

        /// <summary>
        /// 创建IDbDataAdapter实例(使用指定的查询命令)
        /// </summary>
        public IDbDataAdapter GetIDbDataAdapter(IDbCommand selectCommand, bool selectCommandOnly)
        {
            // The caller's command is used as it is, so its connection and transaction decide
            // where fill and update run.
            IDbDataAdapter iDbDataAdapter = NewIDbDataAdapter();
            iDbDataAdapter.SelectCommand = selectCommand;
            if (!selectCommandOnly)
                BuildCommand(iDbDataAdapter);
            return iDbDataAdapter;
        }

        /// <summary>
        /// 创建一个DataAdapter对象
        /// </summary>
        private IDbDataAdapter GetSPDataAdapter(string spName)
        {
            // Each call uses its own new connection, which the adapter opens and closes during the
            // fill.
            IDbConnection connection = GetIDbConnection();
            IDbCommand cmd = NewIDbCommand(spName, connection);
            cmd.CommandType = CommandType.StoredProcedure;
            switch (_DbKind)
            {
                case DbKinds.Oracle:
                    // On Oracle, an unnamed return-value parameter of type Cursor receives the REF
                    // CURSOR that a stored function returns. The adapter then reads that cursor as
                    // rows.
                    OracleParameter cursorParam = new OracleParameter();
                    cursorParam.OracleType = OracleType.Cursor;
                    cursorParam.Direction = ParameterDirection.ReturnValue;
                    cmd.Parameters.Add(cursorParam);
                    break;
                case DbKinds.Odbc:
                case DbKinds.OleDb:
                // These providers read the procedure's result set directly, so no extra parameter
                // is needed.
                case DbKinds.Sql:
                    break;
                default:
                    throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
            }
            // Passing true means no command builder runs. Procedure adapters are used only for
            // reading and schema.
            return GetIDbDataAdapter(cmd, true);
        }

        /// <summary>
        /// 创建一个DataAdapter对象
        /// </summary>
        private IDbDataAdapter GetSPDataAdapter(string spName, IDbTransaction transaction)
        {
            IDbConnection connection = transaction.Connection;
            IDbCommand cmd = NewIDbCommand(spName, connection);
            // The procedure runs on the caller's connection inside its transaction. The Oracle
            // cursor setup below is the same as in the overload above.
            cmd.Transaction = transaction;
            cmd.CommandType = CommandType.StoredProcedure;
            switch (_DbKind)
            {
                case DbKinds.Oracle:
                    OracleParameter cursorParam = new OracleParameter();
                    cursorParam.OracleType = OracleType.Cursor;
                    cursorParam.Direction = ParameterDirection.ReturnValue;
                    cmd.Parameters.Add(cursorParam);
                    break;
                case DbKinds.Odbc:
                case DbKinds.OleDb:
                case DbKinds.Sql:
                    break;
                default:
                    throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
            }
            return GetIDbDataAdapter(cmd, true);
        }

        /// <summary>
        /// 创建一个命令创建器对象,为IDbDataAdapter创建命令
        /// </summary>
        private void BuildCommand(IDbDataAdapter iDbDataAdapter)
        {
            if (iDbDataAdapter is OdbcDataAdapter)
            {
                OdbcDataAdapter da = (OdbcDataAdapter)iDbDataAdapter;
                OdbcCommandBuilder myCommandBuilder = new OdbcCommandBuilder();
                // The builder is bound to the adapter, so generation uses the adapter's
                // SelectCommand to learn the table's columns and key.
                myCommandBuilder.DataAdapter = da;
                // The generated commands are stored on the adapter so they stay set once the
                // builder is no longer referenced. Generating them reads schema through the
                // select, so its text and connection must be valid.
                da.InsertCommand = myCommandBuilder.GetInsertCommand();
                da.UpdateCommand = myCommandBuilder.GetUpdateCommand();
                da.DeleteCommand = myCommandBuilder.GetDeleteCommand();
                return;
            }
            if (iDbDataAdapter is OleDbDataAdapter)
            {
                OleDbDataAdapter da = (OleDbDataAdapter)iDbDataAdapter;
                OleDbCommandBuilder myCommandBuilder = new OleDbCommandBuilder();
                myCommandBuilder.DataAdapter = da;
                da.InsertCommand = myCommandBuilder.GetInsertCommand();
                da.UpdateCommand = myCommandBuilder.GetUpdateCommand();
                da.DeleteCommand = myCommandBuilder.GetDeleteCommand();
                return;
            }
            if (iDbDataAdapter is OracleDataAdapter)
            {
                OracleDataAdapter da = (OracleDataAdapter)iDbDataAdapter;
                OracleCommandBuilder myCommandBuilder = new OracleCommandBuilder();
                myCommandBuilder.DataAdapter = da;
                da.InsertCommand = myCommandBuilder.GetInsertCommand();
                da.UpdateCommand = myCommandBuilder.GetUpdateCommand();
                da.DeleteCommand = myCommandBuilder.GetDeleteCommand();
                return;
            }

            if (iDbDataAdapter is SqlDataAdapter)
            {
                SqlDataAdapter da = (SqlDataAdapter)iDbDataAdapter;
                // SqlCommandBuilder takes the adapter in its constructor, which does the same as
                // setting DataAdapter in the other branches.
                SqlCommandBuilder myCommandBuilder = new SqlCommandBuilder(da);
                da.InsertCommand = myCommandBuilder.GetInsertCommand();
                da.UpdateCommand = myCommandBuilder.GetUpdateCommand();
                da.DeleteCommand = myCommandBuilder.GetDeleteCommand();
                return;
            }
            // Any other adapter type, including null, ends here.
            throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
        }
        #endregion

        #region DB-填充DataSet
        /// <summary>
        /// 用IDbDataAdapter实例填充DataTable
        /// </summary>
        private int Fill(IDbDataAdapter iDbDataAdapter, DataTable dataTable)
        {
            // The DataTable overload of Fill exists on the provider adapters, not on
            // IDbDataAdapter, so the concrete type is tested. The result is the number of rows
            // added.
            if (iDbDataAdapter is OdbcDataAdapter)
            {
                OdbcDataAdapter da = (OdbcDataAdapter)iDbDataAdapter;
                return da.Fill(dataTable);
            }
            if (iDbDataAdapter is OleDbDataAdapter)
            {
                OleDbDataAdapter da = (OleDbDataAdapter)iDbDataAdapter;
                return da.Fill(dataTable);
            }
            if (iDbDataAdapter is OracleDataAdapter)
            {
                OracleDataAdapter da = (OracleDataAdapter)iDbDataAdapter;
                return da.Fill(dataTable);
            }
            if (iDbDataAdapter is SqlDataAdapter)
            {
                SqlDataAdapter da = (SqlDataAdapter)iDbDataAdapter;
                return da.Fill(dataTable);
            }
            throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
        }

        /// <summary>
        /// 用表名、IDbDataAdapter实例填充DataSet
        /// </summary>
        private int Fill(IDbDataAdapter iDbDataAdapter, DataSet dataSet, string srcTable)
        {
            // Rows are added to dataSet.Tables[srcTable], which is created if it does not exist.
            // The result is the number of rows added.
            if (iDbDataAdapter is OdbcDataAdapter)
            {
                OdbcDataAdapter da = (OdbcDataAdapter)iDbDataAdapter;
                return da.Fill(dataSet, srcTable);
            }
            if (iDbDataAdapter is OleDbDataAdapter)
            {
                OleDbDataAdapter da = (OleDbDataAdapter)iDbDataAdapter;
                return da.Fill(dataSet, srcTable);
            }
            if (iDbDataAdapter is OracleDataAdapter)
            {
                OracleDataAdapter da = (OracleDataAdapter)iDbDataAdapter;
                return da.Fill(dataSet, srcTable);
            }
            if (iDbDataAdapter is SqlDataAdapter)
            {
                SqlDataAdapter da = (SqlDataAdapter)iDbDataAdapter;
                return da.Fill(dataSet, srcTable);
            }
            throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
        }

        /// <summary>
        /// 用IDbDataAdapter实例按起始行和最大行数填充DataTable
        /// </summary>
        private int Fill(IDbDataAdapter iDbDataAdapter, int startRecord, int maxRecords, params DataTable[] dataTables)
        {
            // The params array lets callers pass a single table. The paging rules are those
            // described at GetDataTable.
            if (iDbDataAdapter is OdbcDataAdapter)
            {
                OdbcDataAdapter da = (OdbcDataAdapter)iDbDataAdapter;
                return da.Fill(startRecord, maxRecords, dataTables);
            }
            if (iDbDataAdapter is OleDbDataAdapter)
            {
                OleDbDataAdapter da = (OleDbDataAdapter)iDbDataAdapter;
                return da.Fill(startRecord, maxRecords, dataTables);
            }
            if (iDbDataAdapter is OracleDataAdapter)
            {
                OracleDataAdapter da = (OracleDataAdapter)iDbDataAdapter;
                return da.Fill(startRecord, maxRecords, dataTables);
            }
            if (iDbDataAdapter is SqlDataAdapter)
            {
                SqlDataAdapter da = (SqlDataAdapter)iDbDataAdapter;
                return da.Fill(startRecord, maxRecords, dataTables);
            }
            throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
        }
        #endregion

        #region DB-取得表结构
        /// <summary>
        /// 用IDbDataAdapter实例填充DataTable的表结构
        /// </summary>
        private static DataTable FillSchema(IDbDataAdapter iDbDataAdapter, DataTable dataTable)
        {
            // This method is static because it uses no instance state. The result is the filled
            // table.
            if (iDbDataAdapter is OdbcDataAdapter)
            {
                OdbcDataAdapter da = (OdbcDataAdapter)iDbDataAdapter;
                return da.FillSchema(dataTable, SchemaType.Source);
            }
            if (iDbDataAdapter is OleDbDataAdapter)
            {
                OleDbDataAdapter da = (OleDbDataAdapter)iDbDataAdapter;
                return da.FillSchema(dataTable, SchemaType.Source);
            }
            if (iDbDataAdapter is OracleDataAdapter)
            {
                OracleDataAdapter da = (OracleDataAdapter)iDbDataAdapter;
                return da.FillSchema(dataTable, SchemaType.Source);
            }
            if (iDbDataAdapter is SqlDataAdapter)
            {
                SqlDataAdapter da = (SqlDataAdapter)iDbDataAdapter;
                return da.FillSchema(dataTable, SchemaType.Source);
            }
            throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
        }
        #endregion

        #region 由DataSet更新数据库
        /// <summary>
        /// 用IDbDataAdapter实例将DataSet的更改更新至数据库
        /// </summary>
        private int Update(IDbDataAdapter iDbDataAdapter, DataSet dataSet)
        {
            // Without a table name, the adapter writes the table mapped to its default source name
            // "Table", not every table in the set.
            if (iDbDataAdapter is OdbcDataAdapter)
            {
                OdbcDataAdapter da = (OdbcDataAdapter)iDbDataAdapter;
                return da.Update(dataSet);
            }
            if (iDbDataAdapter is OleDbDataAdapter)
            {
                OleDbDataAdapter da = (OleDbDataAdapter)iDbDataAdapter;
                return da.Update(dataSet);
            }
            if (iDbDataAdapter is OracleDataAdapter)
            {
                OracleDataAdapter da = (OracleDataAdapter)iDbDataAdapter;
                return da.Update(dataSet);
            }
            if (iDbDataAdapter is SqlDataAdapter)
            {
                SqlDataAdapter da = (SqlDataAdapter)iDbDataAdapter;
                return da.Update(dataSet);
            }
            throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
        }

        /// <summary>
        /// 用表名及IDbDataAdapter实例将DataSet的更改更新至数据库
        /// </summary>
        private int Update(IDbDataAdapter iDbDataAdapter, DataSet dataSet, string srcTable)
        {
            // Only the named table of the set is written, using the adapter's existing commands.
            if (iDbDataAdapter is OdbcDataAdapter)
            {
                OdbcDataAdapter da = (OdbcDataAdapter)iDbDataAdapter;
                return da.Update(dataSet, srcTable);
            }
            if (iDbDataAdapter is OleDbDataAdapter)
            {
                OleDbDataAdapter da = (OleDbDataAdapter)iDbDataAdapter;
                return da.Update(dataSet, srcTable);
            }
            if (iDbDataAdapter is OracleDataAdapter)
            {
                OracleDataAdapter da = (OracleDataAdapter)iDbDataAdapter;
                return da.Update(dataSet, srcTable);
            }
            if (iDbDataAdapter is SqlDataAdapter)
            {
                SqlDataAdapter da = (SqlDataAdapter)iDbDataAdapter;
                return da.Update(dataSet, srcTable);
            }
            throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
        }

        /// <summary>
        /// 结合一个表名及SQl语句填充一个DataSet
        /// </summary>
        private int DoFill(DataSet dataSet, string srcTable, string selectCommandText)
        {
            switch (_DbKind)
            {
                case DbKinds.Odbc:
                    // An adapter built from command text and a connection string creates its own
                    // connection, separate from GetIDbConnection. Fill opens and closes it.
                    OdbcDataAdapter odbcDataAdapter = new OdbcDataAdapter(selectCommandText, _ConnectionString);
                    // Rows are appended to dataSet.Tables[srcTable], which is created if absent.
                    // The result is the number of rows added.
                    return odbcDataAdapter.Fill(dataSet, srcTable);
                case DbKinds.OleDb:
                    OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(selectCommandText, _ConnectionString);
                    return oleDbDataAdapter.Fill(dataSet, srcTable);
                case DbKinds.Oracle:
                    OracleDataAdapter oracleDataAdapter = new OracleDataAdapter(selectCommandText, _ConnectionString);
                    return oracleDataAdapter.Fill(dataSet, srcTable);
                case DbKinds.Sql:
                    SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(selectCommandText, _ConnectionString);
                    return sqlDataAdapter.Fill(dataSet, srcTable);
                default:
                    throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
            }
        }

        /// <summary>
        /// 结合一个表名填充一个DataSet
        /// </summary>
        private int DoFill(DataSet dataSet, string srcTable)
        {
            // For example, DoFill(ds, "Customers") runs "select * from Customers" and fills the
            // table "Customers".
            return DoFill(dataSet, srcTable, "select * from " + srcTable);
        }
        #endregion

        #region 使用IDbDataParameter类
        /// <summary>
        /// 参数头部
        /// <remarks>
        /// Odbc, OleDb, SqlClient: "@"
        /// Oracle: ":"
        /// </remarks>
        /// </summary>
        public string ParameterHeader
        {
            get
            {
                switch (_DbKind)
                {
                    case DbKinds.Odbc:
                    case DbKinds.OleDb:
                    case DbKinds.Sql:
                        // Prefix for parameter names in SQL text. For example, ParameterHeader +
                        // "ID" gives "@ID" for these kinds.
                        return "@";
                    case DbKinds.Oracle:
                        // Oracle names parameters with a colon, so the same example gives ":ID".
                        return ":";
                    default:
                        // A kind outside the enum returns "@" here instead of throwing, unlike the
                        // factory methods.
                        return "@";
                }
            }
        }

        /// <summary>
        /// 创建新的参数
        /// </summary>
        /// <returns></returns>
        public IDbDataParameter NewIDbDataParameter()
        {
            // The parameter type matches _DbKind, so it can be added to commands this class
            // creates for the same kind.
            switch (_DbKind)
            {
                case DbKinds.Odbc:
                    return new OdbcParameter();
                case DbKinds.OleDb:
                    return new OleDbParameter();
                case DbKinds.Oracle:
                    return new OracleParameter();
                case DbKinds.Sql:
                    return new SqlParameter();
                default:
                    throw new Exception("请选择有效的数据库类型（OleDb/Oracle/SQL)");
            }
        }

        /// <summary>
        /// 创建新的参数
        /// </summary>
        /// <returns></returns>
        public IDbDataParameter NewIDbDataParameter(ParameterDirection direction, string parameterName, object theValue)
        {
            // Only direction, name and value are set. The database type is left for the provider
            // to infer from the value.
            IDbDataParameter prm = NewIDbDataParameter();
            prm.Direction = direction;
            prm.ParameterName = parameterName;
            prm.Value = theValue;
            return prm;
        }

        /// <summary>
        /// 创建新的参数
        /// </summary>
        /// <returns></returns>
        public IDbDataParameter NewIDbDataParameter(ParameterDirection direction, string parameterName, object theValue, int size)
        {
            IDbDataParameter prm = NewIDbDataParameter(direction, parameterName, theValue);
            // The size is applied after the other properties. For Output parameters of
            // variable-length types, it bounds how much data comes back.
            prm.Size = size;
            return prm;
        }
        #endregion

        #region 数据库处理–事务处理

        /// <summary>
        /// 提交事务
        /// </summary>
        public void Commit(IDbTransaction transaction)
        {
            // Once committed, the transaction cannot be reused. Its connection stays open until
            // the caller closes it with Close.
            transaction.Commit();
        }

        /// <summary>
        /// 撤销操作
        /// </summary>
        public void RollBack(IDbTransaction transaction)
        {
            // Undoes all work done through the transaction. The connection still needs Close
            // afterwards.
            transaction.Rollback();
        }

        /// <summary>
        /// 使用IDbConnection实例建立事务
        /// </summary>
        public IDbTransaction BeginTransaction(IDbConnection connection)
        {
            // The connection must already be open, otherwise BeginTransaction throws. Every
            // transactional overload in this class then runs on this connection.
            IDbTransaction tran = connection.BeginTransaction();
            return tran;
        }

        /// <summary>
        /// 使用IDbConnection实例和指定的事务级别建立事务
        /// </summary>
        public IDbTransaction BeginTransaction(IDbConnection connection, IsolationLevel il)
        {
            // For example, IsolationLevel.Serializable makes the provider hold locks more strictly
            // than the default chosen by the overload above.
            IDbTransaction tran = connection.BeginTransaction(il);
            return tran;
        }
        #endregion
        #endregion
    }
}
