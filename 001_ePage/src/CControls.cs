/*
 * Saves and loads rows of the Controls table through the DataBase helpers. AddCls and UpDateCls
 * write ClsName, Sort, Path, Content and Type, quoting text with Escape and appending the int
 * values bare. GetCls fills the id, ClsName, Sort, Path and Content fields from the first row of a
 * query the caller supplies.
 */
using System;
using System.Data.OleDb;
namespace ePage

{
	/// <summary>
	/// CControls 的摘要说明。
	/// </summary>
	public class CControls:DataBase
	{
		//属性
		private int m_id;
        private string m_ClsName;
 
        private string m_Path;
        private int m_Sort;
        private string m_Content;

		public int id
		{
			get{return m_id;}
			set{m_id=value;}
		}
		public string ClsName
		{
		    get{return m_ClsName;}
			set{m_ClsName = value;}
		}

		public int Sort
		{
		    get{return m_Sort;}
			set{m_Sort = value;}
		}
        
        public string Path
		{
		    get{return m_Path;}
			set{m_Path=value;}
		}
		public string Content
		{
		    get{return m_Content;}
			set{m_Content=value;}
		}
		
		//SQL字符串转义
		private static string Escape(string value)
		{
			return value==null ? null : value.Replace("'","''");
		}

		//【函数List】
		//    AddCls:添加新类
		//    UpDateCls:修改类
		
		//添加新类
		public bool AddCls(string ClsName,int Sort,string Path,string Content,string Type)
		{   string UpDate;
			
			// Sort is appended unquoted, so Sort 3 becomes the literal 3 in the VALUES list, while
			// each text value is wrapped in single quotes.
			UpDate =  "INSERT INTO Controls (ClsName,Sort,Path,Content,Type) VALUES ('"+Escape(ClsName)+"',"
						+Sort+",'"+Escape(Path)+"','"+Escape(Content)+"','"+Escape(Type)+"')";
			
			
			if (SqlFunction(UpDate))
				return true;
			else
				return false;
		
		}
		
		//修改类
		public bool UpDateCls(string ClsName,int Sort,string Path,string Content,string Type,int id)
		{
				string UpDate;
				UpDate = "UpDate  Controls SET ClsName='"+Escape(ClsName)+"',Sort="+Sort+",Path='"+Escape(Path)+"', Content='"+Escape(Content)+"',Type='"+Escape(Type)+"' WHERE id="+id+"";
			
			
				if (SqlFunction(UpDate))
					return true;
				else
					return false;
			
		
		} //函数结束
		
		/// <summary>
		/// Type is written by AddCls and UpDateCls but is not read back here, and no property
		/// exposes it. A field whose column is DBNull keeps its earlier value, and with no row none
		/// of them change.
		/// </summary>
		public void GetCls(string sql)
		{
			OleDbDataReader dr = GetDataReader(sql);	
            if (dr.Read())
             {
                
                if(!Convert.IsDBNull(dr["id"]))
	       		    m_id=Convert.ToInt32(dr["id"].ToString());
	       		    
	       	    if(!Convert.IsDBNull(dr["ClsName"]))
	       		    m_ClsName=dr["ClsName"].ToString();
	       		
	       		if(!Convert.IsDBNull(dr["Sort"]))
	       		    m_Sort=Convert.ToInt32(dr["Sort"].ToString());
	       		    
	       		if(!Convert.IsDBNull(dr["Path"]))
	       		    m_Path=dr["Path"].ToString();
	       		    
	       		if(!Convert.IsDBNull(dr["Content"]))
	       		    m_Content=dr["Content"].ToString();

	       	     }
			dr.Close();
	    }		
		
		public CControls()
		{
		}
	}
}
