/*
 * Design-time renderer for AspNetUploadFile: it previews a plain file input and, on a rendering
 * error, a placeholder carrying the exception message.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel; 
using System.Web.UI.Design;
using System.Design;    
using System.IO; //用来操作文件

namespace WebControlForCalderia
{
	/// <summary>
	/// UploadDesigner 客户端设计器
	/// </summary>
	public class UploadDesigner:System.Web.UI.Design.ControlDesigner
	{
		//返回控件内部可设计性显示模式的方法（控件默认设计性模式）
		public override string GetDesignTimeHtml()
		{
			StringWriter sw =new StringWriter();
			//编写HTML的实例
			HtmlTextWriter tw=new HtmlTextWriter(sw);
			// A new input is rendered into the string writer in place of the control's own
			// children, so property values never affect the preview.
			HtmlInputFile ann_filUpload=new HtmlInputFile();
			ann_filUpload.RenderControl(tw);
			return sw.ToString();
		}

		//返回设计控件下产生错误状态的方法
		protected override string GetErrorDesignTimeHtml(Exception e)
		{
			//创建状态条内容
			string errorText = "创建控件时出错！"+e.Message;
			return CreatePlaceHolderDesignTimeHtml(errorText);
		}
	}
}
