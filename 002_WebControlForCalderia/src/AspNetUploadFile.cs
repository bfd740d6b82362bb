/*
 * Server-side file upload control: it renders a file input inside a panel, and a page calls UpFile
 * after postback to check and save the chosen file under a random name. The checks run in order: a
 * file was chosen, the posted file exists, the mapped target folder exists, the extension passes
 * FileProperty or a fixed script-extension list, and the size fits FileSize. The result comes back
 * through two ViewState properties: GetUploadFileBool for success, and FileName, which holds
 * either the saved name or a message for the user.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel; 

namespace WebControlForCalderia
{
	[ToolboxData("<{0}:AspNetUploadFile runat=server></{0}:AspNetUploadFile>"),Description("ASP.Net Web应用程序文件上传控件"),
	Designer("WebControlForCalderia.UploadDesigner,WebControlForCalderia")]//定义控件的设计类。
	public class AspNetUploadFile : System.Web.UI.WebControls.WebControl, INamingContainer
	{
		//容器
		private Panel Panel1 = new Panel();
		/// <summary>
		/// Added to the tree in CreateChildControls; UpFile calls EnsureChildControls first so this
		/// input exists before its posted value is read.
		/// </summary>
		private HtmlInputFile filUpload=new HtmlInputFile();
		//保存路径
		private string filepath;
		private string fileproperty;
		private string filetype;
		/// <summary>
		/// Size limit in KB, with zero meaning no limit; a successful save overwrites it with the
		/// saved file's own size in KB, so the limit changes on that instance.
		/// </summary>
		private int filesize;

		//保存路径
		[Category("自定义选项"),Browsable(true),Description("文件上传路径,不填写则为当前页路径")]
		public string FilePath 
		{
			get{return filepath;}
			set{ filepath=value;}
		}

		[Category("自定义选项"),Browsable(true),Description("文件大小(Kb,为0则不限制文件大小)")]
		public int FileSize
		{
			get{return filesize;}
			set{ filesize=value;}
		}

		
		/// <summary>
		/// Comma-separated allowed extensions without dots or spaces; they are matched against a
		/// lower-cased extension, so entries must be lower case to match.
		/// </summary>
		[Category("自定义选项"),Browsable(true),Description("上传文件类型(如zip,rar,jpg,jpeg...)")]
		public string FileProperty 
		{
			get{return fileproperty;}
			set{ fileproperty=value;}
		}

		/// <summary>
		/// The page does not need to set this; after a successful save it holds the posted file's
		/// content type.
		/// </summary>
		public string FileType 
		{
			get{return filetype;}
			set{ filetype=value;}
		}

		[Browsable(false)]
		public string FileName
		{

			// Holds the random saved name on success and a user-facing message on failure; it is
			// empty when no file was chosen and Must is false.
			get{return (string)ViewState["_GetUploadFileStau"];}
			set{ ViewState["_GetUploadFileStau"]=value;}
		}

		[Browsable(false)]
		public bool GetUploadFileBool
		{

			// Cast straight from ViewState, so read it only after UpFile has set it.
			get{return (bool)ViewState["_GetUploadFileBool"];}
			set{ ViewState["_GetUploadFileBool"]=value;}
		}


 
		[Category("自定义选项"),Browsable(true),DefaultValue(false),Description("在页面中上传文件栏目是否为必填栏目")]
		public bool Must
		{
			get
			{
				// The value is null until set, so the getter falls back to false.
				object o=this.ViewState["ShowFirstLast"];
				return(o==null)?false:(bool)o;
			}
			set{this.ViewState["ShowFirstLast"]=value;}
		}


		//上传文件到指定目录======================================================
		public void UpFile()
		{
			this.EnsureChildControls();
			if (filUpload.Value==null || filUpload.Value=="" )//没有选择文件,或是上传文件出错
			{
				// An empty choice counts as success when the field is optional, and as failure
				// with a message when Must is true.
				if(Must==true)
				{
					this.GetUploadFileBool=false;
					this.FileName="请正确选择上传文件";
				}
				else
				{
					this.GetUploadFileBool=true;
					this.FileName="";
				}

			}
			else if (filUpload.PostedFile==null || Convert.ToString(filUpload.PostedFile)=="")
			{
				this.GetUploadFileBool=false;
				this.FileName="请正确选择上传文件";
			}
			else if (System.IO.Directory.Exists(this.Page.Server.MapPath(this.FilePath)))
			{
				
				HttpPostedFile files=filUpload.PostedFile;
				// Truncating division plus one: 2048 bytes gives 3 KB, 1000 bytes gives 1 KB, and
				// 0 bytes still gives 1 KB.
				int filesize_kb=files.ContentLength/1024+1;
	
				//得到文件类型
				string fileext;
				// The dot is removed and the text lower-cased, so "Photo.JPG" becomes "jpg".
				fileext=System.IO.Path.GetExtension(files.FileName).TrimStart('.').ToLower();

				if(!(FileProperty==""||FileProperty==null))
				{
					// Wrapping both the list and the extension in commas makes the match
					// whole-entry: "zip,rar" becomes ",zip,rar,", so "rar" matches but "ra" does
					// not.
					string filetypes="," + this.FileProperty + ",";
					if(filetypes.IndexOf("," + fileext + ",")>-1)
					{
						this.GetUploadFileBool=true;
						this.FileName=fileext;
						if(FileSize==0)
						{
							Random myrand=new Random(Guid.NewGuid().GetHashCode());
							// The name is the text of Next() followed by the text of NextDouble()
							// minus its first three characters, then the extension; seeding from a
							// new Guid's hash gives calls close in time different seeds.
							string rand=myrand.Next().ToString()+myrand.NextDouble().ToString().Substring(3)+"."+fileext;
							filUpload.PostedFile.SaveAs(this.Page.Server.MapPath(FilePath)+"\\"+rand);
							this.GetUploadFileBool=true;//上传文件成功
							this.FileName=rand;//文件名称
							this.FileSize=filesize_kb;//文件大小
							this.FileType=filUpload.PostedFile.ContentType;//上传文件类型
						}
						else
						{
							// The comparison uses the value from the step above, so with FileSize
							// 100 a file of exactly 102400 bytes counts as 101 KB and is refused.
							if(filesize_kb>FileSize)
							{
								this.GetUploadFileBool=false;//上传文件失败
								this.FileName="请输入小于"+this.FileSize.ToString()+"kb的文件";//文件名称
							}
							else
							{
								Random myrand=new Random(Guid.NewGuid().GetHashCode());
								string rand=myrand.Next().ToString()+myrand.NextDouble().ToString().Substring(3)+"."+fileext;
								filUpload.PostedFile.SaveAs(this.Page.Server.MapPath(FilePath)+"/"+rand);
								this.GetUploadFileBool=true;//上传文件成功
								this.FileName=rand;//文件名称
								this.FileSize=filesize_kb;//文件大小
								this.FileType=filUpload.PostedFile.ContentType;//上传文件类型
							}
						}
					}
					else
					{
						this.GetUploadFileBool=false;
						this.FileName="请选择" + this.FileProperty + "类型文件上传";
						return;
					}
				}
				else if((",asp,asa,aspx,asmx,ashx,axd,").IndexOf("," + fileext + ",")>-1)
				{
					this.GetUploadFileBool=false;
					this.FileName="请勿上传" + fileext + "类型文件";//服务器脚本
					return;
				}
				else
				{
					if(FileSize==0)
					{
						Random myrand=new Random(Guid.NewGuid().GetHashCode());
						string rand=myrand.Next().ToString()+myrand.NextDouble().ToString().Substring(3)+"."+fileext;
						filUpload.PostedFile.SaveAs(this.Page.Server.MapPath(FilePath)+"\\"+rand);
						this.GetUploadFileBool=true;//上传文件成功
						this.FileName=rand;//文件名称
						this.FileSize=filesize_kb;//文件大小
						this.FileType=filUpload.PostedFile.ContentType;//上传文件类型
					}
					else
					{
						if(filesize_kb>FileSize)
						{
							this.GetUploadFileBool=false;//上传文件失败
							this.FileName="请输入小于" + FileSize + "kb的文件";//文件名称
						}
						else
						{
							Random myrand=new Random(Guid.NewGuid().GetHashCode());
							string rand=myrand.Next().ToString()+myrand.NextDouble().ToString().Substring(3)+"."+fileext;
							filUpload.PostedFile.SaveAs(this.Page.Server.MapPath(FilePath)+"\\"+rand);
							this.GetUploadFileBool=true;//上传文件成功
							this.FileName=rand;//文件名称
							this.FileSize=filesize_kb;//文件大小
							this.FileType=filUpload.PostedFile.ContentType;//上传文件类型
						}
					}

				}



			}
			else
			{
				// Reached when FilePath does not map to an existing folder; nothing is saved.
				this.GetUploadFileBool=false;//上传文件失败
				this.FileName="请正确选择上传目录";//文件名称

			}
	
		}




		// CreateChildControls 方法用于创建子控件以将其呈现到页面中
		protected override void CreateChildControls()
		{

			// The panel has no children, so only the file input renders content.
			Controls.Add(Panel1);
			this.Controls.Add(this.filUpload);
					
		}
	}
}
