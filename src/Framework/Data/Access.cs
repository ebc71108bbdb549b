using System.Net;
using System.Net.Sockets;
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Configuration;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

namespace Framework.Data
{
	/// <summary>
	/// 访问数据库类
	/// </summary>
	public class Access:MarshalByRefObject
	{

		/// <summary>
		/// 数据库种类
		/// </summary>
		public enum DbKinds
		{
			/// <summary>
			/// ODBC
			/// </summary>
			Odbc,
			/// <summary>
			/// OleDb
			/// </summary>
			OleDb,
			/// <summary>
			/// Oracle
			/// </summary>
			Oracle,
			/// <summary>
			/// Sql Server
			/// </summary>
			Sql
		}

		#region 声明字段

		private Access.DbKinds _DbKind;	// 数据库种类
		private string _ConnectionString;	// 连接字符串
		private System.Net.IPEndPoint REMOTE_EP = null;
		#endregion	

		#region 构造方法

		/// <summary>
		/// 无参构造方法
		/// </summary>
		public Access()
		{
			// 初始化默认值
			this.ReadDbkindFromConfig("Type");
			this.ReadConnectionStringFromConfig("ConnectionString");
			this.ReadIPEndPointFromConfig();
		}

		/// <summary>
		/// 参数构造方法
		/// </summary>
		/// <param name="dbKind">数据库种类</param>
		/// <param name="connectionString">连接字符串</param>
        public Access(Access.DbKinds dbKind, string connectionString)
        {
			this._DbKind=dbKind;
			this._ConnectionString=connectionString;
			this.ReadIPEndPointFromConfig();
        }

		#endregion

		#region 初始化时从配置文件读取属性值
		/// <summary>
		/// 从配置文件中读取DbKind
		/// </summary>
		/// <param name="keyString"></param>
		public void ReadDbkindFromConfig(string keyString)
		{
			string str = ConfigurationManager.AppSettings[keyString];
			this._DbKind = (Access.DbKinds)(new EnumConverter(typeof(Access.DbKinds))).ConvertFromString(str);
		}
		/// <summary>
		/// 从配置文件中读取ConnectionString
		/// </summary>
		/// <param name="keyString"></param>
		public void ReadConnectionStringFromConfig(string keyString)
		{
			this._ConnectionString = ConfigurationManager.AppSettings[keyString];
		}
		public void ReadIPEndPointFromConfig()
		{
			try
			{
				REMOTE_EP = new IPEndPoint(IPAddress.Parse(ConfigurationManager.AppSettings["Trace.IP"]), int.Parse(ConfigurationManager.AppSettings["Trace.Port"]));
			}
			catch { }

		}
		#endregion

		#region 属性

		/// <summary>
		/// 数据库种类
		/// </summary>
		public Access.DbKinds DbKind
        {
            get
            {
                return _DbKind;
            }
            set
            {
                _DbKind = value;
            }
        }

		/// <summary>
		/// 连接字符串
		/// </summary>
		public string ConnectionString
        {
            get
            {
                return _ConnectionString;
            }
            set
            {
                _ConnectionString = value;
            }
        }

        #endregion

        #region 数据更新方法

		/// <summary>
		/// 执行一条带有参数的SQL语句
		/// </summary>
		/// <param name="sql"></param>
		public int ExecuteNonQuery(string sql)
		{	
			string[] sqls = new string[]{sql};
			return ExecuteNonQuery(sqls)[0];
		}

		/// <summary>
		/// 执行多条具有参数的SQL语句
		/// </summary>
		/// <param name="sqls"></param>
		/// <returns></returns>
		public int[] ExecuteNonQuery(string[] sqls)
		{		
			IDbConnection cnn = GetIDbConnection();
			int[] results=new int[sqls.Length];
			try
			{
				Open(cnn);
				for(int n=0;n<sqls.Length;n++)
				{
					string sql = sqls[n];				
					IDbCommand cmd = NewIDbCommand(sql,cnn);
					results[n]=ExecuteNonQuery(cmd);
					cmd.Dispose();
				}
				Close(cnn);
				return results;
			}
			catch(Exception e)
			{
				Close(cnn);
				throw e;
			}
		}

		/// <summary>
		/// 执行一条带有参数的SQL语句
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public int ExecuteNonQuery(string sql,IDbTransaction transaction)
		{
			string[] sqls = new string[]{sql};
			return ExecuteNonQuery(sqls,transaction)[0];
		}

		/// <summary>
		/// 执行多条具有参数的SQL语句
		/// </summary>
		/// <param name="sqls"></param>
		/// <returns></returns>
		public int[] ExecuteNonQuery(string[] sqls,IDbTransaction transaction)
		{			
			int[] results=new int[sqls.Length];
			for(int n=0;n<sqls.Length;n++)
			{
				string sql = sqls[n];
				IDbCommand cmd = NewIDbCommand(sql,transaction.Connection);
				cmd.Transaction = transaction;
				results[n]=ExecuteNonQuery(cmd);
				cmd.Dispose();
			}
			return results;
		}
	
		/// <summary>
		/// 执行SQL语句并返回指定的数据
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public object ExecuteScalar(string sql)
		{
			IDbConnection cnn = GetIDbConnection();
			IDbCommand cmd = NewIDbCommand(sql,cnn);
			try
			{
				Open(cnn);
				object result =  ExecuteScalar(cmd);
				Close(cnn);
				return result;
			}
			catch(Exception e)
			{
				Close(cnn);
				throw e;
			}
		}

		/// <summary>
		/// 执行SQL语句并返回指定的数据
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public object ExecuteScalar(string sql,IDbTransaction transaction)
		{
			IDbCommand cmd = NewIDbCommand(sql,transaction.Connection);
			cmd.Transaction = transaction;
			return ExecuteScalar(cmd);
		}

		/// <summary>
		/// 执行存储过程，并返回存储过程参数列表的值
		/// </summary>
		/// <param name="spName"></param>
		/// <returns></returns>
		public object ExecuteSP(string spName)
		{
			return ExecuteSP(spName,32767);
		}

		/// <summary>
		/// 执行存储过程，并返回存储过程参数列表的值
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="transaction"></param>
		/// <returns></returns>
		public object ExecuteSP(string spName,IDbTransaction transaction)
		{
			return ExecuteSP(spName,32767,transaction);
		}

		/// <summary>
		/// 执行存储过程，并返回存储过程参数列表的值
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		public object ExecuteSP(string spName,int size)
		{
			IDbConnection cnn = GetIDbConnection();		
			Open(cnn);
			try
			{			
				IDbCommand cmd = NewIDbCommand(spName,cnn);
				cmd.CommandType = CommandType.StoredProcedure;
				IDbDataParameter returnPara = NewIDbDataParameter();
				returnPara.Size = size;
				returnPara.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(returnPara);			
				ExecuteNonQuery(cmd);					
				Close(cnn);			
				return returnPara.Value;
			}
			catch(Exception e)
			{
				Close(cnn);
				throw e;	
			}
		}

		/// <summary>
		/// 执行存储过程，并返回存储过程参数列表的值
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="size"></param>
		/// <param name="transaction"></param>
		/// <returns></returns>
		public object ExecuteSP(string spName,int size,IDbTransaction transaction)
		{
			IDbCommand cmd = NewIDbCommand(spName,transaction.Connection);
			cmd.Transaction = transaction;
			cmd.CommandType = CommandType.StoredProcedure;
			IDbDataParameter returnPara = NewIDbDataParameter();
			returnPara.Size = size;
			returnPara.Direction = ParameterDirection.ReturnValue;
			cmd.Parameters.Add(returnPara);			
			ExecuteNonQuery(cmd);
			return returnPara.Value;		
		}

