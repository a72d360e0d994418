/*
 * Supplies a tool-pane section with one text box that edits the FileUploader part's XapFolder
 * value. SyncChanges copies the stored value into the box, and ApplyChanges writes the box's text
 * back to the part.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;

namespace SharePointMultipleFileUploader.FileUploader
{
    public class EditorPartProperties : EditorPart
    {
        protected TextBox _xapFolder;
        

        protected override void CreateChildControls()
        {
            Title = "Multiple Upload Settings";

            _xapFolder = new TextBox();
        

            Controls.Add(new LiteralControl("<br/><b>XAP folder</b><br/>"));
            Controls.Add(_xapFolder);

            base.CreateChildControls();
            ChildControlsCreated = true;
        }


        public override bool ApplyChanges()
        {
            // EnsureChildControls creates _xapFolder first, because the framework may call this
            // before CreateChildControls has run.
            EnsureChildControls();
            FileUploader fileUploader = WebPartToEdit as FileUploader;
            // If the edited part isn't a FileUploader, nothing is written, but true is still
            // returned.
            if (fileUploader != null)
            {
                fileUploader.XapFolder = _xapFolder.Text;
               
            }
            return true;
        }


        public override void SyncChanges()
        {
            EnsureChildControls();
            FileUploader fileUploader = WebPartToEdit as FileUploader;
            if (fileUploader != null)
            {
                _xapFolder.Text = fileUploader.XapFolder;
               
            }
        }
    }
}
