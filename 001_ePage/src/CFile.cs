/*
 * Holds one file record whose fields mirror its table columns. Select runs a query supplied by the
 * caller through the inherited GetDataReader and copies the first row into the fields. Columns
 * that are DBNull are skipped, so those fields keep whatever value they had before. No SQL is
 * built in this class.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlTypes;

namespace ePage
{
	public class CFile:DataBase
	{
		#region 字段
		private int m_id;
		private int m_TabID;
		private string m_Name;
		private string m_Url;
		private	string m_Title;
		private string m_Content;
		private int m_ReadSum;
		private int m_FileSize;
		private DateTime m_AddTime;
		#endregion


		#region 构造函数
		public CFile()
		{
		}
		#endregion 构造函数

		#region 公共属性

		public int id
		{
			get{return m_id;}
			set{m_id = value;}
		}
		public int TabID
		{
			get{return m_TabID;}
			set{m_TabID = value;}
		}
		public string Name
		{
			get{return m_Name;}
			set{m_Name = value;}
		}
		public string Url
		{
			get{return m_Url;}
			set{m_Url = value;}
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
		public int ReadSum
		{
			get{return m_ReadSum;}
			set{m_ReadSum = value;}
		}
		public int FileSize
		{
			get{return m_FileSize;}
			set{m_FileSize = value;}
		}
		public DateTime AddTime
		{
			get{return m_AddTime;}
			set{m_AddTime = value;}
		}

		



		#endregion

		public void Select(string sql)
		{ OleDbDataReader myReader= GetDataReader(sql);
			// Only the first row is read. When the query returns nothing, the fields stay
			// unchanged and the caller gets no signal.
			if(myReader.Read())
			{
				if(!Convert.IsDBNull(myReader["id"]))
					m_id=Convert.ToInt32(myReader["id"].ToString());
				if(!Convert.IsDBNull(myReader["TabID"]))
					m_TabID=Convert.ToInt32(myReader["TabID"].ToString());
				if(!Convert.IsDBNull(myReader["Name"]))
					m_Name=myReader["Name"].ToString();
				if(!Convert.IsDBNull(myReader["Title"]))
					m_Title=myReader["Title"].ToString();
				if(!Convert.IsDBNull(myReader["Content"]))
					m_Content=myReader["Content"].ToString();
				if(!Convert.IsDBNull(myReader["Url"]))
					m_Url=myReader["Url"].ToString();
				if(!Convert.IsDBNull(myReader["AddTime"]))
					m_AddTime=Convert.ToDateTime(myReader["AddTime"].ToString());
				if(!Convert.IsDBNull(myReader["ReadSum"]))
					m_ReadSum=Convert.ToInt32(myReader["ReadSum"].ToString());
				if(!Convert.IsDBNull(myReader["FileSize"]))
					m_FileSize=Convert.ToInt32(myReader["FileSize"].ToString());
				
			}
			// The base reader is opened with CloseConnection, so closing it here also closes the
			// connection.
			myReader.Close();
		}
	}
}
