/*
 * Maintains rows of the Tab table through the DataBase helpers. Add and UpDate build statements
 * from Escape-quoted text and bare numbers and return what SqlFunction reports, and Delete removes
 * a row by TabID. Select and GetFirstPath load a row into the fields behind the properties, and
 * GetTabID derives the next id from the current maximum.
 */
using System;
using System.Data;
using System.Data.OleDb;	

namespace ePage
{

	public class CTab:DataBase 
	{
		private int   m_TabID;
		private string  m_TabName;
		private int m_Sort;
		private string m_Type; 
		private string m_TopText;
		private string m_FootText;
		private string m_WebBox;
		public int TabID
		{
			get
			{
				return m_TabID;
			}
			set
			{
				m_TabID =value;
			}
		}
		public string TabName
		{
			get
			{
				return m_TabName;
			}
			set
			{
				m_TabName =value;
			}
		}
		public int Sort
		{
			get
			{
				return m_Sort;
			}
			set
			{
				m_Sort =value;
			}
		}
		public string Type
		{
			get
			{
				return m_Type;
			}
			set
			{
				m_Type =value;
			}
		}
		public string TopText
		{
			get
			{
				return m_TopText;
			}
			set
			{
				m_TopText=value;
			}
		}
		public string FootText
		{
			get
			{
				return m_FootText;
			
			}
			set
			{
				m_FootText=value;
			}
		}

		public string WebBox
		{
			get {return m_WebBox;}
			set {m_WebBox=value;}
		}
		private string m_dbConnection=null;

		
		public CTab()
		{
			// The base Connection string is copied here at construction, but the methods shown go
			// through the inherited helpers rather than reading it.
			m_dbConnection=Connection;
		}

		//SQL字符串转义
		private static string Escape(string value)
		{
			return value==null ? null : value.Replace("'","''");
		}

		#region 添加
		public bool Add(string TabName,string Type,int Sort,string top,string foot,string WebBox)
		{
			//声明
			
			string sql;
			sql="INSERT INTO Tab (TabName,Type,Sort,TopText,FootText,WebBox) VALUES ('"+Escape(TabName)+"','"+Escape(Type)+"',"+Sort+",'"+Escape(top)+"','"+Escape(foot)+"','"+Escape(WebBox)+"')";
			if (SqlFunction(sql))
				return true;
			else
				return false;
		}
		#endregion

		#region 修改
		public bool UpDate(string TabName, int Sort,string top,string foot,string WebBox, int TabID)
		{
            string UpDate;
			// Type is not part of this statement, so a tab keeps the Type it was given by Add.
			UpDate = "UpDate Tab SET TabName='"+Escape(TabName)+"',Sort="+Sort+",TopText='"+Escape(top) +"',FootText='"+Escape(foot) +"',WebBox='"+Escape(WebBox) +"'  WHERE TabID="+TabID+"";
			if (SqlFunction(UpDate))
				return true;
			else
				return false;
                
		}
		#endregion

		#region 删除
		public bool Delete(int TabID)
		{
            
            
			string Delete;
			Delete="delete from Tab WHERE TabID="+TabID+"";
			if (SqlFunction(Delete))
				return true;
			else
				return false;
		}
		#endregion

		#region 查询，单记录
		public void Select(string sql)
		{
			
			OleDbDataReader dr = GetDataReader(sql);	
			// Unlike the other loaders, this loops over every row. When the query returns several
			// rows, each one overwrites the fields and the last row's values remain.
			while (dr.Read())
			{
                if(!Convert.IsDBNull(dr["TabID"]))
					m_TabID=Convert.ToInt32(dr["TabID"].ToString());
                if(!Convert.IsDBNull(dr["TabName"]))
					m_TabName=dr["TabName"].ToString();
				if(!Convert.IsDBNull(dr["Type"]))
					m_Type=dr["Type"].ToString();
                if(!Convert.IsDBNull(dr["Sort"]))
					m_Sort=Convert.ToInt32(dr["Sort"].ToString());
				if(!Convert.IsDBNull(dr["TopText"]))
					m_TopText=dr["TopText"].ToString();
				if(!Convert.IsDBNull(dr["FootText"]))
					m_FootText=dr["FootText"].ToString();
				if(!Convert.IsDBNull(dr["WebBox"]))
					m_WebBox=dr["WebBox"].ToString();
			}
			dr.Close();
		}
		#endregion

		#region 获取分类ID
		/// <summary>
		/// Returns the largest TabID plus one. An empty table gives a DBNull max, which becomes -1
		/// and then 0.
		/// </summary>
		public int GetTabID()
		//取得ID号，以便插入栏目时使用
		//策略，最大号+1
		{
			int TabID=0;
			// With TabIDs 3, 8 and 5 the maximum is 8 and the method returns 9. The value is only
			// computed and nothing is reserved, so two callers that read before either inserts get
			// the same number.
			OleDbDataReader dr = this.GetDataReader("select max(TabID) AS maxid FROM Tab");
			if (dr.Read())
			{
				
				if(Convert.IsDBNull(dr["maxid"]))
					TabID=-1;
				if(!Convert.IsDBNull(dr["maxid"]))
					TabID=Convert.ToInt32(dr["maxid"].ToString());
									
			}
			dr.Close();
			//赋值，注意这里的顺序，不要弄错了！
		
			
			TabID++;
			
			return TabID;
		}
		#endregion

		#region  获取邻近栏目
		public void GetFirstPath()
		{
			// Takes the row with the lowest Sort and sets only TabID and Type; with an empty table
			// nothing changes.
			OleDbDataReader dr = this.GetDataReader("select top 1 TabID,Type FROM Tab order by Sort");
			if (dr.Read())
			{
                if(!Convert.IsDBNull(dr["TabID"]))
					m_TabID=Convert.ToInt32(dr["TabID"].ToString());
				if(!Convert.IsDBNull(dr["Type"]))
				    m_Type=dr["Type"].ToString();
				
			}
			dr.Close();
		}
		#endregion


		
	}
}
