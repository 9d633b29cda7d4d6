/*
 * Abstract data-access helper whose subclasses supply the connection string and an IDbProvider;
 * every connection and parameter comes from that provider's DbProviderFactory. Each call opens its
 * own connection and the executing method owns it: scalar and non-query calls close it before
 * returning, and ExecuteReader hands it to the returned reader. ExecuteDataset copies such a
 * reader into a new DataTable. GetMaxID and Exists are built on ExecuteScalar.
 */
using System.Data;
using System.Data.Common;

namespace IxvaRa.Base.DataProfile
{
    /// <summary>
    /// 数据处理基类：连接与数据提供者由子类给出
    /// </summary>
    public abstract class DbHelperBase
    {
        #region 连接与提供者

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        protected string m_connectionstring;

        /// <summary>
        /// 数据提供者
        /// </summary>
        protected IDbProvider m_provider;

        /// <summary>
        /// 同步锁
        /// </summary>
        protected static object lockHelper = new object();

        /// <summary>
        /// Both abstract members are called for each command, so every call uses the current
        /// connection string and provider.
        /// </summary>
        public abstract string ConnectionString();

        public abstract IDbProvider Provider();

        /// <summary>
        /// 按提供者的工厂生成一个参数
        /// </summary>
        public DbParameter MakeParam(string name, object value)
        {
            DbParameter p = Provider().Instance().CreateParameter();
            p.ParameterName = name;
            p.Value = value;
            return p;
        }

        private DbCommand CreateCommand(CommandType cmdType, string cmdText, DbParameter[] commandParameters)
        {
            // The connection is open when the command is returned; each execute method below is
            // responsible for closing it.
            DbConnection conn = Provider().Instance().CreateConnection();
            conn.ConnectionString = ConnectionString();
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandType = cmdType;
            cmd.CommandText = cmdText;
            if (commandParameters != null)
            {
                foreach (DbParameter p in commandParameters)
                    cmd.Parameters.Add(p);
            }
            return cmd;
        }

        #endregion

        #region 执行

        /// <summary>
        /// 表（不含前缀，加系统表前缀）中字段的最大值，没有记录时为0
        /// </summary>
        public int GetMaxID(string FieldName, string TableName)
        {
            return GetMaxID(FieldName, TableName, Host.Instance.GetSysTablePrefix);
        }

        /// <summary>
        /// 表（不含前缀，加给出的表前缀）中字段的最大值，没有记录时为0
        /// </summary>
        public int GetMaxID(string FieldName, string TableName, string Prefix)
        {
            // The names are concatenated into the SQL text: FieldName "Id", Prefix "cms_" and
            // TableName "News" give "select max(Id) from cms_News".
            object obj = ExecuteScalar(CommandType.Text, "select max(" + FieldName + ") from " + Prefix + TableName);
            // MAX over an empty table returns NULL, which arrives as DBNull and is mapped to 0.
            return (obj == null || obj == System.DBNull.Value) ? 0 : System.Convert.ToInt32(obj);
        }

        /// <summary>
        /// 首行首列大于0时为真
        /// </summary>
        public bool Exists(string strSql, params DbParameter[] cmdParms)
        {
            object obj = ExecuteScalar(CommandType.Text, strSql, cmdParms);
            int value;
            // Going through ToString lets any numeric result type count, such as long or decimal;
            // a non-numeric, null, zero or negative result gives false.
            return obj != null && obj != System.DBNull.Value && int.TryParse(obj.ToString(), out value) && value > 0;
        }

        public object ExecuteScalar(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // The inner using closes the connection that CreateCommand opened when the block
            // exits, including when execution throws.
            using (DbCommand cmd = CreateCommand(cmdType, cmdText, commandParameters))
            using (cmd.Connection)
            {
                object obj = cmd.ExecuteScalar();
                // Detaches the parameters so the same DbParameter objects can be passed to another
                // call; SqlClient, for one, rejects a parameter already held by another command.
                cmd.Parameters.Clear();
                return obj;
            }
        }

        public int ExecuteNonQuery(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            using (DbCommand cmd = CreateCommand(cmdType, cmdText, commandParameters))
            using (cmd.Connection)
            {
                int rows = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return rows;
            }
        }

        /// <summary>
        /// 读取器关闭时连接随之关闭
        /// </summary>
        public DbDataReader ExecuteReader(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = CreateCommand(cmdType, cmdText, commandParameters);
            try
            {
                // CloseConnection ties the connection to the reader, so disposing the reader is
                // what releases the connection.
                DbDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                // When execution fails there is no reader to close the connection, so it is closed
                // here before the exception is rethrown.
                cmd.Connection.Close();
                throw;
            }
        }

        public DataSet ExecuteDataset(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return ExecuteDataset(new DataSet(), cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// 把结果作为一个新表加入数据集
        /// </summary>
        public DataSet ExecuteDataset(DataSet ds, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // Follows DataAdapter naming: an empty set gets "Table", and a set already holding two
            // tables gets "Table2".
            return ExecuteDataset(ds, "Table" + (ds.Tables.Count == 0 ? "" : ds.Tables.Count.ToString()), cmdType, cmdText, commandParameters);
        }

        public DataSet ExecuteDataset(DataSet ds, string tableName, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DataTable table = ds.Tables.Add(tableName);
            using (DbDataReader reader = ExecuteReader(cmdType, cmdText, commandParameters))
            {
                // Columns take the reader's names and CLR field types; a duplicate column name
                // makes Columns.Add throw.
                for (int i = 0; i < reader.FieldCount; i++)
                    table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                // One buffer is reused for every row, because Rows.Add copies the values into a
                // new row.
                object[] values = new object[reader.FieldCount];
                while (reader.Read())
                {
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }
            }
            return ds;
        }

        #endregion
    }
}