		/// <summary>
		/// 执行存储过程（不返回结果集合）
		/// </summary>
		/// <param name="spName"></param>
		public void ExecuteSPNonReturn(string spName)
		{
			IDbConnection cnn = GetIDbConnection();		
			Open(cnn);
			try
			{					
				IDbCommand cmd = NewIDbCommand(spName,cnn);
				cmd.CommandType = CommandType.StoredProcedure;
				ExecuteNonQuery(cmd);							
				Close(cnn);				
			}
			catch(Exception e)
			{
				Close(cnn);
				throw e;	
			}
		}

		/// <summary>
		/// 执行存储过程（不返回结果集合）
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="transaction"></param>
		public void ExecuteSPNonReturn(string spName,IDbTransaction transaction)
		{
			IDbCommand cmd = NewIDbCommand(spName,transaction.Connection);
			cmd.Transaction = transaction;
			cmd.CommandType = CommandType.StoredProcedure;
			ExecuteNonQuery(cmd);													
		}

		/// <summary>
		/// 执行存储过程
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="paras"></param>
		public IDbDataParameter[] ExecuteSP(string spName,IDbDataParameter[] paras)
		{
			IDbConnection cnn = GetIDbConnection();		
			Open(cnn);
			try
			{			
				IDbCommand cmd = NewIDbCommand(spName,cnn);
				cmd.CommandType = CommandType.StoredProcedure;
				foreach(IDbDataParameter para in paras)
				{
					cmd.Parameters.Add(para);
				}
				ExecuteNonQuery(cmd);					
				Close(cnn);			
				return paras;
			}
			catch(Exception e)
			{
				Close(cnn);
				throw e;	
			}
		}
	
		/// <summary>
		/// 执行存储过程
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="paras"></param>
		/// <param name="transaction"></param>
		public IDbDataParameter[] ExecuteSP(string spName,IDbDataParameter[] paras,IDbTransaction transaction)
		{
			IDbCommand cmd = NewIDbCommand(spName,transaction.Connection);
			cmd.Transaction = transaction;
			cmd.CommandType = CommandType.StoredProcedure;
			foreach(IDbDataParameter para in paras)
			{
				cmd.Parameters.Add(para);
			}
			ExecuteNonQuery(cmd);			
			return paras;
		}	
		#endregion

		#region 数据查询方法

		#region GetDataTable方法

		/// <summary>
		/// 返回数据表
		/// </summary>
		/// <param name="cmdSelect"></param>
		/// <returns></returns>
		public DataTable GetDataTable(IDbCommand cmdSelect)
		{
			DataTable dataTable = new DataTable();
            dataTable.CaseSensitive = true;
			IDbDataAdapter dataAdapter = NewIDbDataAdapter();		
			dataAdapter.SelectCommand = cmdSelect;	
			Fill(dataAdapter,dataTable);
			return dataTable;
		}

		/// <summary>
		/// 返回数据表
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public DataTable GetDataTable(string sql)
		{			
			DataTable dataTable = new DataTable();
            dataTable.CaseSensitive = true;
			IDbDataAdapter dataAdapter = GetIDbDataAdapter(sql,true);	
			Fill(dataAdapter,dataTable);
			return dataTable;
		}

		/// <summary>
		/// 返回数据表
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public DataTable GetDataTable(string sql,IDbTransaction transaction)
		{
			DataTable dataTable = new DataTable();
            dataTable.CaseSensitive = true;
			IDbDataAdapter dataAdapter = GetIDbDataAdapter(sql,transaction,true);	
			Fill(dataAdapter,dataTable);
			return dataTable;
		}

		/// <summary>
		/// 返回数据表
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="startRecord"></param>
		/// <param name="maxRecords"></param>
		/// <returns></returns>
		public DataTable GetDataTable(string sql,int startRecord,int maxRecords)
		{
			DataTable dataTable = new DataTable();
            dataTable.CaseSensitive = true;
			IDbDataAdapter dataAdapter = GetIDbDataAdapter(sql,true);			
			Fill(dataAdapter,startRecord,maxRecords,new DataTable[]{dataTable});
			return dataTable;
		}

		/// <summary>
		/// 返回数据表
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="startRecord"></param>
		/// <param name="maxRecords"></param>
		/// <returns></returns>
		public DataTable GetDataTable(string sql,int startRecord,int maxRecords,IDbTransaction transaction)
		{
			DataTable dataTable = new DataTable();
            dataTable.CaseSensitive = true;
			IDbDataAdapter dataAdapter = GetIDbDataAdapter(sql,transaction,true);			
			Fill(dataAdapter,startRecord,maxRecords,new DataTable[]{dataTable});
			return dataTable;
		}

		/// <summary>
		/// 返回数据表
		/// </summary>
		/// <param name="spName"></param>
		/// <returns></returns>
		public DataTable GetSPDataTable(string spName)
		{
			DataTable dataTable = new DataTable();
            dataTable.CaseSensitive = true;
			IDbDataAdapter dataAdapter = GetSPDataAdapter(spName);	
			Fill(dataAdapter,dataTable);
			return dataTable;
		}

		/// <summary>
		/// 返回数据表
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="transaction"></param>
		/// <returns></returns>
		public DataTable GetSPDataTable(string spName,IDbTransaction transaction)
		{
			DataTable dataTable = new DataTable();
            dataTable.CaseSensitive = true;
			IDbDataAdapter dataAdapter = GetSPDataAdapter(spName,transaction);	
			Fill(dataAdapter,dataTable);
			return dataTable;
		}

		/// <summary>
		/// 返回数据表
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="startRecord"></param>
		/// <param name="maxRecords"></param>
		/// <returns></returns>
		public DataTable GetSPDataTable(string spName,int startRecord,int maxRecords)
		{
			DataTable dataTable = new DataTable();
            dataTable.CaseSensitive = true;
			IDbDataAdapter dataAdapter = GetSPDataAdapter(spName);			
			Fill(dataAdapter,startRecord,maxRecords,new DataTable[]{dataTable});
			return dataTable;
		}

		/// <summary>
		/// 返回数据表
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="startRecord"></param>
		/// <param name="maxRecords"></param>
		/// <param name="transaction"></param>
		/// <returns></returns>
		public DataTable GetSPDataTable(string spName,int startRecord,int maxRecords,IDbTransaction transaction)
		{
			DataTable dataTable = new DataTable();
            dataTable.CaseSensitive = true;
			IDbDataAdapter dataAdapter = GetSPDataAdapter(spName,transaction);			
			Fill(dataAdapter,startRecord,maxRecords,new DataTable[]{dataTable});
			return dataTable;
		}

		#endregion
	
		#region GetDataSet方法
		
		/// <summary>
		/// 返回数据集
		/// </summary>
		/// <param name="sqls"></param>
		/// <returns></returns>
		public DataSet GetDataSet(string[] sqls)
		{
			DataSet dataSet = new DataSet();
            dataSet.CaseSensitive = true;
			for(int n=0;n<sqls.Length;n++)
			{
				IDbDataAdapter dataAdapter = GetIDbDataAdapter(sqls[n],true);			
				Fill(dataAdapter,dataSet,"Table"+n.ToString());		
			}
			return dataSet;	
		}

