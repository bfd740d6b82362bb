/*
 * Declares a page-change event delegate and three byte-backed enums whose first members, Text and
 * Never, are the zero defaults.
 */
using System.Drawing;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace WebControlForCalderia
{
    public delegate void PageChangedEventHandler(object src, PageChangedEventArgs e);

    public enum PagingButtonType : byte
    {
        Text, Image
    }

    public enum ShowCustomInfoSection : byte
    {
        Never, Left, Right
    }

    public enum ShowInputBox : byte
    {
        Never, Auto, Always
    }
}
