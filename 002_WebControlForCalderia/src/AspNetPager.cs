/*
 * Paging control that keeps the record count, page size and current page in ViewState. It renders
 * one postback link per page, with the current page shown bold and unlinked. When a link posts
 * back, it raises PageChanged with that page number. CurrentPageIndex changes only when the page's
 * own code sets it.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebControlForCalderia
{
	/// <summary>
	/// 分页控件：每页一个链接，点击后回发并引发 PageChanged 事件
	/// </summary>
	[ToolboxData("<{0}:AspNetPager runat=server></{0}:AspNetPager>"),Description("ASP.Net Web应用程序分页控件")]
	public class AspNetPager : System.Web.UI.WebControls.WebControl, IPostBackEventHandler
	{
		public event PageChangedEventHandler PageChanged;

		[Browsable(false)]
		public int RecordCount
		{
			get
			{
				object o=this.ViewState["RecordCount"];
				return(o==null)?0:(int)o;
			}
			set{this.ViewState["RecordCount"]=value;}
		}

		[Category("自定义选项"),Browsable(true),DefaultValue(10),Description("每页显示的记录数")]
		public int PageSize
		{
			get
			{
				object o=this.ViewState["PageSize"];
				// With no value set, page size is 10, while RecordCount reads 0 and so no links
				// render.
				return(o==null)?10:(int)o;
			}
			set{this.ViewState["PageSize"]=value;}
		}

		//当前页，从1开始
		[Browsable(false)]
		public int CurrentPageIndex
		{
			get
			{
				object o=this.ViewState["CurrentPageIndex"];
				return(o==null)?1:(int)o;
			}
			set{this.ViewState["CurrentPageIndex"]=value;}
		}

		private int PageCount
		{
			// Ceiling division: 25 records at 10 per page gives (25+9)/10 = 3 pages, and 0 records
			// gives 0.
			get{return (RecordCount+PageSize-1)/PageSize;}
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			if(PageChanged!=null)
				PageChanged(this,new PageChangedEventArgs(int.Parse(eventArgument)));
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<div id=\""+this.ClientID+"\">");
			for(int i=1;i<=PageCount;i++)
			{
				if(i==CurrentPageIndex)
					writer.Write("<b>["+i+"]</b> ");
				else
					writer.Write("<a href=\""+this.Page.ClientScript.GetPostBackClientHyperlink(this,i.ToString())+"\">["+i+"]</a> ");
			}
			writer.Write("</div>");
		}
	}

	public class PageChangedEventArgs : EventArgs
	{
		private int newPageIndex;

		public PageChangedEventArgs(int newPageIndex)
		{
			this.newPageIndex=newPageIndex;
		}

		public int NewPageIndex
		{
			get{return newPageIndex;}
		}
	}
}
