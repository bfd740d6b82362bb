/*
 * Stores and reads rows of the Confing table through the SQL helpers inherited from DataBase. Add,
 * UpDate and Delete build the statement text, quoting strings with Escape, and return what
 * SqlFunction reports. Select copies one row into the fields behind the properties. GetHead,
 * GetStyle and GetFoot each return a single Content value, or an empty string when no row or a
 * null value comes back.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace ePage
{
	/// <summary>
	/// CConfing 的摘要说明。
	/// </summary>
	public class CConfing:DataBase
	{
		
		private int m_id;
        private string m_Title;
        private string m_Content;
        private string m_Type;
		public int id
		{
			get{return m_id;}
			set{m_id=value;}
		}
		public string Title
		{
		    get{return m_Title;}
			set{m_Title = value;}
		}
		public string Content
		{
		    get{return m_Content;}
			set{m_Content = value;}
		}
		
        public string Type
		{
		    get{return m_Type;}
			set{m_Type = value;}
		}
	
		public CConfing()
		{
		}

		//SQL字符串转义
		private static string Escape(string value)
		{
			// Each single quote is doubled so the value can sit inside a quoted SQL literal, so
			// it's becomes it''s. Null stays null, and concatenating null then gives an empty
			// literal ''.
			return value==null ? null : value.Replace("'","''");
		}

		#region 添加
		public bool Add(string Title,string Content,string Type)
		{
			//声明
			
			string sql;
			sql="INSERT INTO Confing (Title,Content,Type) VALUES ('"+Escape(Title)+"','"+Escape(Content)+"','"+Escape(Type)+"')";
			if (SqlFunction(sql))
				return true;
			else
				return false;
		}
		#endregion

		#region 修改
		public bool UpDate(string Title,string Content,string Type,int id)
		{
            string UpDate;
			// The id is an int, so it is appended without quotes or escaping; for id 5 the
			// statement ends in WHERE id=5.
			UpDate = "UpDate Confing SET Title='"+Escape(Title)+"',Content='"+Escape(Content)+"',Type='"+Escape(Type)+"' WHERE id="+id+"";
			if (SqlFunction(UpDate))
				return true;
			else
				return false;
                
		}
		#endregion
		
		#region 查询，单记录
		public void Select(string sql)
		{
			
			OleDbDataReader dr = GetDataReader(sql);	
			// Only the first row is read. DBNull columns, and every field when no row comes back,
			// keep their earlier values, so a reused instance can mix old and new data.
			if (dr.Read())
			{
                if(!Convert.IsDBNull(dr["id"]))
					m_id=Convert.ToInt32(dr["id"].ToString());
                if(!Convert.IsDBNull(dr["Title"]))
					m_Title=dr["Title"].ToString();
				if(!Convert.IsDBNull(dr["Type"]))
					m_Type=dr["Type"].ToString();
				if(!Convert.IsDBNull(dr["Content"]))
					m_Content=dr["Content"].ToString();
			}
			dr.Close();
		}
		#endregion
		#region 删除
		public bool Delete(int id)
		{
            
            
			string Delete;
			Delete="delete from Confing WHERE id="+id+"";
			if (SqlFunction(Delete))
				return true;
			else
				return false;
		}
		#endregion
		//找出头
		public string GetHead()
		{
			// Only the first row whose Type is head is used; the Content of any later match is
			// ignored.
			string sql="select Content from Confing where Type='head'";
			string tmp="";
			OleDbDataReader dr = GetDataReader(sql);	
			if (dr.Read())
			{
               if(!Convert.IsDBNull(dr["Content"]))
					tmp=dr["Content"].ToString();
			}
			dr.Close();
			return tmp;
		}
		//找出样式
		public string GetStyle(int id)
		{
			string sql="select Content from Confing where id="+id+"";
			string tmp="";
			OleDbDataReader dr = GetDataReader(sql);	
			if (dr.Read())
			{
				if(!Convert.IsDBNull(dr["Content"]))
					tmp=dr["Content"].ToString();
			}
			dr.Close();
			return tmp;
		}

		public string GetFoot()
		{
			string sql="select Content from Confing where Type='Foot'";
			string tmp="";
			OleDbDataReader dr = GetDataReader(sql);	
			if (dr.Read())
			{
				if(!Convert.IsDBNull(dr["Content"]))
					tmp=dr["Content"].ToString();
			}
			dr.Close();
			return tmp;
		}


	}
}
