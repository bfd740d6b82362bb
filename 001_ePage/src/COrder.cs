/*
 * Loads and deletes rows of the Orders table for the order held in OrderID, opening its own
 * OleDbConnection rather than using the inherited reader helpers. The constructor copies the
 * inherited Connection string, and the dbConnection setter can replace it afterwards. The dbSelect
 * and dbDelete setters can replace the default statements. Select reads the first matching row
 * into the fields behind the properties through ReadDataReader and reports whether a row was
 * found, while Delete runs a non-query. OrderID must be set before either call, because the
 * default statements are built from it.
 */
using System;
using System.Data.OleDb;

namespace ePage
{
	/// <summary>
	/// COrder 的摘要说明。
	/// </summary>
	public class COrder:DataBase
	{
		
	  ///成员变量
	  private int m_OrderID;
	  private string m_ProductName;
	  private string m_Price;
	  private string m_Content;
	  private string m_email;
	  private string m_tel;
	  private string m_address;
	  private DateTime m_AddTime;
	  private string m_IsTrue;
	  private string m_CompanyName;
    
      #region 属性
      
      public int OrderID
      {
		get
      	{
      	    return m_OrderID;
      	}
      	set
      	{
			m_OrderID=value;
		}		
      }
      
      public string ProductName
      {
		get
      	{
      		return m_ProductName;
      	}
      	set
      	{
			m_ProductName=value;
		}		
      }
      
       public string Price
      {
		get
      	{
      		return m_Price;
      	}
      	set
      	{
			m_Price=value;
		}		
      }
      
      public string Content
     {
		get
      	{
      		return m_Content;
      	}
      	set
      	{
			m_Content=value;
		}		
     }
      public string email
      {
		get
      	{
      		return m_email;
      	}
      	set
      	{
			m_email=value;
		}		
      }
      
       public string tel
      {
		get
      	{
      		return m_tel;
      	}
      	set
      	{
			m_tel=value;
		}		
      }
      
       public string address
      {
		get
      	{
      		return m_address;
      	}
      	set
      	{
			m_address=value;
		}		
      }
      
       public DateTime AddTime
      {
		get
      	{
      		return m_AddTime;
      	}
      	set
      	{
			m_AddTime=value;
		}		
      }
      
      
       public string IsTrue
      {
		get
      	{
      		return m_IsTrue;
      	}
      	set
      	{
			m_IsTrue=value;
		}		
      }
      
       public string CompanyName
      {
		get
      	{
      		return m_CompanyName;
      	}
      	set
      	{
			m_CompanyName=value;
		}		
      }
      
      #endregion
      
	  //数据连接字符串
	  private string m_dbConnection=null;
	  //SQL操作命令设置
	  private string m_dbSelect=null;
	  private string m_dbDelete=null;
	  private string m_dbRecordCount=null;


	  //公开属性,可以设置变量
	  public string dbConnection
	  {
	  	set
	  	{
	  		m_dbConnection = value; 
	  	}
	  }
	  
	  //分页SQL操作命令能否设置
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

	  //公开方法
	  
	  ///初始化变量
	  public COrder()
	  {
      	// This runs at construction, so an instance uses the base Connection string unless
      	// dbConnection is set afterwards.
      	m_dbConnection=Connection;
 	  }
 	  
       private void SetParameters(OleDbCommand m_SqlCommand,bool DoAdd)
       {
       }
      