		/// <summary>
		/// 返回数据集
		/// </summary>
		/// <param name="sqls"></param>
		/// <param name="tran"></param>
		/// <returns></returns>
		public DataSet GetDataSet(string[] sqls,IDbTransaction tran)
		{
			DataSet dataSet = new DataSet();
            dataSet.CaseSensitive = true;
			for(int n=0;n<sqls.Length;n++)
			{
				IDbDataAdapter dataAdapter = GetIDbDataAdapter(sqls[n],tran,true);			
				Fill(dataAdapter,dataSet,"Table"+n.ToString());		
			}
			return dataSet;	
		}
		#endregion

		#region GetDBTable方法
		/// <summary>
		/// 返回数据表
		/// </summary>
		/// <param name="srcTable"></param>
		/// <returns></returns>
		public DataTable GetDBTable(string srcTable)
		{
			DataTable dataTable = new DataTable();
            dataTable.CaseSensitive = true;
			IDbDataAdapter dataAdapter = GetIDbDataAdapter("SELECT * FROM "+ srcTable,true);
			dataAdapter.MissingSchemaAction=MissingSchemaAction.AddWithKey;	
			Fill(dataAdapter,dataTable);	
			dataTable.TableName = srcTable;
			return dataTable;
		}

		/// <summary>
		/// 返回数据表(包含有一定约束条件)
		/// </summary>
		/// <param name="srcTable"></param>
		/// <returns></returns>
		public DataTable GetDBTable(string srcTable,IDbTransaction tran)
		{
			DataTable dataTable = new DataTable();
            dataTable.CaseSensitive = true;
			IDbDataAdapter dataAdapter = GetIDbDataAdapter("SELECT * FROM "+ srcTable,tran, true);
			dataAdapter.MissingSchemaAction=MissingSchemaAction.AddWithKey;	
			Fill(dataAdapter,dataTable);
			dataTable.TableName = srcTable;
			return dataTable;
		}

		/// <summary>
		/// 返回数据架构表
		/// </summary>
		/// <param name="srcTable"></param>
		/// <returns></returns>
		public DataTable GetDBTableSchema(string srcTable)
		{			
			return GetSourceSchema("SELECT * FROM "+ srcTable);
		}

		/// <summary>
		/// 返回数据架构集
		/// </summary>
		/// <param name="srcTables"></param>
		/// <returns></returns>
		public DataSet GetDBSourceSchema(string[] srcTables)
		{			
			DataSet dataSet = new DataSet();
            dataSet.CaseSensitive = true;
			for(int n=0;n<srcTables.Length;n++)
			{
				IDbDataAdapter dataAdapter = GetIDbDataAdapter("SELECT * FROM "+srcTables[n],true);
				dataAdapter.MissingSchemaAction=MissingSchemaAction.AddWithKey;	
				FillSchema(dataAdapter,dataSet.Tables.Add(srcTables[n]));
			}
			return dataSet;
		}
		#endregion

		#region GetDBTable方法
		/// <summary>
		/// 返回数据表
		/// </summary>
		/// <param name="srcTable"></param>
		/// <param name="SQL"></param>
		/// <returns></returns>
		public DataTable GetDBTable(string srcTable, string SQL)
		{
			DataTable dataTable = new DataTable();
            dataTable.CaseSensitive = true;
			IDbDataAdapter dataAdapter = GetIDbDataAdapter( SQL, true);
			dataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;	
			Fill(dataAdapter,dataTable);
			dataTable.TableName = srcTable;
			return dataTable;
		}

		/// <summary>
		/// 返回数据表(包含有一定约束条件）
		/// </summary>
		/// <param name="srcTable"></param>
		/// <param name="SQL"></param>
		/// <param name="tran"></param>
		/// <returns></returns>
		public DataTable GetDBTable(string srcTable, string SQL,IDbTransaction tran)
		{
			DataTable dataTable = new DataTable();
            dataTable.CaseSensitive = true;
			IDbDataAdapter dataAdapter = GetIDbDataAdapter(SQL, tran, true);
			dataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;	
			Fill(dataAdapter,dataTable);
			dataTable.TableName = srcTable;
			return dataTable;
		}
		#endregion
		#region GetDBSet方法

		/// <summary>
		/// 返回数据集
		/// </summary>
		/// <param name="srcTables"></param>
		/// <returns></returns>
		public DataSet GetDBSet(string[] srcTables)
		{
			DataSet dataSet = new DataSet();
            dataSet.CaseSensitive = true;
			for(int n=0;n<srcTables.Length;n++)
			{
				IDbDataAdapter dataAdapter = GetIDbDataAdapter("SELECT * FROM "+ srcTables[n],true);
				dataAdapter.MissingSchemaAction=MissingSchemaAction.AddWithKey;		
				Fill(dataAdapter,dataSet,srcTables[n]);	
			}			
			return dataSet;
		}

		/// <summary>
		/// 返回数据集（带有一定约束条件）
		/// </summary>
		/// <param name="srcTables"></param>
		/// <param name="tran"></param>
		/// <returns></returns>
		public DataSet GetDBSet(string[] srcTables,IDbTransaction tran)
		{
			DataSet dataSet = new DataSet();
            dataSet.CaseSensitive = true;
            for(int n=0;n<srcTables.Length;n++)
			{
				IDbDataAdapter dataAdapter = GetIDbDataAdapter("SELECT * FROM "+ srcTables[n],tran, true);
				dataAdapter.MissingSchemaAction=MissingSchemaAction.AddWithKey;		
				Fill(dataAdapter,dataSet,srcTables[n]);	
			}			
			return dataSet;
		}
		#endregion

		#region GetSourceSchema方法
		/// <summary>
		/// 返回数据架构表
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public DataTable GetSourceSchema(string sql)
		{
			DataTable dataTable = new DataTable();
            dataTable.CaseSensitive = true;
			IDbDataAdapter dataAdapter = GetIDbDataAdapter(sql,true);
			return FillSchema(dataAdapter,dataTable);
		}

		/// <summary>
		/// 返回数据架构表
		/// </summary>
		/// <param name="spName"></param>
		/// <returns></returns>
		public DataTable GetSPSourceSchema(string spName)
		{
			DataTable dataTable = new DataTable();
            dataTable.CaseSensitive = true;
			IDbDataAdapter dataAdapter = GetSPDataAdapter(spName);
			return FillSchema(dataAdapter,dataTable);
		}
		#endregion

		#region 更新数据集方法
		/// <summary>
		/// 更新数据集
		/// </summary>
		/// <param name="iDbDataAdapter"></param>
		/// <param name="dataTable"></param>
		/// <returns></returns>
		public int Update(IDbDataAdapter iDbDataAdapter,DataTable dataTable)
		{
			if(iDbDataAdapter is OdbcDataAdapter)
			{
				OdbcDataAdapter odbcDataAdapter = (OdbcDataAdapter)iDbDataAdapter;	
				return odbcDataAdapter.Update(dataTable);	
			}
			if(iDbDataAdapter is OleDbDataAdapter)
			{
				OleDbDataAdapter oleDbDataAdapter = (OleDbDataAdapter)iDbDataAdapter;	
				return oleDbDataAdapter.Update(dataTable);	
			}
			if(iDbDataAdapter is SqlDataAdapter)
			{
				SqlDataAdapter sqlDataAdapter = (SqlDataAdapter)iDbDataAdapter;	
				return sqlDataAdapter.Update(dataTable);	
			}
			throw new Exception("无法处理的数据库类型");		
		}

