<%@ Page Language="C#" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="System.Reflection" %>
<%@ Import Namespace="System.Web.UI.WebControls.WebParts" %>
<%@ Import Namespace="Microsoft.SharePoint" %>
<%@ Import Namespace="Microsoft.SharePoint.Administration" %>
<%@ Import Namespace="Microsoft.SharePoint.WebPartPages" %>
<%@ Import Namespace="SharePointMultipleFileUploader.FileUploader" %>
<%@ Import Namespace="SharePointMultipleFileUploader.Features.Feature1" %>
<script runat="server">
    // Does SharePoint's part for one page and no more: it holds a FileUploader web part as its
    // zone would, offers a stand-in tool pane for it, and activates the farm feature. It keeps no
    // store: the tool pane's boxes carry the settings from one post to the next.
    FileUploader part = new FileUploader { ID = "FileUploader1" };
    List<PropertyInfo> settings = new List<PropertyInfo>();
    EditorPartCollection editorParts;

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        Zone.Controls.Add(part);
        // Mono's WebPart can't render its own frame: render its controls as its zone would.
        Zone.SetRenderMethodDelegate((writer, container) =>
        {
            foreach (Control control in ((Control)part).Controls)
                control.RenderControl(writer);
        });
        foreach (PropertyInfo setting in typeof(FileUploader).GetProperties())
        {
            WebBrowsableAttribute browsable = (WebBrowsableAttribute)Attribute.GetCustomAttribute(setting, typeof(WebBrowsableAttribute));
            if (browsable == null || !browsable.Browsable)
                continue;
            settings.Add(setting);
            WebDisplayNameAttribute name = (WebDisplayNameAttribute)Attribute.GetCustomAttribute(setting, typeof(WebDisplayNameAttribute));
            Settings.Controls.Add(new LiteralControl("<p>" + name.DisplayName + "<br/>"));
            Settings.Controls.Add(new TextBox { ID = setting.Name });
            Settings.Controls.Add(new Label { ID = setting.Name + "Message", ForeColor = System.Drawing.Color.Red });
            Settings.Controls.Add(new LiteralControl("</p>"));
        }
        editorParts = ((IWebEditable)part).CreateEditorParts();
        foreach (EditorPart editorPart in editorParts)
        {
            // SharePoint's tool pane hands each editor part the part to edit and itself as zone
            // internally; Mono keeps both in private fields, so they are set by reflection.
            typeof(EditorPart).GetField("webPartToEdit", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(editorPart, part);
            typeof(EditorPart).GetField("zone", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(editorPart, Pane);
            Pane.Controls.Add(editorPart);
            // Builds the editor part's boxes before the posted values are loaded into them.
            editorPart.SyncChanges();
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            foreach (PropertyInfo setting in settings)
                ((TextBox)Settings.FindControl(setting.Name)).Text = (string)setting.GetValue(part, null);
            return;
        }
        foreach (PropertyInfo setting in settings)
        {
            Label message = (Label)Settings.FindControl(setting.Name + "Message");
            try
            {
                setting.SetValue(part, ((TextBox)Settings.FindControl(setting.Name)).Text, null);
            }
            catch (TargetInvocationException refused)
            {
                if (!(refused.InnerException is WebPartPageUserException))
                    throw;
                message.Text = refused.InnerException.Message;
            }
        }
        foreach (EditorPart editorPart in editorParts)
        {
            editorPart.ApplyChanges();
            editorPart.SyncChanges();
        }
    }

    protected void Activate(object sender, EventArgs e)
    {
        long before = SPWebService.ContentService.ClientRequestServiceSettings.MaxReceivedMessageSize;
        new Feature1EventReceiver().FeatureActivated(new SPFeatureReceiverProperties());
        Limit.Text = "MaxReceivedMessageSize before: " + before + ", after: " + SPWebService.ContentService.ClientRequestServiceSettings.MaxReceivedMessageSize;
    }
</script>
<html>
<head><title>FileUploader web part</title></head>
<body>
<form runat="server">
    <asp:PlaceHolder ID="Zone" runat="server" />
    <asp:Panel ID="Pane" runat="server">
        <h3>Multiple Upload Settings</h3>
        <asp:PlaceHolder ID="Settings" runat="server" />
    </asp:Panel>
    <asp:Button Text="Apply" runat="server" />
    <h3>Farm feature</h3>
    <asp:Button Text="Activate" OnClick="Activate" runat="server" />
    <asp:Label ID="Limit" runat="server" />
</form>
</body>
</html>