      ///从数据库中读取数据
      private void ReadDataReader(OleDbDataReader m_SqlDataReader)
      {
       
	      // Every column named here must exist in the reader's result, even if its value is
	      // DBNull. A custom dbSelect that leaves one out makes the name lookup throw. A DBNull
	      // column leaves its field unchanged.
	      if(!Convert.IsDBNull(m_SqlDataReader["OrderID"]))
			m_OrderID=Convert.ToInt32(m_SqlDataReader["OrderID"].ToString());
			
		   if(!Convert.IsDBNull(m_SqlDataReader["ProductName"]))
			m_ProductName=m_SqlDataReader["ProductName"].ToString();
			
			if(!Convert.IsDBNull(m_SqlDataReader["Price"]))
			m_Price=m_SqlDataReader["Price"].ToString();
			
			if(!Convert.IsDBNull(m_SqlDataReader["Content"]))
			m_Content=m_SqlDataReader["Content"].ToString();
			
			if(!Convert.IsDBNull(m_SqlDataReader["email"]))
			m_email=m_SqlDataReader["email"].ToString();
			
			if(!Convert.IsDBNull(m_SqlDataReader["tel"]))
			m_tel=m_SqlDataReader["tel"].ToString();
			
			if(!Convert.IsDBNull(m_SqlDataReader["address"]))
			m_address=m_SqlDataReader["address"].ToString();
			
			if(!Convert.IsDBNull(m_SqlDataReader["CompanyName"]))
			m_CompanyName=m_SqlDataReader["CompanyName"].ToString();
			
			// AddTime passes through its string form and is parsed back with Convert.ToDateTime,
			// which uses the current culture.
			if(!Convert.IsDBNull(m_SqlDataReader["AddTime"]))
			m_AddTime=Convert.ToDateTime(m_SqlDataReader["AddTime"].ToString());
      } 
      
 
      
            
	  //通过调用此方法得到数据
	   public bool Select()
	   {	
	   	bool HaveResult=false;
	   	// With OrderID 42 the default text is SELECT * FROM Orders WHERE OrderID=42; a non-null
	   	// dbSelect replaces it entirely.
	   	string sql="SELECT * FROM Orders WHERE OrderID="+m_OrderID;
		if (m_dbSelect!=null)
	   		sql=m_dbSelect;

		OleDbConnection m_SqlConnection= new OleDbConnection(m_dbConnection);
		OleDbCommand m_SqlCommand=new OleDbCommand(sql,m_SqlConnection);
	
		// OleDb binds parameters by position, so this value only reaches a statement whose text
		// has a ? placeholder, as a custom dbSelect may.
		m_SqlCommand.Parameters.Add(new OleDbParameter("?m_OrderID", System.Data.SqlDbType.Int));
		m_SqlCommand.Parameters["?m_OrderID"].Value=m_OrderID;
		
	   	try
		{
			m_SqlCommand.Connection.Open();
			OleDbDataReader m_SqlDataReader=m_SqlCommand.ExecuteReader();
			// Only the first row is read. HaveResult stays false when nothing matches, and the
			// fields then keep their earlier values.
			if(m_SqlDataReader.Read())
	      	{ 		
				HaveResult=true;
				ReadDataReader(m_SqlDataReader);
				
			}
			m_SqlDataReader.Close(); 
	
		}
		 catch (Exception e2)
		 {
            // Any failure, including a failed Open, is rethrown as a plain Exception whose message
            // carries the full text of the original. The finally block still disposes the command
            // and closes the connection.
            throw new Exception("Error in CProduct:Select()-> " +e2.ToString());
        }
        finally
    	{
        	m_SqlCommand.Dispose();
        	m_SqlConnection.Close();
            m_SqlConnection.Dispose();
        }
        return HaveResult;
	   }
	   
	      /// <summary>
      /// 删除
      /// </summary>
      public void Delete()
      {
      		// As in Select, the default statement embeds m_OrderID directly, and a non-null
      		// dbDelete replaces it. The number of rows removed is not checked, so deleting an
      		// order that does not exist raises no error.
      		string sql="DELETE from Orders where OrderID="+m_OrderID;
      
	   		if (m_dbDelete!=null)
	   			sql=m_dbDelete;
	   
			OleDbConnection m_SqlConnection=new OleDbConnection(m_dbConnection);
			OleDbCommand m_SqlCommand=new OleDbCommand(sql,m_SqlConnection);
            m_SqlCommand.Parameters.Add(new OleDbParameter("?m_OrderID", System.Data.SqlDbType.Int));
			m_SqlCommand.Parameters["?m_OrderID"].Value=m_OrderID;
			try
			{
            	m_SqlCommand.Connection.Open();
            	m_SqlCommand.ExecuteNonQuery();
			}
			catch (Exception e2)
			{
            	throw new Exception("Error in CProduct:Delete()-> " +e2.ToString());
			}
			finally
			{
            	m_SqlCommand.Dispose();
            	m_SqlConnection.Close();
            	m_SqlConnection.Dispose();
        	}
     }
	   
	}
}
