<%@ Page Language="C#" %>
<%@ Register TagPrefix="cc1" Namespace="WebControlForCalderia" Assembly="WebControlForCalderia" %>
<script runat="server">
// Example of the WebControlForCalderia controls.
void Page_Load(object sender, EventArgs e)
{
	Pager.RecordCount=25;
	if(!IsPostBack)
		BindList();
}

void BindList()
{
	System.Collections.ArrayList items=new System.Collections.ArrayList();
	for(int i=(Pager.CurrentPageIndex-1)*Pager.PageSize+1; i<=Math.Min(Pager.CurrentPageIndex*Pager.PageSize, Pager.RecordCount); i++)
		items.Add("项目"+i);
	List.DataSource=items;
	List.DataBind();
}

void Pager_PageChanged(object src, PageChangedEventArgs e)
{
	Pager.CurrentPageIndex=e.NewPageIndex;
	BindList();
}

void Upload_Click(object sender, EventArgs e)
{
	UploadFile.UpFile();
	UpImage.UpImages();
	Result.Text="文件："+UploadFile.FileName+"|"+UploadFile.GetUploadFileBool+"|"+UploadFile.FileSize+"KB<br>图片："+UpImage.OldName+"|"+UpImage.NewName;
}
</script>
<html>
<head><title>WebControlForCalderia</title></head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<h3>确认按钮</h3>
<cc1:ConfirmButton id="Confirm1" runat="server" Text="删除" ConfirmMessage="确定删除'项目'吗?"></cc1:ConfirmButton>
<cc1:ConfirmLinkButton id="Confirm2" runat="server" ConfirmMessage="确定提交'项目'吗?">提交</cc1:ConfirmLinkButton>
<cc1:ConfirmImageButton id="Confirm3" runat="server" ImageUrl="ubbimages/bold.gif" ConfirmMessage="确定保存'项目'吗?"></cc1:ConfirmImageButton>
<h3>UBB工具栏</h3>
<cc1:AspNetUBB id="Ubb" runat="server" ControlToEdit="UbbText" Width="500px"></cc1:AspNetUBB>
<asp:TextBox id="UbbText" runat="server" CssClass="UbbClass" Columns="60"></asp:TextBox>
<h3>上传</h3>
文件(zip,txt，2KB以内)：<cc1:AspNetUploadFile id="UploadFile" runat="server" FilePath="upload" FileProperty="zip,txt" FileSize="2" Must="true"></cc1:AspNetUploadFile><br>
图片：<cc1:AspUpImage id="UpImage" runat="server" OldSavePath="upload" NewSavePath="upload" ZipRate="100"></cc1:AspUpImage><br>
<asp:Button id="Upload" runat="server" Text="上传" OnClick="Upload_Click"></asp:Button>
<asp:Label id="Result" runat="server"></asp:Label>
<h3>分页</h3>
<asp:Repeater id="List" runat="server"><ItemTemplate><%# Container.DataItem %><br></ItemTemplate></asp:Repeater>
<cc1:AspNetPager id="Pager" runat="server" OnPageChanged="Pager_PageChanged"></cc1:AspNetPager>
</form>
</body>
</html>
