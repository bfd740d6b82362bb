/*
 * Holds one picture record whose properties mirror its table columns. Select runs a query supplied
 * by the caller through the inherited GetDataReader and copies the first row's non-DBNull columns
 * into the fields. The empty constructor relies on the base constructor to build the connection
 * string.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlTypes;

namespace ePage
{
	public class CPic:DataBase
	{
		#region 字段
		private int m_id;
		private int m_TabID;
		private string m_Name;
		private string m_Type;
		private	string m_Title;
		private string m_Content;
		/// <summary>
		/// Bimg and Simg hold the two image values as stored text.
		/// </summary>
		private string m_Bimg;
		private string m_Simg;
		private DateTime m_AddTime;
		

		#endregion


		#region 公共属性

		#region 特殊属性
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
		public string Type
		{
			get{return m_Type;}
			set{m_Type = value;}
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
		public string Bimg
		{
			get{return m_Bimg;}
			set{m_Bimg = value;}
		}
		public string Simg
		{
			get{return m_Simg;}
			set{m_Simg = value;}
		}
		public DateTime AddTime
		{
			get{return m_AddTime;}
			set{m_AddTime = value;}
		}
		#endregion

		#endregion


		#region 公共函数

		#region 特殊函数
		public void Select(string sql)
		{ OleDbDataReader myReader= GetDataReader(sql);
			// Only the first row is used. With no row the fields keep their old values and nothing
			// signals the miss.
			if(myReader.Read())
			{
				// The column is tested as "ID" and read as "id"; OleDbDataReader falls back to a
				// case-insensitive name match, so both refer to the same column.
				if(!Convert.IsDBNull(myReader["ID"]))
					m_id=Convert.ToInt32(myReader["id"].ToString());
				if(!Convert.IsDBNull(myReader["TabID"]))
					m_TabID=Convert.ToInt32(myReader["TabID"].ToString());
				if(!Convert.IsDBNull(myReader["Name"]))
					m_Name=myReader["Name"].ToString();
				if(!Convert.IsDBNull(myReader["Type"]))
					m_Type=myReader["Type"].ToString();
				if(!Convert.IsDBNull(myReader["Title"]))
					m_Title=myReader["Title"].ToString();
				if(!Convert.IsDBNull(myReader["Content"]))
					m_Content=myReader["Content"].ToString();
				if(!Convert.IsDBNull(myReader["Bimg"]))
					m_Bimg=myReader["Bimg"].ToString();
				if(!Convert.IsDBNull(myReader["Simg"]))
					m_Simg=myReader["Simg"].ToString();
				// AddTime is parsed from its text form, so the result depends on the current
				// culture.
				if(!Convert.IsDBNull(myReader["AddTime"]))
					m_AddTime=Convert.ToDateTime(myReader["AddTime"].ToString());
			}
			// Closing the reader also closes its connection, because the base class opened it with
			// CloseConnection.
			myReader.Close();
		}
		#endregion

		#endregion


		#region 构造函数
		public CPic()
		{
		}
		#endregion 构造函数
	}
}
