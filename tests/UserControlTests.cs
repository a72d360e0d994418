/*
 * Renders the uploader's user control inside a configured web part and checks the Silverlight host
 * object it writes: the xap source, and an initParams list built from the site URL and the part's
 * settings.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using SharePointMultipleFileUploader.FileUploader;
using Xunit;

namespace SharePointMultipleFileUploader.Tests
{
    public class UserControlTests
    {
        /// <summary>
        /// The user control taken through the steps of the page's life that it handles.
        /// </summary>
        private class LoadedUserControl : FileUploaderUserControl
        {
            public string Render()
            {
                // Calls the handlers in page order, load before pre-render, then renders to a
                // string.
                Page_Load(this, EventArgs.Empty);
                OnPreRender(EventArgs.Empty);
                StringWriter html = new StringWriter();
                RenderControl(new HtmlTextWriter(html));
                return html.ToString();
            }
        }

        [Fact]
        public void WritesHostObjectWithSettings()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("Default.aspx", "http://example.org:8080/Default.aspx", ""), new HttpResponse(TextWriter.Null));
            FileUploader.FileUploader part = new FileUploader.FileUploader
            {
                XapLocation = "/SilverLight/Uploader.xap",
                LibraryName = "A,B",
                SubfolderName = "sub",
                LabelName = "Joe's",
                AllowTypes = ".doc",
                MaxFileSize = "3.5",
                MaxSize = "10",
                MaxFiles = "5",
            };
            LoadedUserControl control = new LoadedUserControl();
            ((Control)part).Controls.Add(control);

            string html = control.Render();

            Assert.Contains("<param name='source' value='/SilverLight/Uploader.xap'/>", html);
            // The comma in A,B is encoded as %2c so it can't split the comma-separated list, and
            // the apostrophe in Joe's becomes &#39; so it can't end the single-quoted attribute.
            Assert.Contains("<param name='initParams' value='WebUrl=http://example.org:8080,LibraryName=A%2cB,SubfolderName=sub,LabelName=Joe&#39;s,AllowTypes=.doc,MaxFileSize=3.5,MaxSize=10,MaxFiles=5' />", html);
        }
    }
}
