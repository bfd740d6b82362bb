/*
 * Base class for the data objects. Its constructor builds an OLE DB connection string from the
 * application's physical root and the PATH application setting. It keeps the string privately for
 * its own methods and also exposes it as Connection for subclasses that open their own
 * connections. Each method creates a new connection per call. RecordCount returns a scalar,
 * SqlFunction runs a non-query, GetDataReader returns an open reader tied to its connection,
 * GetDataSet and GetPageDataSet fill a DataSet, and IsExist tests for at least one row.
 */
using System;
using System.Web;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlTypes;
using System.Configuration;

namespace ePage
{
	public class DataBase
	{
		#region 基类

		/// <summary>
		/// Subclasses such as CInfo and CProduct copy this value in their constructors.
		/// </summary>
		public string Connection=null;

		private string m_dbConnection=null;

		#region	构造函数

		public DataBase()
		{
			// A root ending in \site\ with PATH set to data\x.mdb gives a Data Source of
			// \site\data\x.mdb under that root. HttpContext.Current must exist, so these objects
			// can only be built during a web request.
			m_dbConnection="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Request.PhysicalApplicationPath+ConfigurationSettings.AppSettings["PATH"];
			Connection="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Request.PhysicalApplicationPath+ConfigurationSettings.AppSettings["PATH"];
			if(m_dbConnection == null)
				throw new Exception("Error-> DSN not set in Config.web");
		}	
		#endregion		

		#region		公共函数
		public int RecordCount(string countCmd)
		{
			int nRowCount=0;
			OleDbConnection cn = new OleDbConnection(m_dbConnection);

			if(cn.State == ConnectionState.Open)
				cn.Close();
			OleDbCommand cmd = new OleDbCommand(countCmd, cn);
			try
			{
				cmd.Connection.Open();
				// The unboxing cast needs an Int32 result. A null scalar, as from a query with no
				// rows, or another numeric type makes it throw, and the error is wrapped below.
				nRowCount= (int) cmd.ExecuteScalar();
			}
			catch(Exception err)
			{
				throw new Exception("Error in Record:RecordCount()-> "+err.ToString());
			}
			finally
			{
				cmd.Dispose();
				cn.Close();
				cn.Dispose();
			}
			return nRowCount;
		}
		/// <summary>
		/// Returns true on success; every failure is thrown instead, so the result is never false.
		/// </summary>
		public bool SqlFunction(string sqlStr)
		{
			OleDbConnection m_SqlConnection = new OleDbConnection(m_dbConnection);
			OleDbCommand m_SqlCommand = new OleDbCommand(sqlStr,m_SqlConnection);
			if(m_SqlConnection.State == ConnectionState.Open)
				m_SqlConnection.Close();
			try
			{
				m_SqlConnection.Open();
				m_SqlCommand.ExecuteNonQuery();
	
			}
			catch(Exception err)
			{
				throw new Exception("Error in CInfo:SqlFunction()-> "+err.ToString());
				
			}
			finally
			{
				m_SqlCommand.Dispose();
				m_SqlConnection.Close();
				m_SqlConnection.Dispose();
				
			}
			return true;
		}
		/// <summary>
		/// The caller owns the returned reader. Because of CloseConnection, closing the reader also
		/// closes the connection. A failure to open is wrapped in a new Exception, while a failure
		/// in ExecuteReader closes the connection and rethrows the original exception.
		/// </summary>
		public OleDbDataReader GetDataReader(string selectCmd)
		{
			OleDbDataReader myReader;
			OleDbConnection cn = new OleDbConnection(m_dbConnection);
			if(cn.State == ConnectionState.Open)
				cn.Close();
			OleDbCommand cmd = new OleDbCommand(selectCmd, cn);
			try
			{
				cmd.Connection.Open();
			}
			catch(Exception err)
			{
				throw new Exception("Error in r>:GetDataReader()-> "+err.ToString());
			}
			try
			{
				myReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch
			{
				cn.Close();
				throw;
			}
			return myReader;
		}


		/// <summary>
		/// The adapter opens and closes the connection itself during Fill, and the result is stored
		/// under the table name Table0.
		/// </summary>
		public DataSet GetDataSet(string selectCmd,string Table0)
		{
			DataSet theDS = null;
			OleDbConnection cn = new OleDbConnection(m_dbConnection);
			if(cn.State == ConnectionState.Open)
				cn.Close();
			OleDbDataAdapter sqlDA = new OleDbDataAdapter(selectCmd, cn);
			try
			{
				theDS = new DataSet();
				sqlDA.Fill(theDS, Table0);
			}
			catch(Exception err)
			{
				throw new Exception("Error in err:GetDataSet()-> "+err.ToString());
			}
			finally
			{
				sqlDA.Dispose();
				cn.Close();
				cn.Dispose();
				GC.Collect(GC.MaxGeneration);//使用垃圾回收机
			}
			return theDS;
		}

		public DataSet GetPageDataSet(string selectCmd,int PageSize,int CurrentPageIndex,string Table0)
		{
			DataSet theDS = null;
			OleDbConnection cn = new OleDbConnection(m_dbConnection);
			if(cn.State == ConnectionState.Open)
				cn.Close();
			OleDbDataAdapter sqlDA = new OleDbDataAdapter(selectCmd, cn);

			try
			{
				theDS = new DataSet();
				// Pages are numbered from 1: PageSize 10 with page 3 skips 20 rows and takes 10.
				// Page 0 gives a negative start, so Fill throws and the error is wrapped.
				sqlDA.Fill(theDS,PageSize*(CurrentPageIndex-1),PageSize,Table0);
			}
			catch(Exception err)
			{
				throw new Exception("Error in CNews:GetDataSet()-> "+err.ToString());
			}
			finally
			{
				sqlDA.Dispose();
				cn.Close();
				cn.Dispose();
				GC.Collect(GC.MaxGeneration);//使用垃圾回收机
			}
			return theDS;
		}
		/// <summary>
		/// Returns true when the query yields at least one row; the row's values are not read.
		/// </summary>
		public bool IsExist(string sql)
		{	
			bool Flag=false;
			OleDbConnection m_SqlConnection = new OleDbConnection(m_dbConnection);
			OleDbCommand m_SqlCommand = new OleDbCommand(sql,m_SqlConnection);
			if(m_SqlConnection.State==ConnectionState.Open)
				m_SqlConnection.Close();
			try
			{
				m_SqlCommand.Connection.Open();
				OleDbDataReader m_SqlDataReader = m_SqlCommand.ExecuteReader();
				if(m_SqlDataReader.Read())
					Flag=true;
				
			}
				
			catch(Exception err)
			{
				throw new Exception("Error in IsExist:GetDataReader()-> "+err.ToString());
			}
			finally
			{
				m_SqlConnection.Close();
				m_SqlConnection.Dispose();
			}
			return Flag;
		}
		#endregion

		#endregion
	}
}
