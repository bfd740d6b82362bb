/*
 * Renders a bracket-tag text formatting toolbar and one shared client script, and all the
 * formatting work then happens in the browser. Render writes a table of image buttons plus font,
 * size and color drop-downs, and it registers a script block whose functions are named in those
 * buttons' onclick and onchange attributes. Each handler does one of two things. It can ask the
 * user for values through prompt dialogs and append a finished tag to the target inputs. Or it can
 * set the global fontbegin and fontend pair and wrap either the current selection or each target
 * input's whole value. The target inputs are found in the page by the class name UbbClass, and no
 * property of this control chooses them.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebControlForCalderia
{
	/// <summary>
	/// DefaultProperty makes Text the property the designer selects first. ToolboxData gives the
	/// markup dropped onto a page, with {0} replaced by the registered tag prefix.
	/// </summary>
	[ 
	DefaultProperty("Text"), 
		ToolboxData("<{0}:AspNetUBB runat=server></{0}:AspNetUBB>")]
	public class AspNetUBB : WebControl
	{

		/// <summary>
		/// Backing store for Text, and the htmlText setter writes it too. It is a plain field and
		/// is not kept in ViewState, so a value set in code does not carry over to a postback
		/// unless it is set again on that request.
		/// </summary>
		private string text;

		/// <summary>
		/// Bindable lets the designer offer Text for data binding. Render never writes this value
		/// to the output, so Text only carries a value for other code that reads it back.
		/// </summary>
		[Bindable(true), 
			Category("Appearance"), 
			DefaultValue("")]
		public string Text
		{
			// Returns null until something is assigned, because the field has no initializer.
			// DefaultValue("") affects only the designer.
			get
			{
				return text;
			}

			// Stores the value exactly as given, including null, with no trimming or check.
			set
			{
				text = value;
			}
		}
		#region 验证属性
		/// <summary>
		/// ValidatedControlConverter makes the designer offer a drop-down of the page's controls
		/// that carry ValidationPropertyAttribute, so the target box can be picked by its ID
		/// instead of being typed.
		/// </summary>
		[
			Category("Behavior"),
				DefaultValue(""),
				TypeConverter(typeof(System.Web.UI.WebControls.ValidatedControlConverter)),
				Description("UBB控件操作的内容框"),
			]
			public string ControlToEdit {
			get { 
				// The value is kept in ViewState under the key "ControlToValidate", not under the
				// property's own name, so it survives postbacks, unlike Text. Code that reads
				// ViewState directly must use that key.
				object s = ViewState["ControlToValidate"];
				// An unset entry comes back as String.Empty rather than null. For example, a new
				// control reports "" here, so callers can compare it without a null check.
				return((s == null) ? String.Empty : (string)s);
			}
			// Whatever is assigned, null included, goes straight into ViewState. The getter turns
			// a null entry back into String.Empty.
			set { ViewState["ControlToValidate"] = value; }
		}
		#endregion
		#region 界面层控件
		/// <summary>
		/// Builds the toolbar markup again on every read. Only Width comes from the control, so the
		/// buttons, fonts, sizes and colors are fixed inside this string. Each of the three selects
		/// calls showfont, showsize or showcolor with the chosen option's value and then reselects
		/// the blank first option. Because of that reset, picking the same entry twice in a row
		/// still fires onchange. Picking the blank option only resets the index to 0. For example,
		/// choosing size 3 calls showsize('3'), which makes fontbegin '[size=3]' and fontend
		/// '[/size]'.
		/// </summary>
		private string htmlText{
			get{
				// Width is written in its Unit string form, so a Width of 200 pixels gives
				// width="200px". Each onclick name must match a function defined in scriptStr. The
				// four media images carry no onclick. Image paths are relative, so the ubbimages
				// folder is looked up under the hosting page's own directory.
				return @"
<TABLE cellSpacing=1 width=""" + this.Width + @""" border=0>
  <TBODY>
  <TR>
    <TD width=100%>
<IMG onclick=""bold();"" height=22 alt=""粗体"" src=ubbimages/bold.gif width=23 align=absMiddle border=0> 
<IMG onclick=""italicize();"" height=22 alt=""斜体"" src=ubbimages/italicize.gif width=23 align=absMiddle border=0>
<IMG onclick=""underline();"" height=22 alt=""下划线"" src=ubbimages/underline.gif width=23 align=absMiddle border=0>
<IMG onclick=""center();"" height=22 alt=""居中"" src=ubbimages/center.gif width=23 align=absMiddle border=0>
<IMG onclick=""hyperlink();"" height=22 alt=""插入超级链接"" src=ubbimages/url.gif width=23 align=absMiddle border=0>
<IMG onclick=""email();"" height=22 alt=""插入Email地址"" src=ubbimages/email.gif width=23 align=absMiddle border=0>
<IMG onclick=""image();"" height=22 alt=""插入图片"" src=ubbimages/image.gif width=23 align=absMiddle border=0>
<IMG onclick=""flash();"" height=22 alt=""插入FLASH动画"" src=ubbimages/flash.gif width=23 align=absMiddle border=0>
<IMG height=22 alt=""Shockwave文件"" src=ubbimages/Shockwave.gif width=23 align=absMiddle border=0>
<IMG height=22 alt=""realplay视频文件"" src=ubbimages/rm.gif width=23 align=absMiddle border=0>
<IMG height=22 alt=""Media Player视频文件"" src=ubbimages/mp.gif width=23 align=absMiddle border=0>
<IMG height=22 alt=""QuickTime视频文件"" src=ubbimages/qt.gif width=23 align=absMiddle border=0>
<IMG onclick=""quote();"" height=22 alt=""引用"" src=ubbimages/quote.gif width=23 align=absMiddle border=0>
<IMG onclick=""html();"" height=22 alt=""源码"" src=ubbimages/Html.gif width=23 align=absMiddle border=0>
<IMG onclick=""code();"" height=22 alt=""代码"" src=ubbimages/Code.gif width=23 align=absMiddle border=0>
<IMG onclick=""fly();"" height=22 alt=""飞行文字"" src=ubbimages/fly.gif width=23 align=absMiddle border=0>
<IMG onclick=""move();"" height=22 alt=""移动文字"" src=ubbimages/move.gif width=23 align=absMiddle border=0>
<IMG onclick=""glow();"" height=22 alt=""发光文字"" src=ubbimages/glow.gif width=23 align=absMiddle border=0>
<IMG onclick=""shadow();"" height=22 alt=""阴影文字"" src=ubbimages/shadow.gif width=23 align=absMiddle border=0> 
</TD></TR>
  <TR>
    <TD width=100%>
字体：<SELECT onchange=""if(this.options[this.selectedIndex].value!=''){showfont(this.options[this.selectedIndex].value);this.options[0].selected=true;}else {this.selectedIndex=0;} ""  name=font>
				 <OPTION value="""" selected></OPTION>
				 <OPTION value=宋体>宋体</OPTION>
				 <OPTION value=楷体_GB2312>楷体</OPTION>
				 <OPTION value=新宋体>新宋体</OPTION>
				 <OPTION value=黑体>黑体</OPTION> <OPTION value=隶书>隶书</OPTION> <OPTION 
        value=""Andale Mono"">Andale Mono</OPTION> <OPTION 
        value=Arial>Arial</OPTION> <OPTION value=""Arial Black"">Arial 
        Black</OPTION> <OPTION value=""Book Antiqua"">Book Antiqua</OPTION> 
        <OPTION value=""Century Gothic"">Century Gothic</OPTION> <OPTION 
        value=""Comic Sans MS"">Comic Sans MS</OPTION> <OPTION 
        value=""Courier New"">Courier New</OPTION> <OPTION 
        value=Georgia>Georgia</OPTION> <OPTION value=Impact>Impact</OPTION> 
        <OPTION value=Tahoma>Tahoma</OPTION> <OPTION 
        value=""Times New Roman"">Times New Roman</OPTION> <OPTION 
        value=""Trebuchet MS"">Trebuchet MS</OPTION> <OPTION 
        value=""Script MT Bold"">Script MT Bold</OPTION> <OPTION 
        value=Stencil>Stencil</OPTION> <OPTION value=Verdana>Verdana</OPTION> 
        <OPTION value=""Lucida Console"">Lucida Console</OPTION>
</SELECT>
字体大小<SELECT onchange=""if(this.options[this.selectedIndex].value!=''){showsize(this.options[this.selectedIndex].value);this.options[0].selected=true;}else {this.selectedIndex=0;} "" name=size>
		<OPTION value="""" selected></OPTION>
		<OPTION value=1>1</OPTION>
		<OPTION value=2>2</OPTION>
		<OPTION value=3>3</OPTION>
		<OPTION value=4>4</OPTION>
		</SELECT>
<FONT face=宋体 color=#333333>颜色：</FONT> 
		<SELECT onchange=""if(this.options[this.selectedIndex].value!=''){showcolor(this.options[this.selectedIndex].value);this.options[0].selected=true;}else {this.selectedIndex=0;} "" name=color>
		<OPTION value="""" selected></OPTION>
		<OPTION style='COLOR: #f0f8ff; BACKGROUND-COLOR: #f0f8ff'


        value=#F0F8FF>#F0F8FF</OPTION> <OPTION 
        style='COLOR: #faebd7; BACKGROUND-COLOR: #faebd7'
        value=#FAEBD7>#FAEBD7</OPTION> <OPTION 
        style='COLOR: #00ffff; BACKGROUND-COLOR: #00ffff '
        value=#00FFFF>#00FFFF</OPTION> <OPTION 
        style='COLOR: #7fffd4; BACKGROUND-COLOR: #7fffd4 '
        value=#7FFFD4>#7FFFD4</OPTION> <OPTION 
        style='COLOR: #f0ffff; BACKGROUND-COLOR: #f0ffff '
        value=#F0FFFF>#F0FFFF</OPTION> <OPTION 
        style='COLOR: #f5f5dc; BACKGROUND-COLOR: #f5f5dc '
        value=#F5F5DC>#F5F5DC</OPTION> <OPTION 
        style='COLOR: #ffe4c4; BACKGROUND-COLOR: #ffe4c4' 
        value=#FFE4C4>#FFE4C4</OPTION> <OPTION 
        style='COLOR: #000000; BACKGROUND-COLOR: #000000 '
        value=#000000>#000000</OPTION> <OPTION 
        style='COLOR: #ffebcd; BACKGROUND-COLOR: #ffebcd '
        value=#FFEBCD>#FFEBCD</OPTION> <OPTION 
        style='COLOR: #0000ff; BACKGROUND-COLOR: #0000ff '
        value=#0000FF>#0000FF</OPTION> <OPTION 
        style='COLOR: #8a2be2; BACKGROUND-COLOR: #8a2be2 '
        value=#8A2BE2>#8A2BE2</OPTION> <OPTION 
        style='COLOR: #a52a2a; BACKGROUND-COLOR: #a52a2a '
        value=#A52A2A>#A52A2A</OPTION> <OPTION 
        style='COLOR: #deb887; BACKGROUND-COLOR: #deb887 '
        value=#DEB887>#DEB887</OPTION> <OPTION 
        style='COLOR: #5f9ea0; BACKGROUND-COLOR: #5f9ea0 '
        value=#5F9EA0>#5F9EA0</OPTION> <OPTION 
        style='COLOR: #7fff00; BACKGROUND-COLOR: #7fff00 '
        value=#7FFF00>#7FFF00</OPTION> <OPTION 
        style='COLOR: #d2691e; BACKGROUND-COLOR: #d2691e '
        value=#D2691E>#D2691E</OPTION> <OPTION 
        style='COLOR: #ff7f50; BACKGROUND-COLOR: #ff7f50 '
        value=#FF7F50>#FF7F50</OPTION> <OPTION 
        style='COLOR: #6495ed; BACKGROUND-COLOR: #6495ed '
        value=#6495ED>#6495ED</OPTION> <OPTION 
        style='COLOR: #fff8dc; BACKGROUND-COLOR: #fff8dc '
        value=#FFF8DC>#FFF8DC</OPTION> <OPTION 
        style='COLOR: #dc143c; BACKGROUND-COLOR: #dc143c '
        value=#DC143C>#DC143C</OPTION> <OPTION 
        style='COLOR: #00ffff; BACKGROUND-COLOR: #00ffff '
        value=#00FFFF>#00FFFF</OPTION> <OPTION 
        style='COLOR: #00008b; BACKGROUND-COLOR: #00008b '
        value=#00008B>#00008B</OPTION> <OPTION 
        style='COLOR: #008b8b; BACKGROUND-COLOR: #008b8b '
        value=#008B8B>#008B8B</OPTION> <OPTION 
        style='COLOR: #b8860b; BACKGROUND-COLOR: #b8860b '
        value=#B8860B>#B8860B</OPTION> <OPTION 
        style='COLOR: #a9a9a9; BACKGROUND-COLOR: #a9a9a9 '
        value=#A9A9A9>#A9A9A9</OPTION> <OPTION 
        style='COLOR: #006400; BACKGROUND-COLOR: #006400 '
        value=#006400>#006400</OPTION> <OPTION 
        style='COLOR: #bdb76b; BACKGROUND-COLOR: #bdb76b '
        value=#BDB76B>#BDB76B</OPTION> <OPTION 
        style='COLOR: #8b008b; BACKGROUND-COLOR: #8b008b '
        value=#8B008B>#8B008B</OPTION> <OPTION 
        style='COLOR: #556b2f; BACKGROUND-COLOR: #556b2f '
        value=#556B2F>#556B2F</OPTION> <OPTION 
        style='COLOR: #ff8c00; BACKGROUND-COLOR: #ff8c00 '
        value=#FF8C00>#FF8C00</OPTION> <OPTION 
        style='COLOR: #9932cc; BACKGROUND-COLOR: #9932cc '
        value=#9932CC>#9932CC</OPTION> <OPTION 
        style='COLOR: #8b0000; BACKGROUND-COLOR: #8b0000 '
        value=#8B0000>#8B0000</OPTION> <OPTION 
        style='COLOR: #e9967a; BACKGROUND-COLOR: #e9967a '
        value=#E9967A>#E9967A</OPTION> <OPTION 
        style='COLOR: #8fbc8f; BACKGROUND-COLOR: #8fbc8f '
        value=#8FBC8F>#8FBC8F</OPTION> <OPTION 
        style='COLOR: #483d8b; BACKGROUND-COLOR: #483d8b '
        value=#483D8B>#483D8B</OPTION> <OPTION 
        style='COLOR: #2f4f4f; BACKGROUND-COLOR: #2f4f4f '
        value=#2F4F4F>#2F4F4F</OPTION> <OPTION 
        style='COLOR: #00ced1; BACKGROUND-COLOR: #00ced1 '
        value=#00CED1>#00CED1</OPTION> <OPTION 
        style='COLOR: #9400d3; BACKGROUND-COLOR: #9400d3 '
        value=#9400D3>#9400D3</OPTION> <OPTION 
        style='COLOR: #ff1493; BACKGROUND-COLOR: #ff1493 '
        value=#FF1493>#FF1493</OPTION> <OPTION 
        style='COLOR: #00bfff; BACKGROUND-COLOR: #00bfff '
        value=#00BFFF>#00BFFF</OPTION> <OPTION 
        style='COLOR: #696969; BACKGROUND-COLOR: #696969 '
        value=#696969>#696969</OPTION> <OPTION 
        style='COLOR: #1e90ff; BACKGROUND-COLOR: #1e90ff '
        value=#1E90FF>#1E90FF</OPTION> <OPTION 
        style='COLOR: #b22222; BACKGROUND-COLOR: #b22222 '
        value=#B22222>#B22222</OPTION> <OPTION 
        style='COLOR: #fffaf0; BACKGROUND-COLOR: #fffaf0 '
        value=#FFFAF0>#FFFAF0</OPTION> <OPTION 
        style='COLOR: #228b22; BACKGROUND-COLOR: #228b22 '
        value=#228B22>#228B22</OPTION> <OPTION 
        style='COLOR: #ff00ff; BACKGROUND-COLOR: #ff00ff '
        value=#FF00FF>#FF00FF</OPTION> <OPTION 
        style='COLOR: #dcdcdc; BACKGROUND-COLOR: #dcdcdc '
        value=#DCDCDC>#DCDCDC</OPTION> <OPTION 
        style='COLOR: #f8f8ff; BACKGROUND-COLOR: #f8f8ff '
        value=#F8F8FF>#F8F8FF</OPTION> <OPTION 
        style='COLOR: #ffd700; BACKGROUND-COLOR: #ffd700 '
        value=#FFD700>#FFD700</OPTION> <OPTION 
        style='COLOR: #daa520; BACKGROUND-COLOR: #daa520 '
        value=#DAA520>#DAA520</OPTION> <OPTION 
        style='COLOR: #808080; BACKGROUND-COLOR: #808080 '
        value=#808080>#808080</OPTION> <OPTION 
        style='COLOR: #008000; BACKGROUND-COLOR: #008000 '
        value=#008000>#008000</OPTION> <OPTION 
        style='COLOR: #adff2f; BACKGROUND-COLOR: #adff2f '
        value=#ADFF2F>#ADFF2F</OPTION> <OPTION 
        style='COLOR: #f0fff0; BACKGROUND-COLOR: #f0fff0 '
        value=#F0FFF0>#F0FFF0</OPTION> <OPTION 
        style='COLOR: #ff69b4; BACKGROUND-COLOR: #ff69b4 '
        value=#FF69B4>#FF69B4</OPTION> <OPTION 
        style='COLOR: #cd5c5c; BACKGROUND-COLOR: #cd5c5c '
        value=#CD5C5C>#CD5C5C</OPTION> <OPTION 
        style='COLOR: #4b0082; BACKGROUND-COLOR: #4b0082 '
        value=#4B0082>#4B0082</OPTION> <OPTION 
        style='COLOR: #fffff0; BACKGROUND-COLOR: #fffff0 '
        value=#FFFFF0>#FFFFF0</OPTION> <OPTION 
        style='COLOR: #f0e68c; BACKGROUND-COLOR: #f0e68c '
        value=#F0E68C>#F0E68C</OPTION> <OPTION 
        style='COLOR: #e6e6fa; BACKGROUND-COLOR: #e6e6fa '
        value=#E6E6FA>#E6E6FA</OPTION> <OPTION 
        style='COLOR: #fff0f5; BACKGROUND-COLOR: #fff0f5 '
        value=#FFF0F5>#FFF0F5</OPTION> <OPTION 
        style='COLOR: #7cfc00; BACKGROUND-COLOR: #7cfc00 '
        value=#7CFC00>#7CFC00</OPTION> <OPTION 
        style='COLOR: #fffacd; BACKGROUND-COLOR: #fffacd '
        value=#FFFACD>#FFFACD</OPTION> <OPTION 
        style='COLOR: #add8e6; BACKGROUND-COLOR: #add8e6 '
        value=#ADD8E6>#ADD8E6</OPTION> <OPTION 
        style='COLOR: #f08080; BACKGROUND-COLOR: #f08080 '
        value=#F08080>#F08080</OPTION> <OPTION 
        style='COLOR: #e0ffff; BACKGROUND-COLOR: #e0ffff '
        value=#E0FFFF>#E0FFFF</OPTION> <OPTION 
        style='COLOR: #fafad2; BACKGROUND-COLOR: #fafad2 '
        value=#FAFAD2>#FAFAD2</OPTION> <OPTION 
        style='COLOR: #90ee90; BACKGROUND-COLOR: #90ee90 '
        value=#90EE90>#90EE90</OPTION> <OPTION 
        style='COLOR: #d3d3d3; BACKGROUND-COLOR: #d3d3d3 '
        value=#D3D3D3>#D3D3D3</OPTION> <OPTION 
        style='COLOR: #ffb6c1; BACKGROUND-COLOR: #ffb6c1 '
        value=#FFB6C1>#FFB6C1</OPTION> <OPTION 
        style='COLOR: #ffa07a; BACKGROUND-COLOR: #ffa07a '
        value=#FFA07A>#FFA07A</OPTION> <OPTION 
        style='COLOR: #20b2aa; BACKGROUND-COLOR: #20b2aa '
        value=#20B2AA>#20B2AA</OPTION> <OPTION 
        style='COLOR: #87cefa; BACKGROUND-COLOR: #87cefa '
        value=#87CEFA>#87CEFA</OPTION> <OPTION 
        style='COLOR: #778899; BACKGROUND-COLOR: #778899 '
        value=#778899>#778899</OPTION> <OPTION 
        style='COLOR: #b0c4de; BACKGROUND-COLOR: #b0c4de '
        value=#B0C4DE>#B0C4DE</OPTION> <OPTION 
        style='COLOR: #ffffe0; BACKGROUND-COLOR: #ffffe0 '
        value=#FFFFE0>#FFFFE0</OPTION> <OPTION 
        style='COLOR: #00ff00; BACKGROUND-COLOR: #00ff00 '
        value=#00FF00>#00FF00</OPTION> <OPTION 
        style='COLOR: #32cd32; BACKGROUND-COLOR: #32cd32 '
        value=#32CD32>#32CD32</OPTION> <OPTION 
        style='COLOR: #faf0e6; BACKGROUND-COLOR: #faf0e6 '
        value=#FAF0E6>#FAF0E6</OPTION> <OPTION 
        style='COLOR: #ff00ff; BACKGROUND-COLOR: #ff00ff '
        value=#FF00FF>#FF00FF</OPTION> <OPTION 
        style='COLOR: #800000; BACKGROUND-COLOR: #800000 '
        value=#800000>#800000</OPTION> <OPTION 
        style='COLOR: #66cdaa; BACKGROUND-COLOR: #66cdaa '
        value=#66CDAA>#66CDAA</OPTION> <OPTION 
        style='COLOR: #0000cd; BACKGROUND-COLOR: #0000cd '
        value=#0000CD>#0000CD</OPTION> <OPTION 
        style='COLOR: #ba55d3; BACKGROUND-COLOR: #ba55d3 '
        value=#BA55D3>#BA55D3</OPTION> <OPTION 
        style='COLOR: #9370db; BACKGROUND-COLOR: #9370db '
        value=#9370DB>#9370DB</OPTION> <OPTION 
        style='COLOR: #3cb371; BACKGROUND-COLOR: #3cb371 '
        value=#3CB371>#3CB371</OPTION> <OPTION 
        style='COLOR: #7b68ee; BACKGROUND-COLOR: #7b68ee '
        value=#7B68EE>#7B68EE</OPTION> <OPTION 
        style='COLOR: #00fa9a; BACKGROUND-COLOR: #00fa9a '
        value=#00FA9A>#00FA9A</OPTION> <OPTION 
        style='COLOR: #48d1cc; BACKGROUND-COLOR: #48d1cc '
        value=#48D1CC>#48D1CC</OPTION> <OPTION 
        style='COLOR: #c71585; BACKGROUND-COLOR: #c71585 '
        value=#C71585>#C71585</OPTION> <OPTION 
        style='COLOR: #191970; BACKGROUND-COLOR: #191970 '
        value=#191970>#191970</OPTION> <OPTION 
        style='COLOR: #f5fffa; BACKGROUND-COLOR: #f5fffa '
        value=#F5FFFA>#F5FFFA</OPTION> <OPTION 
        style='COLOR: #ffe4e1; BACKGROUND-COLOR: #ffe4e1 '
        value=#FFE4E1>#FFE4E1</OPTION> <OPTION 
        style='COLOR: #ffe4b5; BACKGROUND-COLOR: #ffe4b5 '
        value=#FFE4B5>#FFE4B5</OPTION> <OPTION 
        style='COLOR: #ffdead; BACKGROUND-COLOR: #ffdead '
        value=#FFDEAD>#FFDEAD</OPTION> <OPTION 
        style='COLOR: #000080; BACKGROUND-COLOR: #000080 '
        value=#000080>#000080</OPTION> <OPTION 
        style='COLOR: #fdf5e6; BACKGROUND-COLOR: #fdf5e6 '
        value=#FDF5E6>#FDF5E6</OPTION> <OPTION 
        style='COLOR: #808000; BACKGROUND-COLOR: #808000 '
        value=#808000>#808000</OPTION> <OPTION 
        style='COLOR: #6b8e23; BACKGROUND-COLOR: #6b8e23 '
        value=#6B8E23>#6B8E23</OPTION> <OPTION 
        style='COLOR: #ffa500; BACKGROUND-COLOR: #ffa500 '
        value=#FFA500>#FFA500</OPTION> <OPTION 
        style='COLOR: #ff4500; BACKGROUND-COLOR: #ff4500 '
        value=#FF4500>#FF4500</OPTION> <OPTION 
        style='COLOR: #da70d6; BACKGROUND-COLOR: #da70d6 '
        value=#DA70D6>#DA70D6</OPTION> <OPTION 
        style='COLOR: #eee8aa; BACKGROUND-COLOR: #eee8aa '
        value=#EEE8AA>#EEE8AA</OPTION> <OPTION 
        style='COLOR: #98fb98; BACKGROUND-COLOR: #98fb98 '
        value=#98FB98>#98FB98</OPTION> <OPTION 
        style='COLOR: #afeeee; BACKGROUND-COLOR: #afeeee '
        value=#AFEEEE>#AFEEEE</OPTION> <OPTION 
        style='COLOR: #db7093; BACKGROUND-COLOR: #db7093 '
        value=#DB7093>#DB7093</OPTION> <OPTION 
        style='COLOR: #ffefd5; BACKGROUND-COLOR: #ffefd5 '
        value=#FFEFD5>#FFEFD5</OPTION> <OPTION 
        style='COLOR: #ffdab9; BACKGROUND-COLOR: #ffdab9 '
        value=#FFDAB9>#FFDAB9</OPTION> <OPTION 
        style='COLOR: #cd853f; BACKGROUND-COLOR: #cd853f '
        value=#CD853F>#CD853F</OPTION> <OPTION 
        style='COLOR: #ffc0cb; BACKGROUND-COLOR: #ffc0cb '
        value=#FFC0CB>#FFC0CB</OPTION> <OPTION 
        style='COLOR: #dda0dd; BACKGROUND-COLOR: #dda0dd '
        value=#DDA0DD>#DDA0DD</OPTION> <OPTION 
        style='COLOR: #b0e0e6; BACKGROUND-COLOR: #b0e0e6 '
        value=#B0E0E6>#B0E0E6</OPTION> <OPTION 
        style='COLOR: #800080; BACKGROUND-COLOR: #800080 '
        value=#800080>#800080</OPTION> <OPTION 
        style='COLOR: #ff0000; BACKGROUND-COLOR: #ff0000 '
        value=#FF0000>#FF0000</OPTION> <OPTION 
        style='COLOR: #bc8f8f; BACKGROUND-COLOR: #bc8f8f '
        value=#BC8F8F>#BC8F8F</OPTION> <OPTION 
        style='COLOR: #4169e1; BACKGROUND-COLOR: #4169e1 '
        value=#4169E1>#4169E1</OPTION> <OPTION 
        style='COLOR: #8b4513; BACKGROUND-COLOR: #8b4513 '
        value=#8B4513>#8B4513</OPTION> <OPTION 
        style='COLOR: #fa8072; BACKGROUND-COLOR: #fa8072 '
        value=#FA8072>#FA8072</OPTION> <OPTION 
        style='COLOR: #f4a460; BACKGROUND-COLOR: #f4a460 '
        value=#F4A460>#F4A460</OPTION> <OPTION 
        style='COLOR: #2e8b57; BACKGROUND-COLOR: #2e8b57 '
        value=#2E8B57>#2E8B57</OPTION> <OPTION 
        style='COLOR: #fff5ee; BACKGROUND-COLOR: #fff5ee '
        value=#FFF5EE>#FFF5EE</OPTION> <OPTION 
        style='COLOR: #a0522d; BACKGROUND-COLOR: #a0522d '
        value=#A0522D>#A0522D</OPTION> <OPTION 
        style='COLOR: #c0c0c0; BACKGROUND-COLOR: #c0c0c0 '
        value=#C0C0C0>#C0C0C0</OPTION> <OPTION 
        style='COLOR: #87ceeb; BACKGROUND-COLOR: #87ceeb '
        value=#87CEEB>#87CEEB</OPTION> <OPTION 
        style='COLOR: #6a5acd; BACKGROUND-COLOR: #6a5acd '
        value=#6A5ACD>#6A5ACD</OPTION> <OPTION 
        style='COLOR: #708090; BACKGROUND-COLOR: #708090 '
        value=#708090>#708090</OPTION> <OPTION 
        style='COLOR: #fffafa; BACKGROUND-COLOR: #fffafa '
        value=#FFFAFA>#FFFAFA</OPTION> <OPTION 
        style='COLOR: #00ff7f; BACKGROUND-COLOR: #00ff7f '
        value=#00FF7F>#00FF7F</OPTION> <OPTION 
        style='COLOR: #4682b4; BACKGROUND-COLOR: #4682b4 '
        value=#4682B4>#4682B4</OPTION> <OPTION 
        style='COLOR: #d2b48c; BACKGROUND-COLOR: #d2b48c '
        value=#D2B48C>#D2B48C</OPTION> <OPTION 
        style='COLOR: #008080; BACKGROUND-COLOR: #008080 '
        value=#008080>#008080</OPTION> <OPTION 
        style='COLOR: #d8bfd8; BACKGROUND-COLOR: #d8bfd8 '
        value=#D8BFD8>#D8BFD8</OPTION> <OPTION 
        style='COLOR: #ff6347; BACKGROUND-COLOR: #ff6347 '
        value=#FF6347>#FF6347</OPTION> <OPTION 
        style='COLOR: #40e0d0; BACKGROUND-COLOR: #40e0d0 '
        value=#40E0D0>#40E0D0</OPTION> <OPTION 
        style='COLOR: #ee82ee; BACKGROUND-COLOR: #ee82ee '
        value=#EE82EE>#EE82EE</OPTION> <OPTION 
        style='COLOR: #f5deb3; BACKGROUND-COLOR: #f5deb3 '
        value=#F5DEB3>#F5DEB3</OPTION> <OPTION 
        style='COLOR: #ffffff; BACKGROUND-COLOR: #ffffff '
        value=#FFFFFF>#FFFFFF</OPTION> <OPTION 
        style='COLOR: #f5f5f5; BACKGROUND-COLOR: #f5f5f5 '
        value=#F5F5F5>#F5F5F5</OPTION> <OPTION 
        style='COLOR: #ffff00; BACKGROUND-COLOR: #ffff00 '
        value=#FFFF00>#FFFF00</OPTION> <OPTION 
        style='COLOR: #9acd32; BACKGROUND-COLOR: #9acd32 '


        value=#9ACD32>#9ACD32</OPTION></SELECT> </TD></TR></TBODY></TABLE>

";
			}
			// Assigning htmlText writes the Text backing field, not the markup. The getter always
			// rebuilds the toolbar from the literal, so an assignment here changes what Text
			// returns and leaves the rendered output as it was.
			set{
				this.text = value;
			}
		}
		#endregion 
		#region 后台脚本
		/// <summary>
		/// The client script that Render registers once per page. Every function name used in
		/// htmlText's onclick and onchange attributes must be defined here, or that button does
		/// nothing. AddText appends its argument to the value of each element returned by
		/// document.all.tags('input') whose className is exactly 'UbbClass'. Because of that,
		/// textareas are never targeted, and an input whose class list holds UbbClass together with
		/// another class does not match. If no input matches, the inserted tag is silently dropped.
		/// </summary>
		private string scriptStr{
			// bold, italicize, underline, center, quote, code, html, fly, move, showsize, showfont
			// and showcolor only set the shared globals fontbegin and fontend and then call
			// fontchuli. fontchuli reads whatever pair was set last, so the two assignments must
			// come right before the call. If document.selection holds text anywhere in the page,
			// fontchuli replaces that selection in place; selecting abc and clicking bold gives
			// [b]abc[/b]. With no selection, it wraps the entire value of each UbbClass input and
			// focuses it, so an input holding hi becomes [b]hi[/b].
			get{
				return @"
<script language='JavaScript'>
function AddText(NewCode) {
    count = document.all.tags('input')
     for (i=0;i<count.length;i++){
     obj = count(i)
     if (obj.className=='UbbClass'){
         	obj.value+=NewCode
     }
}

}

function fontchuli(){
	if ((document.selection)&&(document.selection.type == 'Text')) {
		var range = document.selection.createRange();
		var ch_text=range.text;
		range.text = fontbegin + ch_text + fontend;
	} 
	else {
 count = document.all.tags('input')
     for (i=0;i<count.length;i++){
     obj = count(i)
     if (obj.className=='UbbClass'){
		obj.value=fontbegin+obj.value+fontend;
		obj.focus();
     }
}


	}
}

function email() {
		txt2=prompt('请输入需要加上EMAIL链接的链接文字.\n若欲显示EMAIL链接地址，则不输入。','我的EMAIL地址'); 
		if (txt2!=null) {
			txt=prompt('请输入Email地址。','');      
			if (txt!=null) {
				if (txt2=='') {
					AddTxt='[email]'+txt+'[/email]';
				} else {
					AddTxt='[email='+txt+']'+txt2+'[/email]';
				} 
				AddText(AddTxt);	        
			}
		}
}

function bold() {
fontbegin='[b]';
fontend='[/b]';
fontchuli();  
}

function italicize() {
fontbegin='[i]';
fontend='[/i]';
fontchuli();     
}

function center() {
fontbegin='[center]';
fontend='[/center]';
fontchuli();     
}

function hyperlink() {
		txt2=prompt('请输入需要加上超级链接的链接文字.\n若欲显示超级链接地址，则不输入。',''); 
		if (txt2!=null) {
			txt=prompt('超级链接的URL，也支持形如：FTP://………的形式。','http://');      
			if (txt!=null) {
				if (txt2=='') {
					AddTxt='[url]'+txt+'[/url]';
					AddText(AddTxt);
				} else {
					AddTxt='[url='+txt+']'+txt2+'[/url]';
					AddText(AddTxt);
				}         
		}
	}
}

function image() {
		txt=prompt('请输入图片的地址。http://为必填代码请勿删除。在任一网站里的图上点右键，选择“属性”可查看此图地址，输入此地址即可。','http://');    
		if(txt!=null) {
			if (txt.substring(0,7).toLowerCase()=='http://')
			{
				AddTxt='\r[img]'+txt+'[/img]';
				AddText(AddTxt);
			}
			else{
				alert('你输入的不是正确的图片地址！')
			}
		}	
}

function flash() {
		txt=prompt('请输入FLASH的URL地址。http://为必填代码请勿删除。关于如何得到一个FLASH文件的URL地址的详细信息，请看论坛“帮助”。','http://');    
		if(txt!=null) {
			if(txt.substring(txt.length-3,txt.length).toLowerCase()=='swf' && txt.substring(0,7).toLowerCase()=='http://'){
				AddTxt='\r[flash]'+txt+'[/flash]';
				AddText(AddTxt);
			}
			else{
				alert('你输入的不是正确的FLASH动画地址！')
			}
		}	
}
function underline() {
fontbegin='[u]';
fontend='[/u]';
fontchuli();	        
}
function fly() {
fontbegin='[fly]';
fontend='[/fly]';
fontchuli();
}
function move() {
fontbegin='[move]';
fontend='[/move]';
fontchuli();
}
function glow() {
		txt2=prompt('请输入文字的长度，颜色，边界大小。','255,red,2'); 
		if (txt2!=null) {
			txt=prompt('要产生效果的文字','发光文字');      
			if (txt!=null) {
				if (txt2=='') {
					AddTxt='[glow=255,red,2]'+txt+'[/glow]';
					AddText(AddTxt);
				} else {
					AddTxt='[glow='+txt2+']'+txt+'[/glow]';
					AddText(AddTxt);
				}         
		}
	}
}
function shadow() {
		txt2=prompt('请输入文字的长度，颜色，边界大小。','255,red,2'); 
		if (txt2!=null) {
			txt=prompt('要产生效果的文字','阴影文字');      
			if (txt!=null) {
				if (txt2=='') {
					AddTxt='[shadow=255,red,2]'+txt+'[/shadow]';
					AddText(AddTxt);
				} else {
					AddTxt='[shadow='+txt2+']'+txt+'[/shadow]';
					AddText(AddTxt);
				}         
		}
	}
}

function quote(){
fontbegin='[quote]';
fontend='[/quote]';
fontchuli();
}

function code(){
fontbegin='[code]';
fontend='[/code]';
fontchuli();
}

function html(){
fontbegin='[html]';
fontend='[/html]';
fontchuli();
}

function showsize(size){
fontbegin='[size='+size+']';
fontend='[/size]';
fontchuli();
}

function showfont(font){
fontbegin='[face='+font+']';
fontend='[/face]';
fontchuli();
}

function showcolor(color){
fontbegin='[color='+color+']';
fontend='[/color]';
fontchuli();
}
</script>
";
			}
		}
		#endregion 
		/// <summary>
		/// Replaces WebControl's whole rendering and does not call base.Render. As a result, no
		/// outer tag, ID, CssClass or style attribute of the control reaches the output; only Width
		/// appears, inside the table markup. The script is not written here but handed to the page,
		/// which emits it as a startup block apart from the toolbar.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			// The key UBBShow_Javascript is the same for every instance. So a page with several of
			// these toolbars gets the script only once, and the check keeps the first
			// registration. Since every function acts on all UbbClass inputs, each toolbar on such
			// a page edits the same set of inputs.
			if (!this.Page.IsStartupScriptRegistered("UBBShow_Javascript"))
				this.Page.RegisterStartupScript("UBBShow_Javascript", scriptStr);
			// Writes the markup from htmlText, which reads Width at this moment. Any Width change
			// made earlier in the request is therefore reflected in the table's width attribute.
			output.Write(htmlText);
		}
	}
}
