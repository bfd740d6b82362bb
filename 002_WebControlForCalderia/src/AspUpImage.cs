using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel; 
using System.Drawing.Drawing2D;
using System.Drawing;


namespace WebControlForCalderia
{
	[ToolboxData("<{0}:AspUpImage runat=server></{0}:AspUpImage>"),Description("ASP.Net Web应用程序图像上传控件"),
	Designer("WebControlForCalderia.UpImageDesigner,WebControlForCalderia")]//定义控件的设计类。
	public class AspUpImage : System.Web.UI.WebControls.WebControl, INamingContainer
	{
		//容器
		private Panel Panel1 = new Panel();
		private HtmlInputFile filUpload=new HtmlInputFile();
		
	
		//属性
		private string newname;
		private string oldname;
		private string oSavePath;
		private string zSavePath;
		private string copyright;
		/// <summary>
		/// Longest-side limit in pixels for the thumbnail; UpImages replaces a zero here with 100.
		/// </summary>
		private int zipRate;

		//返回新图片名称
		public string NewName
		{
			get{return newname;}
		}
		public string OldName
		{
			get{return oldname;}
		}


		[Browsable(true),Description("设置压缩后图片高或宽的最大值")]
		public int ZipRate
		{
			get{return zipRate;}
			set{ zipRate=value;}
		}

		[Browsable(true),Description("原始图片保存路径")]
		public string OldSavePath
		{
			get{return oSavePath;}
			set{ oSavePath=value;}
		}
		[Browsable(true),Description("压缩后图片保存路径")]
		public string NewSavePath
		{
			get{return zSavePath;}
			set{ zSavePath=value;}
		}
		[Browsable(true),Description("版权信息")]
		public string CopyRight
		{
			get{return copyright;}
			set{ copyright=value;}
		}


		//传入预设的最大宽度或高度，为0时取100
		private int GetZipRate(int izipRate)
		{
			if(izipRate==0)
				izipRate=100;
			return izipRate;
		}