		/// <summary>
		/// 执行更新操作
		/// </summary>
		/// <param name="dataSet"></param>
		/// <param name="srcTables"></param>
		public void DoUpdate(DataSet dataSet, string[] srcTables)
		{
			switch (this._DbKind)
			{		
				case DbKinds.Odbc:					
			        OdbcConnection odbcConnection = new OdbcConnection(this._ConnectionString);
					foreach (string srcTable in srcTables)
					{
						OdbcCommand odbcCommand = new OdbcCommand("SELECT * FROM " + srcTable, odbcConnection);
						OdbcDataAdapter odbcDataAdapter = new OdbcDataAdapter(odbcCommand);
						BuildCommand(odbcDataAdapter);
						odbcDataAdapter.Update(dataSet, srcTable);
					}
					break;						
				case DbKinds.OleDb:
					if(!File.Exists(new OleDbConnectionStringBuilder(this._ConnectionString).DataSource)) MessageBox.Show("文件不存在!");
					
					OleDbConnection oleDbConnection = new OleDbConnection(this._ConnectionString);
					foreach (string srcTable in srcTables)
					{
						OleDbCommand oleDbCommand = new OleDbCommand("SELECT * FROM " + srcTable, oleDbConnection);
						OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);
						BuildCommand(oleDbDataAdapter);
						oleDbDataAdapter.Update(dataSet, srcTable);
					}
					break;

				case DbKinds.Sql:					
					SqlConnection sqlConnection = new SqlConnection(this._ConnectionString);
					foreach (string srcTable in srcTables)
					{
						SqlCommand sqlCommand = new SqlCommand("SELECT * FROM " + srcTable, sqlConnection);
						SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
						BuildCommand(sqlDataAdapter);
						sqlDataAdapter.Update(dataSet, srcTable);
					}
					break;
				default:
					throw new Exception("无法处理的数据库类型");
			}
		}

