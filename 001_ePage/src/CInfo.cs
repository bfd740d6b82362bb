/*
 * Holds one Info record and runs its own queries against it. The constructor copies the inherited
 * connection string, and the setters dbConnection, dbSelect and dbDelete can replace that string
 * or the default SQL. Select loads one row into the fields and reports whether a row was found.
 * GetSkin loads Title and Content from the first row whose type is 'Skin', and Delete removes a
 * row by id. Each of these methods opens and closes its own connection and wraps any error in a
 * new Exception that names the method.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlTypes;




namespace ePage
{
	public class CInfo:DataBase
	{
		#region 字段
		private int				m_id;
		private	string				m_Title;
		private string				m_Content;
		private DateTime		m_AddTime;
		private string				m_TabID;


		private string			m_dbConnection=null;
		/// <summary>
		/// While null the default query is used; once set, the replacement is used by every later
		/// Select or Delete on this instance.
		/// </summary>
		private string			m_dbSelect=null;
		private string			m_dbDelete=null;
		private string			m_dbRecordCount=null;

		#endregion

		#region 构造函数

		public CInfo()
		{
			// The base constructor has already run, so Connection holds the built connection
			// string here.
			m_dbConnection=Connection;
		}
	

		#endregion	

		#region 公共属性

		public int id
		{
			get{return m_id;}
			set{m_id = value;}
		}

		public string Title
		{
			get{return m_Title;}
			set{m_Title = value;}
		}
		public string Content
		{
			get{return m_Content;}
			set{m_Content= value;}
		}
	
		public DateTime AddTime
		{
			get{return m_AddTime;}
			set{m_AddTime = value;}
		}
	
		/// <summary>
		/// TabID is kept as text here, and the column value is stored through ToString.
		/// </summary>
		public string TabID
		{
			get{return m_TabID;}
			set{m_TabID = value;}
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

		#region	私有函数
		private void ReadDataReader(OleDbDataReader m_SqlDataReader)
		{
				if(!Convert.IsDBNull(m_SqlDataReader["id"]))
					m_id=Convert.ToInt32(m_SqlDataReader["id"].ToString());
				if(!Convert.IsDBNull(m_SqlDataReader["Title"]))
					m_Title=m_SqlDataReader["Title"].ToString();
				if(!Convert.IsDBNull(m_SqlDataReader["Content"]))
					m_Content=m_SqlDataReader["Content"].ToString();
				if(!Convert.IsDBNull(m_SqlDataReader["AddTime"]))
					m_AddTime=Convert.ToDateTime(m_SqlDataReader["AddTime"].ToString());
				if(!Convert.IsDBNull(m_SqlDataReader["TabID"]))
					m_TabID=m_SqlDataReader["TabID"].ToString();
		}
		#endregion

		#region 公共函数

		/// <summary>
		/// The default query uses m_id, so set id first; id 7 gives "SELECT * FROM Info WHERE
		/// id=7". Returns true only when a row is read, and DBNull columns keep their earlier
		/// values.
		/// </summary>
		public bool Select()
		{
			bool Flag=false;
			string CmdString="SELECT * FROM Info WHERE id="+m_id;
			if(m_dbSelect!=null) 
				CmdString=m_dbSelect;
			OleDbConnection m_SqlConnection = new OleDbConnection(m_dbConnection);
			OleDbCommand m_SqlCommand = new OleDbCommand(CmdString,m_SqlConnection);
			

			try
			{
				m_SqlCommand.Connection.Open();
				OleDbDataReader m_SqlDataReader = m_SqlCommand.ExecuteReader();
				if(m_SqlDataReader.Read())
				{
					Flag=true;
					if(!Convert.IsDBNull(m_SqlDataReader["id"]))
						m_id=Convert.ToInt32(m_SqlDataReader["id"].ToString());
					if(!Convert.IsDBNull(m_SqlDataReader["Title"]))
						m_Title=m_SqlDataReader["Title"].ToString();
					if(!Convert.IsDBNull(m_SqlDataReader["Content"]))
						m_Content=m_SqlDataReader["Content"].ToString();
					if(!Convert.IsDBNull(m_SqlDataReader["AddTime"]))
						m_AddTime=Convert.ToDateTime(m_SqlDataReader["AddTime"].ToString());
					if(!Convert.IsDBNull(m_SqlDataReader["TabID"]))
						m_TabID=m_SqlDataReader["TabID"].ToString();
				}
				m_SqlDataReader.Close();
			}
			catch(Exception err)
			{
				// The original exception's full text is kept in the message, but callers receive a
				// plain Exception.
				throw new Exception("Error in CInfo:Select()-> "+err.ToString());
			}
			finally
			{
				// The finally block closes and disposes the connection whether or not the read
				// succeeded.
				m_SqlCommand.Dispose();
				m_SqlConnection.Close();
				m_SqlConnection.Dispose();
			}
			return Flag;
		}
		public void GetSkin()
		{
			// No id is needed; only the first matching row is read. With no match, Title and
			// Content stay unchanged.
			string CmdString="SELECT Title,Content FROM Info WHERE type='Skin'";
			OleDbConnection m_SqlConnection = new OleDbConnection(m_dbConnection);
			OleDbCommand m_SqlCommand = new OleDbCommand(CmdString,m_SqlConnection);
			

			try
			{
				m_SqlCommand.Connection.Open();
				OleDbDataReader m_SqlDataReader = m_SqlCommand.ExecuteReader();
				if(m_SqlDataReader.Read())
				{
					// There is no DBNull check here; DBNull.ToString gives an empty string, so a
					// null column clears the field.
					m_Title=m_SqlDataReader["Title"].ToString();
					m_Content=m_SqlDataReader["Content"].ToString();
				}
				m_SqlDataReader.Close();
			}
			catch(Exception err)
			{
				throw new Exception("Error in CInfo:Select()-> "+err.ToString());
			}
			finally
			{
				m_SqlCommand.Dispose();
				m_SqlConnection.Close();
				m_SqlConnection.Dispose();
			}
		}
		public void Delete()
		{
			// The default deletes by m_id; a dbDelete value replaces it entirely and no row count
			// is returned.
			string sqlstr="DELETE from Info where id="+m_id;
			if(m_dbDelete!=null) sqlstr=m_dbDelete;
			OleDbConnection m_SqlConnection = new OleDbConnection(m_dbConnection);
			OleDbCommand m_SqlCommand = new OleDbCommand(sqlstr,m_SqlConnection);
	
			try
			{
				m_SqlCommand.Connection.Open();
				m_SqlCommand.ExecuteNonQuery();
	
			}
			catch(Exception err)
			{
				throw new Exception("Error in CInfo:Delete()-> "+err.ToString());
				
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