		//上传图片文件到指定目录======================================================
		public void UpImages()
		{
			this.EnsureChildControls();
			if (filUpload.Value==null || filUpload.Value=="" )//没有选择文件,或是上传文件出错
			{
				return;
			}
			else if (filUpload.PostedFile==null || Convert.ToString(filUpload.PostedFile)=="")
			{
				return;
			}
			else
			{
				decimal iWidth;//原尺寸的宽
				decimal iHeight;//原尺寸的高
				decimal iDefWidth;//新尺寸的宽
				decimal iDefHeight;//新尺寸的高
				string nfile;//压缩后图片文件名
				string ofile;//原始图片文件名

				HttpPostedFile files=filUpload.PostedFile;
				// Only these eight extensions, compared case-insensitively, go on to decoding.
				if(System.IO.Path.GetExtension(files.FileName).ToLower()!=".jpg" && System.IO.Path.GetExtension(files.FileName).ToLower()!=".jpeg"
					&&System.IO.Path.GetExtension(files.FileName).ToLower()!=".png"&&System.IO.Path.GetExtension(files.FileName).ToLower()!=".gif"
					&&System.IO.Path.GetExtension(files.FileName).ToLower()!=".bmp"&&System.IO.Path.GetExtension(files.FileName).ToLower()!=".tiff"
					&&System.IO.Path.GetExtension(files.FileName).ToLower()!=".wmf"&&System.IO.Path.GetExtension(files.FileName).ToLower()!=".emf" )
				{
					return;
				}

				Random myrand=new Random(Guid.NewGuid().GetHashCode());
				// The text of NextDouble loses its first three characters before it is appended to
				// the text of Next; the suffixes below make the two file names differ only by _b
				// and _s.
				string rand=myrand.Next().ToString()+myrand.NextDouble().ToString().Substring(3); 
		
				ofile=rand + "_b.Jpeg";
				nfile=rand + "_s.Jpeg";


				int ifileLength= files.ContentLength;

				if(ifileLength==0)//文件大小为零
				{
					return;
				}

				try
				{
					// Invalid image data makes decoding throw ArgumentException, which the catch
					// below handles.
					System.Drawing.Image oImage=System.Drawing.Image.FromStream(filUpload.PostedFile.InputStream);

					//原始尺寸
					iWidth=oImage.Width;
					iHeight=oImage.Height;

					zipRate=GetZipRate(zipRate);//得到压缩尺寸
				
					// The comparison is strict: a 100x50 image with limit 100 is not below the
					// limit, so it takes the scaling branch and is redrawn at 100x50 with the
					// watermark.
					decimal icalc=System.Convert.ToDecimal(zipRate);
					//原始图片尺寸小于压缩尺寸，不压缩
					//原始图片尺寸大于压缩尺寸，压缩
					if(oImage.Width<icalc && oImage.Height<icalc)
					{
						if(zSavePath!="" && zSavePath!=null)
						{
							oImage.Save(this.Page.Server.MapPath(zSavePath)+"/"+nfile,System.Drawing.Imaging.ImageFormat.Jpeg);//压缩后保存
							newname=nfile;
						}
						if(oSavePath!="" && oSavePath!=null)
						{
							oImage.Save(this.Page.Server.MapPath(oSavePath)+"/"+ofile,System.Drawing.Imaging.ImageFormat.Jpeg);//原始图片保存
							oldname=ofile;
						}

					}
	
					else
					{
						// The longest side is set to the limit and the other side is scaled in
						// proportion, with a tie taking this branch. For example, 600x800 with
						// limit 100 gives height 100 and width 600*100/800 = 75.
						if(iHeight>=iWidth)
						{
							iDefHeight=icalc;
							iDefWidth=iWidth * ( icalc/iHeight );
						}
						else
						{
							iDefWidth=icalc;
							iDefHeight=iHeight * ( icalc/iWidth);
						}
						// Convert.ToInt32 rounds to the nearest integer, with halves going to the
						// even value.
						int int_defWidth = System.Convert.ToInt32(iDefWidth); 
						int int_defHeight = System.Convert.ToInt32(iDefHeight);

						Size newSize = new System.Drawing.Size(int_defWidth, int_defHeight);//压缩后的图片大小

						System.Drawing.Image imgNew = new System.Drawing.Bitmap(newSize.Width, newSize.Height);
			
						Graphics gNew = Graphics.FromImage(imgNew);//新的图形图象（压缩后）

						gNew.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
						gNew.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;//消除锯齿效果


						//在新的图象里进行绘图
						gNew.DrawImage(oImage, new Rectangle(0, 0, imgNew.Width, imgNew.Height),
							new Rectangle(0, 0, oImage.Width, oImage.Height),GraphicsUnit.Pixel);


						//在图片加上文本水印
						if((oImage.PixelFormat & System.Drawing.Imaging.PixelFormat.Indexed)!=0)
							oImage=new Bitmap(oImage);//索引色图片不能绘图，先转为真彩色
						// Indexed-colour images are first copied to a full-colour Bitmap, because
						// GDI+ cannot create a Graphics on an indexed format. The thumbnail was
						// already drawn from the unmarked original, so each image gets its own
						// strip.
						Graphics gOld = Graphics.FromImage(oImage);//原始图形图象
						if(copyright!="" && copyright!=null)
						{
						 

							//在准备压缩的图大上写字
							Brush copyrightBk=new SolidBrush(Color.WhiteSmoke);
							// An 18-pixel white-smoke band goes across the top, then black text:
							// 12pt at (3,2) on the original and 9pt at (0,0) on the thumbnail.
							gOld.FillRectangle(copyrightBk,0,0,oImage.Width,18);
							Brush copyrightFg=new SolidBrush(Color.Black);
							gOld.DrawString(copyright,new System.Drawing.Font("Arial",12.0f),copyrightFg,3,2);
		

							//在压缩的图大上写字
							Brush copyrightBk2=new SolidBrush(Color.WhiteSmoke);
							gNew.FillRectangle(copyrightBk2,0,0,imgNew.Width,18);
							Brush copyright2=new SolidBrush(Color.Black);
							gNew.DrawString(copyright,new System.Drawing.Font("Arial",9.0f),copyright2,0,0);
						}

						if(zSavePath!="" && zSavePath!=null)
						{
							imgNew.Save(this.Page.Server.MapPath(zSavePath)+"/"+nfile,System.Drawing.Imaging.ImageFormat.Jpeg);//压缩后保存
							newname=nfile;
						}
						if(oSavePath!="" && oSavePath!=null)
						{
							oImage.Save(this.Page.Server.MapPath(oSavePath)+"/"+ofile,System.Drawing.Imaging.ImageFormat.Jpeg);//原始图片保存
							oldname=ofile;
						}
						//处置对象
						gNew.Dispose();//新图片处置
						gOld.Dispose();
						imgNew.Dispose();

					}
					oImage.Dispose();

				}
				catch(ArgumentException e)
				{
					// The error text goes straight into the response, then both target paths from
					// this call are deleted so neither image remains; File.Delete does nothing for
					// an absent file.
					this.Page.Response.Write("错误!->"+e.Message);
					System.IO.File.Delete(this.Page.Server.MapPath(oSavePath)+"/"+ofile);//如果保存路径出错，则删除源文件
					System.IO.File.Delete(this.Page.Server.MapPath(zSavePath)+"/"+nfile);//如果保存路径出错，则删除压缩文件
				}

			}
	
		}




		// CreateChildControls 方法用于创建子控件以将其呈现到页面中

		protected override void CreateChildControls()
		{

			// The panel is empty, so only the file input renders content.
			Controls.Add(Panel1);
			this.Controls.Add(this.filUpload);
					
		}
	}
}