		/// <summary>
		/// 数据库执行更新操作
		/// </summary>
		/// <param name="dataSet"></param>
		/// <param name="srcTables"></param>
		/// <param name="transaction"></param>
		public void DoUpdate(DataSet dataSet, string[] srcTables, IDbTransaction transaction)
		{
			switch (this._DbKind)
			{		
				case DbKinds.Odbc:					
					foreach (string srcTable in srcTables)
					{
						OdbcConnection connection = (OdbcConnection)transaction.Connection;
						OdbcTransaction odbcTransaction = (OdbcTransaction)transaction;
						OdbcCommand odbcCommand = new OdbcCommand("SELECT * FROM " + srcTable,connection, odbcTransaction);
						OdbcDataAdapter odbcDataAdapter = new OdbcDataAdapter(odbcCommand);	
						BuildCommand(odbcDataAdapter);
						odbcDataAdapter.Update(dataSet, srcTable);
					}
					break;						
				case DbKinds.OleDb:					
					foreach (string srcTable in srcTables)
					{
						OleDbConnection oleDbConnection = (OleDbConnection)transaction.Connection;
						OleDbTransaction oleDbTransaction = (OleDbTransaction)transaction;
						OleDbCommand oleDbCommand = new OleDbCommand("SELECT * FROM " + srcTable,oleDbConnection,oleDbTransaction);
						OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);
						BuildCommand(oleDbDataAdapter);
						oleDbDataAdapter.Update(dataSet, srcTable);
					}
					break;
				case DbKinds.Sql:					
					foreach (string srcTable in srcTables)
					{
						SqlConnection sqlConnection = (SqlConnection)transaction.Connection;
						SqlTransaction sqlTransaction = (SqlTransaction)transaction;
						SqlCommand sqlCommand = new SqlCommand("SELECT * FROM " + srcTable,sqlConnection,sqlTransaction);
						SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
						BuildCommand(sqlDataAdapter);
						sqlDataAdapter.Update(dataSet, srcTable);
					}
					break;
				default:
					throw new Exception("无法处理的数据库类型");
			}
		}

		/// <summary>
		/// 执行更新操作
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="srcTable"></param>
		public int DoUpdate(DataTable dataTable, string srcTable)
		{
		
			switch (this._DbKind)
			{		
				case DbKinds.Odbc:
					OdbcConnection odbcConnection = new OdbcConnection(this._ConnectionString);
					OdbcCommand odbcCommand = new OdbcCommand("SELECT * FROM " + srcTable, odbcConnection);
					OdbcDataAdapter odbcDataAdapter = new OdbcDataAdapter(odbcCommand);
					BuildCommand(odbcDataAdapter);
					return odbcDataAdapter.Update(dataTable);
						
				case DbKinds.OleDb:
					OleDbConnection oleDbConnection = new OleDbConnection(this._ConnectionString);
					OleDbCommand oleDbCommand = new OleDbCommand("SELECT * FROM " + srcTable, oleDbConnection);
					OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);
					BuildCommand(oleDbDataAdapter);
					return oleDbDataAdapter.Update(dataTable);

				case DbKinds.Sql:
					SqlConnection sqlConnection = new SqlConnection(this._ConnectionString);
					SqlCommand sqlCommand = new SqlCommand("SELECT * FROM " + srcTable, sqlConnection);
					SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
					BuildCommand(sqlDataAdapter);
					return sqlDataAdapter.Update(dataTable);
						
				default:
					throw new Exception("无法处理的数据库类型");
			}
		}
		
		/// <summary>
		/// 执行更新操作
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="srcTable"></param>
		public int DoUpdate(DataTable dataTable, string srcTable, IDbTransaction transaction)
		{
		
			switch (this._DbKind)
			{		
				case DbKinds.Odbc:
					OdbcConnection odbcConnection = (OdbcConnection)transaction.Connection;
					OdbcTransaction odbcTransaction = (OdbcTransaction)transaction;
					OdbcCommand odbcCommand = new OdbcCommand("SELECT * FROM " + srcTable, odbcConnection,odbcTransaction);
					OdbcDataAdapter odbcDataAdapter = new OdbcDataAdapter(odbcCommand);
					BuildCommand(odbcDataAdapter);
					return odbcDataAdapter.Update(dataTable);
						
				case DbKinds.OleDb:
					OleDbConnection oleDbConnection = (OleDbConnection)transaction.Connection;
					OleDbTransaction oleDbTransaction = (OleDbTransaction)transaction;
					OleDbCommand oleDbCommand = new OleDbCommand("SELECT * FROM " + srcTable, oleDbConnection,oleDbTransaction);
					OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);
					BuildCommand(oleDbDataAdapter);
					return oleDbDataAdapter.Update(dataTable);

				case DbKinds.Sql:
					SqlConnection sqlConnection = (SqlConnection)transaction.Connection;
					SqlTransaction sqlTransaction = (SqlTransaction)transaction;
					SqlCommand sqlCommand = new SqlCommand("SELECT * FROM " + srcTable, sqlConnection,sqlTransaction);
					SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
					BuildCommand(sqlDataAdapter);
					return sqlDataAdapter.Update(dataTable);
						
				default:
					throw new Exception("无法处理的数据库类型");
			}
		}

		#endregion

		/// <summary>
		/// 返回对数据库服务器的当前机器日期和时间
		/// </summary>
		/// <returns></returns>
		public DateTime DBNow
		{
			get
			{
				string sql = string.Empty;
				switch(this._DbKind)
				{
					case DbKinds.Oracle:
						sql = "SELECT SYSDATE FROM DUAL";
						break;
					case DbKinds.Sql:
						sql = "SELECT GETDATE()";
						break;
					default:
						throw new Exception("无法处理的数据库类型");
				}
				

				return (DateTime)ExecuteScalar(sql);
			}	
		}
		
		#endregion

		#region 用于IDataReader读写的方法

		/// <summary>
		/// Advances the data reader to the next record. 
		/// </summary>
		/// <param name="dataReader"></param>
		/// <returns>True if there are more rows; otherwise, false.</returns>
		public bool Read(IDataReader dataReader)
		{
			return dataReader.Read();
		}		
		
		/// <summary>
		/// Gets the name of column i
		/// </summary>
		/// <param name="dataReader"></param>
		/// <param name="i"></param>
		/// <returns>
		/// The name of the specified column.
		/// </returns>
		public string GetName(IDataReader dataReader,int i)
		{
			return dataReader.GetName(i);
		}
		
		/// <summary>
		/// Gets the data type of column i
		/// </summary>
		/// <param name="dataReader"></param>
		/// <param name="i"></param>
		/// <returns>
		/// The data type of the specified column.
		/// </returns>
		public Type GetFieldType(IDataReader dataReader,int i)
		{
			return dataReader.GetFieldType(i);
		}
		

		/// <summary>
		/// Returns whether column i contains nonexistent or missing values. 
		/// Missing values are set to DBNull itself.
		/// </summary>
		/// <param name="dataReader"></param>
		/// <param name="i"></param>
		/// <returns>
		/// True if the specified column contains DBNull; otherwise, false.
		/// </returns>
		public bool IsDBNull(IDataReader dataReader,int i)
		{
			return dataReader.IsDBNull(i);
		}
		
		/// <summary>
		/// Gets the value of column i in its native format.
		/// </summary>
		/// <param name="dataReader"></param>
		/// <param name="i"></param>
		/// <returns>
		/// The value of the specified column.
		/// </returns>
		public object GetValue(IDataReader dataReader,int i)
		{
			return dataReader.GetValue(i);
		}
		
		/// <summary>
		/// Gets values into values array.
		/// </summary>
		/// <param name="dataReader"></param>
		/// <returns>
		/// The array of values.
		/// </returns>
		public object[] GetValues(IDataReader dataReader)
		{
			object[] values = new object[dataReader.FieldCount];
			dataReader.GetValues(values);
			return values;
		}
		
		/// <summary>
		/// Gets next values into returning object array.
		/// </summary>
		/// <param name="dataReader"></param>
		/// <param name="maxCount">
		/// The maximum count of array.
		/// </param>
		public object[][] GetNextValues(IDataReader dataReader, int maxCount)
		{
			List<object[]> ls = new List<object[]>();
			for(int i=0;i<maxCount;i++)
			{
				if(dataReader.Read())
					ls.Add(GetValues(dataReader));
				else
					break;
			}

			return ls.ToArray();
		}
		
		/// <summary>
		/// Closes the IDataReader object.
		/// </summary>
		/// <param name="dataReader"></param>
		public void Close(IDataReader dataReader)
		{
			dataReader.Close();
		}

		#endregion

		#region 用于IDbConnection类型的方法
		/// <summary>
		/// 创建一个IDbConnection类型的Connection对象.
		/// </summary>
		/// <returns>IDbConnection类型的Connection对象</returns>
		private IDbConnection NewIDbConnection(string connectionString)
		{
			IDbConnection connection = NewIDbConnection();
			connection.ConnectionString = connectionString;
			return connection;
		}

		/// <summary>
		/// 创建一个IDbConnection类型的Connection对象.
		/// </summary>
		/// <returns>IDbConnection类型的Connection对象</returns>
		private IDbConnection NewIDbConnection()
		{
			switch (this._DbKind)
			{
				case DbKinds.Odbc:
					return new OdbcConnection();
				case DbKinds.OleDb:
					return new OleDbConnection();
				case DbKinds.Sql:
					return new SqlConnection();
				default:
					throw new Exception("无法处理的数据库类型");
			}
		}

		/// <summary>
		/// 返回一个IDbConnection对象
		/// </summary>
		/// <returns>IDbConnection</returns>
		public IDbConnection GetIDbConnection()
		{
			return NewIDbConnection(this._ConnectionString);
		}

        /// <summary>
        /// Creates a System.Data.IDbCommand object.
        /// </summary>
        /// <param name="connection">
        /// A System.Data.IDbConnection object.
        /// </param>
        /// <returns>A System.Data.IDbCommand object.</returns>
        public IDbCommand CreateCommand(IDbConnection connection)
        {
            IDbCommand cmd = connection.CreateCommand();

            return cmd;
        }

        /// <summary>
        /// Creates a System.Data.IDbCommand object.
        /// </summary>
        /// <param name="cmdText">
        /// Text of the query.
        /// </param>
        /// <param name="connection">
        /// A System.Data.IDbConnection object.
        /// </param>
        /// <returns>A System.Data.IDbCommand object.</returns>
        public IDbCommand CreateCommand(string cmdText,IDbConnection connection)
        {
            IDbCommand cmd = connection.CreateCommand();
            cmd.CommandText = cmdText;

            return cmd;
        }
        
        /// <summary>
        /// Creates a System.Data.IDbCommand object.
        /// </summary>
        /// <param name="cmdText">
        /// Text of the query.
        /// </param>
        /// <param name="connection">
        /// A System.Data.IDbConnection object.
        /// </param>
        /// <param name="transaction">
        /// A System.Data.IDbTransaction object.
        /// </param>
        /// <returns>A System.Data.IDbCommand object.</returns>
        public IDbCommand CreateCommand(string cmdText, IDbConnection connection, IDbTransaction transaction)
        {
            IDbCommand cmd = connection.CreateCommand();
            cmd.CommandText = cmdText;
            cmd.Transaction = transaction;
            return cmd;
        }
		
		/// <summary>
		/// Opens a database connection with the settings 
		/// specified by the System.Data.IDbConnection.ConnectionString.
		/// </summary>
		/// <param name="connection">
		/// A System.Data.IDbConnection object.
		/// </param>
		public void Open(IDbConnection connection)
		{
			connection.Open();
		}

		/// <summary>
		/// Closes the connection to the database. 
		/// This is the preferred method of closing any open connection.
		/// </summary>
		/// <param name="connection">
		/// A System.Data.IDbConnection object.
		/// </param>
		public void Close(IDbConnection connection)
		{
			connection.Close();
		}
		
		#endregion

		#region 用于IDataParameter类型的方法
		
		/// <summary>
		/// 返回类型为IDbDataParameter参数头字符串
		/// </summary>
		public string ParameterHeader
		{
			get
			{
				switch(_DbKind)
				{
					case DbKinds.Odbc:
                    case DbKinds.OleDb:
                    case DbKinds.Sql:
                        return "@";
                    case DbKinds.Oracle:
                        return ":";
                    default:
                        return "@";
				}
			}
		}
		
		/// <summary>
		/// 创建一个IDbDataParameter类型的DataParameter对象.
		/// </summary>
		/// <returns>类型为IDbDataParameter类型的DataParameter对象.</returns>
		public IDbDataParameter NewIDbDataParameter()
		{
			switch (this._DbKind)
			{
				case DbKinds.Odbc:
					return new OdbcParameter();
				case DbKinds.OleDb:
					return new OleDbParameter();
				case DbKinds.Sql:
					return new SqlParameter();
				default:
					throw new Exception("无法处理的数据库类型");
			}
		}

		/// <summary>
		/// 创建一个IDbDataParameter类型的DataParameter对象.
		/// </summary>
		/// <param name="direction">参数类型</param>
		/// <param name="parameterName">参数名称</param>
		/// <param name="theValue">参数值</param>
		/// <returns>类型为IDbDataParameter类型的DataParameter对象.</returns>
		public IDbDataParameter NewIDbDataParameter(ParameterDirection direction,string parameterName, object theValue)
		{
			IDbDataParameter para = NewIDbDataParameter();
			para.Direction = direction;
			para.ParameterName = parameterName;
			para.Value = theValue;
			return para;
		}
		/// <summary>
		/// 创建一个IDbDataParameter类型的DataParameter对象.
		/// </summary>
		/// <param name="direction">参数类型</param>
		/// <param name="parameterName">参数名称</param>
		/// <param name="theValue">参数值</param>
		/// <param name="size">参数长度</param>
		/// <returns>类型为IDbDataParameter类型的DataParameter对象.</returns>
		public IDbDataParameter NewIDbDataParameter(ParameterDirection direction,string parameterName, object theValue,int size)
		{
			IDbDataParameter para = NewIDbDataParameter(direction,parameterName,theValue);
			para.Size = size;
			return para;
		}
		#endregion

		#region 用于IDbDataAdapter类型的方法
		/// <summary>
		/// 创建一个IDbDataAdapter类型的DataAdapter.
		/// </summary>
		/// <returns>类型为IDbDataAdapter类型的DataAdapter</returns>
		private IDbDataAdapter NewIDbDataAdapter()
		{
			switch (this._DbKind)
			{
				case DbKinds.Odbc:
					return new OdbcDataAdapter();
				case DbKinds.OleDb:
					return new OleDbDataAdapter();
				case DbKinds.Sql:
					return new SqlDataAdapter();
				default:
					throw new Exception("无法处理的数据库类型");
			}
		}
		
		/// <summary>
		/// 返回一个IDbDataAdapter对象
		/// </summary>
		/// <param name="selectCommandText"></param>
		/// <returns>IDbDataAdapter</returns>
		public IDbDataAdapter GetIDbDataAdapter(string selectCommandText)
		{
			return GetIDbDataAdapter(selectCommandText,false);
		}
		
		/// <summary>
		/// 返回一个IDbDataAdapter对象
		/// </summary>
		/// <param name="selectCommandText"></param>
		/// <param name="selectCommandOnly"></param>
		/// <returns>IDbDataAdapter</returns>
		public IDbDataAdapter GetIDbDataAdapter(string selectCommandText,bool selectCommandOnly)
		{
			IDbCommand cmd = NewIDbCommand();
			cmd.CommandText = selectCommandText;
			cmd.Connection = GetIDbConnection();
			IDbDataAdapter dataAdapter = NewIDbDataAdapter();
			dataAdapter.SelectCommand = cmd;
			if(!selectCommandOnly) BuildCommand(dataAdapter);
			return dataAdapter;
		}

		/// <summary>
		/// 返回一个IDbDataAdapter对象
		/// </summary>
		/// <param name="selectCommandText"></param>
		/// <param name="transaction"></param>
		/// <returns>IDbDataAdapter</returns>
		public IDbDataAdapter GetIDbDataAdapter(string selectCommandText,IDbTransaction transaction)
		{
			return GetIDbDataAdapter(selectCommandText,transaction,false);
		}

		/// <summary>
		/// 返回一个IDbDataAdapter对象
		/// </summary>
		/// <param name="selectCommandText"></param>
		/// <param name="transaction"></param>
		/// <param name="selectCommandOnly"></param>
		/// <returns>IDbDataAdapter</returns>
		public IDbDataAdapter GetIDbDataAdapter(string selectCommandText,IDbTransaction transaction,bool selectCommandOnly)
		{
			IDbCommand cmd = NewIDbCommand();
			cmd.CommandText = selectCommandText;
			cmd.Connection = transaction.Connection;
			cmd.Transaction = transaction;
			IDbDataAdapter dataAdapter = NewIDbDataAdapter();
			dataAdapter.SelectCommand = cmd;
			if(!selectCommandOnly) BuildCommand(dataAdapter);
			return dataAdapter;
		}

		/// <summary>
		/// 返回一个IDbDataAdapter对象
		/// </summary>
		/// <param name="selectCommand"></param>
		/// <returns>IDbDataAdapter</returns>
		public IDbDataAdapter GetIDbDataAdapter(IDbCommand selectCommand)
		{
			return GetIDbDataAdapter(selectCommand,false);
		}

		/// <summary>
		/// 返回一个IDbDataAdapter对象
		/// </summary>
		/// <param name="selectCommand"></param>
		/// <param name="selectCommandOnly"></param>
		/// <returns>IDbDataAdapter</returns>
		public IDbDataAdapter GetIDbDataAdapter(IDbCommand selectCommand,bool selectCommandOnly)
		{
			IDbDataAdapter dataAdapter = NewIDbDataAdapter();
			dataAdapter.SelectCommand = selectCommand;
			if(!selectCommandOnly) BuildCommand(dataAdapter);
			return dataAdapter;
		}

		/// <summary>
		/// 返回一个IDbDataAdapter对象
		/// </summary>
		/// <param name="spName"></param>
		/// <returns>IDbDataAdapter</returns>
		private IDbDataAdapter GetSPDataAdapter(string spName)
		{
			IDbConnection cnn = GetIDbConnection();
			IDbCommand cmd = NewIDbCommand(spName,cnn);
			cmd.CommandType = CommandType.StoredProcedure;
			return GetIDbDataAdapter(cmd,true);	
		}

		/// <summary>
		/// 返回一个IDbDataAdapter对象
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="transaction"></param>
		/// <returns>IDbDataAdapter</returns>
		private IDbDataAdapter GetSPDataAdapter(string spName, IDbTransaction transaction)
		{
			IDbConnection cnn = transaction.Connection;		
			IDbCommand cmd = NewIDbCommand(spName,cnn);
			cmd.Transaction = transaction;
			cmd.CommandType = CommandType.StoredProcedure;
			return GetIDbDataAdapter(cmd,true);	
		}

		/// <summary>
		/// 创建一个IDbCommandBuilder对象
		/// </summary>
		/// <param name="iDbDataAdapter"></param>
		private void BuildCommand(IDbDataAdapter iDbDataAdapter)
		{
			if(iDbDataAdapter is OdbcDataAdapter)
			{
				OdbcDataAdapter odbcDataAdapter = (OdbcDataAdapter)iDbDataAdapter;
				OdbcCommandBuilder custCB = new OdbcCommandBuilder();
				custCB.DataAdapter = odbcDataAdapter;
				odbcDataAdapter.InsertCommand = custCB.GetInsertCommand();
				odbcDataAdapter.UpdateCommand = custCB.GetUpdateCommand();
				odbcDataAdapter.DeleteCommand = custCB.GetDeleteCommand();
				return;
			}
			if(iDbDataAdapter is OleDbDataAdapter)
			{
				OleDbDataAdapter oleDbDataAdapter = (OleDbDataAdapter)iDbDataAdapter;
				OleDbCommandBuilder custCB = new OleDbCommandBuilder();
				custCB.DataAdapter = oleDbDataAdapter;
				oleDbDataAdapter.InsertCommand = custCB.GetInsertCommand();
				oleDbDataAdapter.UpdateCommand = custCB.GetUpdateCommand();
				oleDbDataAdapter.DeleteCommand = custCB.GetDeleteCommand();
				return;
			}
			if(iDbDataAdapter is SqlDataAdapter)
			{
				SqlDataAdapter sqlDataAdapter = (SqlDataAdapter)iDbDataAdapter;	
				SqlCommandBuilder custCB = new SqlCommandBuilder(sqlDataAdapter);
				sqlDataAdapter.InsertCommand = custCB.GetInsertCommand();
				sqlDataAdapter.UpdateCommand = custCB.GetUpdateCommand();
				sqlDataAdapter.DeleteCommand = custCB.GetDeleteCommand();
				return;
			}					
			throw new Exception("无法处理的数据库类型");
		}
		
		/// <summary>
		/// 填充DataTable.
		/// </summary>
		/// <param name="iDbDataAdapter"></param>
		/// <param name="dataTable"></param>
		/// <returns></returns>
		private int Fill(IDbDataAdapter iDbDataAdapter, DataTable dataTable)
		{
			if(iDbDataAdapter is OdbcDataAdapter)
			{
				OdbcDataAdapter odbcDataAdapter = (OdbcDataAdapter)iDbDataAdapter;	
				return odbcDataAdapter.Fill(dataTable);	
			}
			if(iDbDataAdapter is OleDbDataAdapter)
			{
				OleDbDataAdapter oleDbDataAdapter = (OleDbDataAdapter)iDbDataAdapter;	
				return oleDbDataAdapter.Fill(dataTable);	
			}
			if(iDbDataAdapter is SqlDataAdapter)
			{
				SqlDataAdapter sqlDataAdapter = (SqlDataAdapter)iDbDataAdapter;	
				return sqlDataAdapter.Fill(dataTable);	
			}
			throw new Exception("无法处理的数据库类型");	
		}
		
		/// <summary>
		/// 填充DataSet.
		/// </summary>
		/// <param name="iDbDataAdapter"></param>
		/// <param name="dataSet"></param>
		/// <param name="srcTable"></param>
		/// <returns></returns>
		private int Fill(IDbDataAdapter iDbDataAdapter, DataSet dataSet,string srcTable)
		{
			if(iDbDataAdapter is OdbcDataAdapter)
			{
				OdbcDataAdapter odbcDataAdapter = (OdbcDataAdapter)iDbDataAdapter;	
				return odbcDataAdapter.Fill(dataSet,srcTable);	
			}
			if(iDbDataAdapter is OleDbDataAdapter)
			{
				OleDbDataAdapter oleDbDataAdapter = (OleDbDataAdapter)iDbDataAdapter;	
				return oleDbDataAdapter.Fill(dataSet,srcTable);	
			}
			if(iDbDataAdapter is SqlDataAdapter)
			{
				SqlDataAdapter sqlDataAdapter = (SqlDataAdapter)iDbDataAdapter;	
				return sqlDataAdapter.Fill(dataSet,srcTable);	
			}
			throw new Exception("无法处理的数据库类型");	
		}
		
		/// <summary>
		/// 从从一个起始记录开始，按指定记录最大值返回一个DataTable.
		/// </summary>
		/// <param name="iDbDataAdapter"></param>
		/// <param name="startRecord"></param>
		/// <param name="maxRecords"></param>
		/// <param name="dataTables"></param>
		/// <returns></returns>
		private int Fill(IDbDataAdapter iDbDataAdapter,int startRecord, int maxRecords, params DataTable[] dataTables)
		{
			if(iDbDataAdapter is OdbcDataAdapter)
			{
				OdbcDataAdapter odbcDataAdapter = (OdbcDataAdapter)iDbDataAdapter;	
				return odbcDataAdapter.Fill(startRecord,maxRecords,dataTables);	
			}
			if(iDbDataAdapter is OleDbDataAdapter)
			{
				OleDbDataAdapter oleDbDataAdapter = (OleDbDataAdapter)iDbDataAdapter;	
				return oleDbDataAdapter.Fill(startRecord,maxRecords,dataTables);	
			}
			if(iDbDataAdapter is SqlDataAdapter)
			{
				SqlDataAdapter sqlDataAdapter = (SqlDataAdapter)iDbDataAdapter;	
				return sqlDataAdapter.Fill(startRecord,maxRecords,dataTables);	
			}
			throw new Exception("无法处理的数据库类型");
		}
		
		/// <summary>
		/// 返回数据所需要的架构.
		/// </summary>
		/// <param name="iDbDataAdapter"></param>
		/// <param name="dataTable"></param>
		/// <returns></returns>
		private static DataTable FillSchema(IDbDataAdapter iDbDataAdapter,DataTable dataTable)
		{
			if(iDbDataAdapter is OdbcDataAdapter)
			{
				OdbcDataAdapter odbcDataAdapter = (OdbcDataAdapter)iDbDataAdapter;	
				return odbcDataAdapter.FillSchema(dataTable,SchemaType.Source);	
			}
			if(iDbDataAdapter is OleDbDataAdapter)
			{
				OleDbDataAdapter oleDbDataAdapter = (OleDbDataAdapter)iDbDataAdapter;	
				return oleDbDataAdapter.FillSchema(dataTable,SchemaType.Source);	
			}
			if(iDbDataAdapter is SqlDataAdapter)
			{
				SqlDataAdapter sqlDataAdapter = (SqlDataAdapter)iDbDataAdapter;	
				return sqlDataAdapter.FillSchema(dataTable,SchemaType.Source);	
			}	
			throw new Exception("无法处理的数据库类型");
		}	
		
		/// <summary>
		/// 更新数据集.
		/// </summary>
		/// <param name="iDbDataAdapter"></param>
		/// <param name="dataSet"></param>
		/// <returns></returns>
		private int Update(IDbDataAdapter iDbDataAdapter,DataSet dataSet)
		{
			if(iDbDataAdapter is OdbcDataAdapter)
			{
				OdbcDataAdapter odbcDataAdapter = (OdbcDataAdapter)iDbDataAdapter;	
				return odbcDataAdapter.Update(dataSet);	
			}
			if(iDbDataAdapter is OleDbDataAdapter)
			{
				OleDbDataAdapter oleDbDataAdapter = (OleDbDataAdapter)iDbDataAdapter;	
				return oleDbDataAdapter.Update(dataSet);	
			}
			if(iDbDataAdapter is SqlDataAdapter)
			{
				SqlDataAdapter sqlDataAdapter = (SqlDataAdapter)iDbDataAdapter;	
				return sqlDataAdapter.Update(dataSet);	
			}
			throw new Exception("无法处理的数据库类型");
		}
		
		/// <summary>
		/// 更新数据集.
		/// </summary>
		/// <param name="iDbDataAdapter"></param>
		/// <param name="dataSet"></param>
		/// <param name="srcTable"></param>
		/// <returns></returns>
		private int Update(IDbDataAdapter iDbDataAdapter,DataSet dataSet,string srcTable)
		{
			if(iDbDataAdapter is OdbcDataAdapter)
			{
				OdbcDataAdapter odbcDataAdapter = (OdbcDataAdapter)iDbDataAdapter;	
				return odbcDataAdapter.Update(dataSet,srcTable);	
			}
			if(iDbDataAdapter is OleDbDataAdapter)
			{
				OleDbDataAdapter oleDbDataAdapter = (OleDbDataAdapter)iDbDataAdapter;	
				return oleDbDataAdapter.Update(dataSet,srcTable);	
			}
			if(iDbDataAdapter is SqlDataAdapter)
			{
				SqlDataAdapter sqlDataAdapter = (SqlDataAdapter)iDbDataAdapter;	
				return sqlDataAdapter.Update(dataSet,srcTable);	
			}
			throw new Exception("无法处理的数据库类型");
		}
		
		/// <summary>
		/// 返回一个数据集.
		/// </summary>
		/// <param name="dataSet"></param>
		/// <param name="srcTable"></param>
		/// <param name="selectCommandText"></param>
		/// <returns></returns>
		private int DoFill(DataSet dataSet, string srcTable, string selectCommandText)
		{
			switch (this._DbKind)
			{
				case DbKinds.Odbc:
					OdbcDataAdapter odbcDataAdapter = new OdbcDataAdapter(selectCommandText,this._ConnectionString);	
					return odbcDataAdapter.Fill(dataSet,srcTable);	
						
				case DbKinds.OleDb:
					OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(selectCommandText,this._ConnectionString);					
					return oleDbDataAdapter.Fill(dataSet,srcTable);

				case DbKinds.Sql:
					SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(selectCommandText,this._ConnectionString);					
					return sqlDataAdapter.Fill(dataSet,srcTable);
						
				default:
					throw new Exception("无法处理的数据库类型");
			}
		}
		/// <summary>
		/// 返回一个数据集.
		/// </summary>
		/// <param name="dataSet"></param>
		/// <param name="srcTable"></param>
		/// <returns></returns>
		private int DoFill(DataSet dataSet, string srcTable)
		{		
			return DoFill(dataSet,srcTable,"SELECT * FROM " + srcTable);
		}
		#endregion

		#region 用于IDbTransaction类型的方法

		/// <summary>
		/// Commit the database transaction.
		/// </summary>
		/// <param name="transaction"></param>
		public void Commit(IDbTransaction transaction)
		{
			transaction.Commit();
		}
		
		/// <summary>
		/// Roll back a transaction from a pending state.
		/// </summary>
		/// <param name="transaction"></param>
		public void RollBack(IDbTransaction transaction)
		{			
			transaction.Rollback();
		}

		/// <summary>
		///  Begins a database transaction.
		/// </summary>
		/// <param name="connection"></param>
		/// <returns>
		/// A System.Data.IDbTransaction object representing the new transaction.
		/// </returns>
		public IDbTransaction BeginTransaction(IDbConnection connection)
		{
			IDbTransaction transaction = connection.BeginTransaction();
			return transaction;
		}
		
		/// <summary>
		/// Begins a database transaction with the specified System.Data.IsolationLevel value.
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="il"></param>
		/// <returns>A System.Data.IDbTransaction object representing the new transaction.</returns>
		public IDbTransaction BeginTransaction(IDbConnection connection, IsolationLevel il)
		{
			IDbTransaction transaction = connection.BeginTransaction(il);
			return transaction;
		}

		#endregion
		
		#region 用于IDbCommand类型的方法
		/// <summary>
		/// 创建一个IDbCommand对象.
		/// </summary>
		/// <returns>IDbCommand对象</returns>
		private IDbCommand NewIDbCommand()
		{
			IDbCommand cmd ;
			switch (this._DbKind)
			{
				case DbKinds.Odbc:
					cmd= new OdbcCommand();
					break;
				case DbKinds.OleDb:
					cmd =new OleDbCommand();
					break;
				case DbKinds.Sql:
					cmd= new SqlCommand();
					break;
				default:
					throw new Exception("无法处理的数据库类型");
			}
			cmd.CommandTimeout = 0;
			return cmd;

		}

		/// <summary>
		/// 创建一个IDbCommand对象
		/// </summary>
		/// <param name="cmdText"></param>
		/// <param name="transaction"></param>
		/// <returns>IDbCommand</returns>
		public IDbCommand NewIDbCommand(string cmdText,IDbTransaction transaction)
		{			
			IDbCommand cmd = NewIDbCommand();
			cmd.CommandText = cmdText;
			cmd.Connection = transaction.Connection;
			cmd.Transaction = transaction;
			return cmd;
		}

		/// <summary>
		/// 创建一个IDbCommand对象
		/// </summary>
		/// <param name="cmdText"></param>
		/// <param name="connection"></param>
		/// <returns>IDbCommand</returns>
		public IDbCommand NewIDbCommand(string cmdText,IDbConnection connection)
		{			
			IDbCommand cmd = NewIDbCommand();
			cmd.CommandText = cmdText;
			cmd.Connection = connection;
			return cmd;
		}
	
		/// <summary>
		/// Executes an Transact-SQL statement against the connection and 
		/// returns the number of rows affected.
		/// Executes a Command that does not return any rows (such as an INSERT, DELETE, UPDATE, or SET statement). 
		/// </summary>
		/// <param name="command">
		/// A System.Data.IDbCommand object.
		/// </param>
		/// <returns>
		/// The number of rows affected.
		/// </returns>
		public int ExecuteNonQuery(IDbCommand command)
		{
			return command.ExecuteNonQuery();
		}

		/// <summary>
		/// Executes an Transact-SQL statement against the connection and 
		/// returns the number of rows affected.
		/// Executes a Command that does not return any rows (such as an INSERT, DELETE, UPDATE, or SET statement). 
		/// </summary>
		/// <param name="command">
		/// A System.Data.IDbCommand object.
		/// </param>
		/// <param name="transaction">
		/// A System.Data.IDbTransaction object.
		/// </param>
		/// <returns>
		/// The number of rows affected.
		/// </returns>
		public int ExecuteNonQuery(IDbCommand command, IDbTransaction transaction)
		{
			command.Connection = transaction.Connection;
			command.Transaction = transaction;
			return command.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Sends the Connection to the Database and builds a IDataReader using one of the CommandBehavior values.
		/// </summary>
		/// <param name="command">
		/// A System.Data.IDbCommand object.
		/// </param>
		/// <returns>
		/// An IDataReader object.
		/// </returns>
		public IDataReader ExecuteReader(IDbCommand command)
		{
			return command.ExecuteReader();
		}
		
		/// <summary>
		/// Sends the Connection to the Database and builds a IDataReader using one of the CommandBehavior values.
		/// </summary>
		/// <param name="command">
		/// A System.Data.IDbCommand object.
		/// </param>
		/// <param name="behavior">
		/// One of the values is a bitwise combination of the CommandBehavior values.
		/// </param>
		/// <returns>
		/// An IDataReader object.
		/// </returns>
		public IDataReader ExecuteReader(IDbCommand command, CommandBehavior behavior)
		{
			return command.ExecuteReader(behavior);
		}
		
		/// <summary>
		/// Executes the command text against the connection.
		/// </summary>
		/// <param name="command">
		/// An IDbCommand object.
		/// </param>
		/// <returns>
		/// The first column of the first row in the result set.
		/// </returns>
		public object ExecuteScalar(IDbCommand command)
		{
			return command.ExecuteScalar();
		}
		
		#endregion
	}
}
