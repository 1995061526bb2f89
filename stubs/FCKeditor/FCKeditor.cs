// Stand-in for the third-party FCKeditor control (FredCK.FCKeditorV2.FCKeditor), written for this project: a plain multi-line text area whose Value round-trips the posted HTML.
using System;
using System.Web.UI.WebControls;

namespace FredCK.FCKeditorV2
{
    /// <summary>
    /// 编辑器：多行文本框，Value即其中的HTML
    /// </summary>
    public class FCKeditor : TextBox
    {
        public FCKeditor()
        {
            TextMode = TextBoxMode.MultiLine;
        }

        public string Value
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }
    }
}
