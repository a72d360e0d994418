/*
 * Renders the Silverlight upload object for the FileUploader part. Page_Load finds the parent
 * part, and OnPreRender reads its settings into a comma-separated initParams string, then appends
 * the object markup as a literal. Because Load runs before PreRender, WebPartControl is set by the
 * time the settings are read. If the control is hosted anywhere other than directly inside a
 * FileUploader, WebPartControl stays null and OnPreRender throws.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;

namespace SharePointMultipleFileUploader.FileUploader
{
    public class FileUploaderUserControl : UserControl
    {
        private FileUploader _webPartControl;
        /// <summary>
        /// Make reference to parent WebPart
        /// </summary>
        public FileUploader WebPartControl
        {
            get { return _webPartControl; }
            set { _webPartControl = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            WebPartControl = this.Parent as FileUploader;
        }

        protected override void OnPreRender(EventArgs e)
        {

             StringBuilder initParams = new StringBuilder();

            // SPContext.Current needs a SharePoint request; the current site's URL becomes the
            // first initParams entry.
            string webUrl = SPContext.Current.Web.Url;
            initParams.Append("WebUrl=" + webUrl);

            // initParams is a comma-separated list of Key=Value pairs, so commas inside a value
            // are replaced with %2c, which keeps "A,B" from splitting into two entries. Null or
            // empty becomes an empty value.
            string libraryName = string.IsNullOrEmpty(WebPartControl.LibraryName) ? "" : WebPartControl.LibraryName.Replace(",", "%2c");
            initParams.Append(",LibraryName=" + libraryName);
            string subfolderName = string.IsNullOrEmpty(WebPartControl.SubfolderName) ? "" : WebPartControl.SubfolderName.Replace(",", "%2c");
            initParams.Append(",SubfolderName=" + subfolderName);
            string labelName = string.IsNullOrEmpty(WebPartControl.LabelName) ? "" : WebPartControl.LabelName.Replace(",", "%2c");
            initParams.Append(",LabelName=" + labelName);
            string allowTypes = string.IsNullOrEmpty(WebPartControl.AllowTypes) ? "" : WebPartControl.AllowTypes.Replace(",", "%2c");
            initParams.Append(",AllowTypes=" + allowTypes);
            // The numeric settings are appended unescaped; their setters admit only digits, a
            // decimal point or a sign, so no comma can appear. A null value appends nothing after
            // the equals sign.
            initParams.Append(",MaxFileSize=" + WebPartControl.MaxFileSize);
            initParams.Append(",MaxSize=" + WebPartControl.MaxSize);
            initParams.Append(",MaxFiles=" + WebPartControl.MaxFiles);

            // XapLocation and the whole initParams string are HTML-attribute-encoded before being
            // placed inside the single-quoted attributes; initParams is encoded after its commas
            // were already escaped.
            string silverLight = "<div id='silverlightControlHost'>     " +
                      "<object data='data:application/x-silverlight-2,' type='application/x-silverlight-2' width='700' height='400'>" +
                      "<param name='source' value='" + HttpUtility.HtmlAttributeEncode(WebPartControl.XapLocation) + "'/>     " +
                      "<param name='background' value='white' />     " +
                      "<param name='minRuntimeVersion' value='4.0.50303.0' />     " +
                      "<param name='autoUpgrade' value='true' />     " +
                      "<param name='windowless' value='false'/>     " +
                      "<param name='initParams' value='" + HttpUtility.HtmlAttributeEncode(initParams.ToString()) + "' />     " +
                      "<a href='http://go.microsoft.com/fwlink/?LinkID=149156&v=4.0.50303.0' style='text-decoration:none'>     " +
                      "<img src='http://go.microsoft.com/fwlink/?LinkId=161376' alt='Get Microsoft Silverlight' style='border-style:none'/></a>     " +
                      "</object>" +
                      "<iframe id='_sl_historyFrame' style='visibility:hidden; height:0px;width:0px;border:0px'></iframe>" +
                      "</div>";

            // The markup is added during PreRender, before base.OnPreRender, so it joins the
            // control tree and is rendered with this control.
            Controls.Add(new LiteralControl(silverLight));

            base.OnPreRender(e);

        }


    }
}
