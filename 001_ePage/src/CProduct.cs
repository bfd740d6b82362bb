/*
 * Holds one Product record with its own query methods. The constructor copies the inherited
 * connection string, and the setters dbConnection, dbSelect and dbDelete can replace that string
 * or the default SQL. Select fetches one row, by id or with the dbSelect query, and fills the
 * fields through ReadDataReader. Delete removes a row by id or runs the dbDelete statement. Both
 * open their own connection, close it in a finally block and rethrow errors wrapped in a new
 * Exception that names the method.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlTypes;




namespace ePage
{
	public class CProduct:DataBase
	{
		#region 构造函数
		public CProduct()
		{
			
			// The base constructor runs first, so Connection already holds the built string.
			m_dbConnection=Connection;
		}
		#endregion

		#region 字段
		private int m_id;
		private	string m_ProductName;
		private	string m_Price;
		private	string m_Content;
		private int				m_ptype;
		private string				m_SImage;
		private string				m_BImage;
		

		private string m_dbConnection=null;
		/// <summary>
		/// A null field means the default statement is used; once set, the replacement applies to
		/// every later call on this instance.
		/// </summary>
		private string m_dbSelect=null;
		private string m_dbDelete=null;
		private string m_dbRecordCount=null;

		private DateTime		m_AddTime;
		
		#endregion	

		#region 公共属性

		public int id
		{
			get{return m_id;}
			set{m_id = value;}
		}

		public string ProductName
		{
			get{return m_ProductName;}
			set{m_ProductName = value;}
		}
		public string Price
		{
			get{return m_Price;}
			set{m_Price = value;}
		}
		public string Content
		{
			get{return m_Content;}
			set{m_Content = value;}
		}
	
		public int ptype
		{
			get{return m_ptype;}
			set{m_ptype = value;}
		}
		/// <summary>
		/// img2 is backed by m_SImage and img1 by m_BImage, matching the img2 and img1 columns read
		/// in ReadDataReader.
		/// </summary>
		public string img2
		{
			get{return m_SImage;}
			set{m_SImage = value;}
		}
		public string img1
		{
			get{return m_BImage;}
			set{m_BImage = value;}
		}
		public DateTime AddTime
		{
			get{return m_AddTime;}
			set{m_AddTime = value;}
		}
	
	
		

		public string dbConnection
		{
			set{m_dbConnection = value;}
		}
		public string dbSelect
		{
			set{m_dbSelect = value;}
		}
		public string dbDelete
		{
			set{m_dbDelete = value;}
		}
		public string dbRecordCount
		{
			set{m_dbRecordCount = value;}
		}
		#endregion

		#region 数据处理函数

		private void SetParameters(OleDbCommand m_SqlCommand,bool DoAdd)
		{
		}
		
		/// <summary>
		/// Copies the current row into the fields, so the caller must already have had Read return
		/// true. DBNull columns leave their fields unchanged. ptype and AddTime are parsed from
		/// text, so bad text throws and the date depends on the culture.
		/// </summary>
		private void ReadDataReader(OleDbDataReader m_SqlDataReader)
		{
				if(!Convert.IsDBNull(m_SqlDataReader["id"]))
					m_id=Convert.ToInt32(m_SqlDataReader["id"].ToString());
				if(!Convert.IsDBNull(m_SqlDataReader["ProductName"]))
					m_ProductName=m_SqlDataReader["ProductName"].ToString();
				if(!Convert.IsDBNull(m_SqlDataReader["Price"]))
					m_Price=m_SqlDataReader["Price"].ToString();
				if(!Convert.IsDBNull(m_SqlDataReader["Content"]))
					m_Content=m_SqlDataReader["Content"].ToString();
				if(!Convert.IsDBNull(m_SqlDataReader["ptype"]))
					m_ptype=Convert.ToInt32(m_SqlDataReader["ptype"].ToString());
				if(!Convert.IsDBNull(m_SqlDataReader["img2"]))
					m_SImage=m_SqlDataReader["img2"].ToString();
				if(!Convert.IsDBNull(m_SqlDataReader["img1"]))
					m_BImage=m_SqlDataReader["img1"].ToString();
				
				
				if(!Convert.IsDBNull(m_SqlDataReader["AddTime"]))
					m_AddTime=Convert.ToDateTime(m_SqlDataReader["AddTime"].ToString());
		}
		#endregion

		#region 公共函数

		/// <summary>
		/// The default query uses m_id; id 3 gives "SELECT * FROM Product WHERE Id=3". Returns true
		/// only when a row was read and copied.
		/// </summary>
		public bool Select()
		{
			bool Flag=false;
			string CmdString="SELECT * FROM Product WHERE Id="+m_id;
			if(m_dbSelect!=null) 
				CmdString=m_dbSelect;

		

			OleDbConnection m_SqlConnection = new OleDbConnection(m_dbConnection);
			OleDbCommand m_SqlCommand = new OleDbCommand(CmdString,m_SqlConnection);
			
			m_SqlCommand.Parameters.Add(new OleDbParameter("?m_Id",SqlDbType.Int));
			m_SqlCommand.Parameters["?m_Id"].Value=m_id;

			try
			{
				m_SqlCommand.Connection.Open();
				
				OleDbDataReader m_SqlDataReader = m_SqlCommand.ExecuteReader();
				if(m_SqlDataReader.Read())
				{
					Flag=true;
					// The row is copied while the reader is still open, before it is closed below.
					ReadDataReader(m_SqlDataReader);
				}
				m_SqlDataReader.Close();
				
			}
			
			catch(Exception err)
			{
				// The message keeps the full original exception text, but the exception type
				// becomes a plain Exception.
				throw new Exception("Error in CProduct:Select()-> "+err.ToString());
			}
			finally
			{
				// The finally block releases the command and connection on success and on failure.
				m_SqlCommand.Dispose();
			    m_SqlConnection.Close();
				m_SqlConnection.Dispose();
			}
			return Flag;
		}
		
		public void Delete()
		{
			// The default deletes by m_id, and a dbDelete value replaces the statement entirely.
			// The affected row count is not returned.
			string sqlstr="DELETE from Product where id="+m_id;
			if(m_dbDelete!=null) sqlstr=m_dbDelete;
			OleDbConnection m_SqlConnection = new OleDbConnection(m_dbConnection);
			OleDbCommand m_SqlCommand = new OleDbCommand(sqlstr,m_SqlConnection);
	
			m_SqlCommand.Parameters.Add(new OleDbParameter("?m_id",SqlDbType.Int));
			m_SqlCommand.Parameters["?m_id"].Value=m_id;

			try
			{
				m_SqlCommand.Connection.Open();
				m_SqlCommand.ExecuteNonQuery();
	
			}
				
			catch(Exception err)
			{
				throw new Exception("Error in CProduct:Delete()-> "+err.ToString());
				
			}
			finally
			{
				m_SqlCommand.Dispose();
				m_SqlConnection.Close();
				m_SqlConnection.Dispose();
				
			}
		}

		#endregion
	}
}
