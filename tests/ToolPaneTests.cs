using System.Linq;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Xunit;

namespace SharePointMultipleFileUploader.Tests
{
    public class ToolPaneTests
    {
        /// <summary>
        /// Reaches the owner's editor part as the host does, and gives it the part to edit as
        /// SharePoint's tool pane does internally (Mono's EditorPart keeps it in a private field).
        /// </summary>
        private static EditorPart EditorFor(FileUploader.FileUploader owner, WebPart edited)
        {
            EditorPart editor = ((IWebEditable)owner).CreateEditorParts().Cast<EditorPart>().Single();
            typeof(EditorPart).GetField("webPartToEdit", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(editor, edited);
            return editor;
        }

        private static TextBox XapFolderBox(EditorPart editor)
        {
            return ((Control)editor).Controls.OfType<TextBox>().Single();
        }

        [Fact]
        public void SyncAndApplyCarryXapFolder()
        {
            FileUploader.FileUploader part = new FileUploader.FileUploader { XapFolder = "/Silverlight" };
            EditorPart editor = EditorFor(part, part);

            editor.SyncChanges();
            Assert.Equal("/Silverlight", XapFolderBox(editor).Text);

            XapFolderBox(editor).Text = "/Xaps";
            Assert.True(editor.ApplyChanges());
            Assert.Equal("/Xaps", part.XapFolder);
            // The host saves only personalizable properties; anything else is lost on the next request.
            Assert.Contains(typeof(FileUploader.FileUploader).GetProperty("XapFolder"), PersonalizableAttribute.GetPersonalizableProperties(typeof(FileUploader.FileUploader)).Cast<PropertyInfo>());
        }

        [Fact]
        public void ApplyToOtherPartChangesNothing()
        {
            Assert.True(EditorFor(new FileUploader.FileUploader(), new OtherPart()).ApplyChanges());
        }

        private class OtherPart : WebPart
        {
        }
    }
}
