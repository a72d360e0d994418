/*
 * Defines the upload web part. It renders by loading a user control from a fixed path and holds
 * shared settings that the user control reads when it builds the Silverlight markup. Most settings
 * are edited in the standard tool pane, and their setters reject bad input by throwing
 * WebPartPageUserException. XapFolder is edited through the custom editor part that
 * CreateEditorParts supplies. Each value is stored as the string that was entered, and numeric
 * ones are checked but not converted.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace SharePointMultipleFileUploader.FileUploader
{
    [ToolboxItemAttribute(false)]
    public class FileUploader : System.Web.UI.WebControls.WebParts.WebPart, IWebEditable
    {

            /// <summary>
            /// Virtual path of the user control loaded at render time; it must match where the
            /// control template is deployed, or LoadControl fails.
            /// </summary>
            private const string _ascxPath = @"~/_CONTROLTEMPLATES/SharePointMultipleFileUploader/FileUploader/FileUploaderUserControl.ascx";
            /// <summary>
            /// Backing fields for the settings below; each holds the raw string set through its
            /// property and is null until set.
            /// </summary>
            private string xapFolder;
            private string xapLocation;
            private string libraryName;
            private string subfolderName;
            private string labelName;
            private string allowTypes;
            private string maxFileSize;
            private string maxSize;
            private string maxFiles;
            protected override void CreateChildControls()
            {
                // The loaded control goes straight into this part's Controls, so its Parent is
                // this part; FileUploaderUserControl relies on that to find its settings.
                Control control = Page.LoadControl(_ascxPath);
                Controls.Add(control);
            }

            /// <summary>
            /// Hands the tool pane the custom section that edits XapFolder. The base member is not
            /// called: Mono's WebPart has none.
            /// </summary>
            public override EditorPartCollection CreateEditorParts()
            {
                EditorPartProperties editorPart = new EditorPartProperties();
                // Adding a suffix to the part's own ID gives each part on the page its own editor
                // part ID.
                editorPart.ID = ID + "_EditorPartProperties";
                return new EditorPartCollection(new EditorPart[] { editorPart });
            }

            /// <summary>
            /// The object whose settings the tool pane edits: the part itself.
            /// </summary>
            public override object WebBrowsableObject
            {
                get
                {
                    // Returning the part itself lets the tool pane show and set the WebBrowsable
                    // properties declared below.
                    return this;
                }
            }

            /// <summary>
            /// XapFolder isn't marked WebBrowsable, so the generic tool pane doesn't show it;
            /// EditorPartProperties reads and writes it instead. Shared scope keeps one value for
            /// all users.
            /// </summary>
            [Personalizable(PersonalizationScope.Shared), WebPartStorage(Storage.Shared)]
            public string XapFolder
            {
                get
                {
                    return xapFolder;
                }
                set
                {
                    xapFolder = value;
                }
            }

            [WebBrowsable(true),
           WebDisplayName("Xap Location"),
           WebDescription("Xap file location. For example: /SilverLight/SilverlightFileUploader.xap"),
           Category("Multiple Upload Settings"),
           Personalizable(PersonalizationScope.Shared), WebPartStorage(Storage.Shared)]
            public string XapLocation
            {
                get
                {
                    return xapLocation;
                }
                set
                {
                    // Null or empty is rejected, so once set the location always has text; the
                    // user control HTML-encodes it into the object's source parameter.
                    if (string.IsNullOrEmpty(value))
                        throw new WebPartPageUserException("Please enter Xap Location Name.  For example:/SilverLight/SilverlightFileUploader.xap");

                    xapLocation = value;
                }
            }

            [WebBrowsable(true),
                WebDisplayName("Library Name"),
                  WebDescription("Library Name. For example:Documents"),
            Category("Multiple Upload Settings"),
            Personalizable(PersonalizationScope.Shared), WebPartStorage(Storage.Shared)]
            public string LibraryName
            {
                get
                {
                    return libraryName;
                }
                set
                {
                    // As with XapLocation, an empty library name is refused; the user control
                    // later passes the value to the client with its commas escaped.
                    if (string.IsNullOrEmpty(value))
                        throw new WebPartPageUserException("Please enter Library Name. For example:Documents");

                    libraryName = value;
                }
            }

            [WebBrowsable(true),
                WebDisplayName("Subfolder Name"),
            Category("Multiple Upload Settings"),
                WebDescription("Subfolder Name. For example:subfolder or subfolder1/subfolder2/subfolder3"),
            Personalizable(PersonalizationScope.Shared), WebPartStorage(Storage.Shared)]
            public string SubfolderName
            {
                get
                {
                    return subfolderName;
                }
                // Any value is accepted, including null or empty, which the user control sends as
                // an empty setting.
                set
                {
                    subfolderName = value;
                }
            }

            [WebBrowsable(true),
           WebDisplayName("Label Name"),
              WebDescription("Label Name. For example:Title or Title2"),
            Category("Multiple Upload Settings"),
             Personalizable(PersonalizationScope.Shared), WebPartStorage(Storage.Shared)]
            public string LabelName
            {
                get
                {
                    return labelName;
                }
                // No check is made; any text is kept.
                set
                {
                    labelName = value;
                }
            }

            [WebBrowsable(true),
                WebDisplayName("Allow Types"),
                  WebDescription("Allow Types. For example:.docx;.doc;.xls;.jpeg"),
            Category("Multiple Upload Settings"),
            Personalizable(PersonalizationScope.Shared), WebPartStorage(Storage.Shared)]
            public string AllowTypes
            {
                get
                {
                    return allowTypes;
                }
                set
                {
                    // The pattern allows only letters, digits, dot, hyphen, underscore and
                    // semicolon: ".docx;.doc" passes, while ".docx, .doc" fails on the comma and
                    // the space. Null or empty skips the pattern and clears the list.
                    string reg = @"^[a-zA-Z0-9\.\-_;]+$";
                    if (string.IsNullOrEmpty(value) || Regex.IsMatch(value, reg))
                        allowTypes = value;
                    else
                        throw new WebPartPageUserException("Please enter extensions in this format:.docx;.doc;.xls;.jpeg");
                }
            }

            [WebBrowsable(true),
                WebDisplayName("Maximum File Size"),
                  WebDescription("Maximum File Size. For example:3.5 or 5.3 or 10"),
               Category("Multiple Upload Settings"),
               Personalizable(PersonalizationScope.Shared), WebPartStorage(Storage.Shared)]
            public string MaxFileSize
            {
                get
                {
                    return maxFileSize;
                }
                set
                {
                    double d;
                    // Parsing uses en-GB and allows only a decimal point, so the dot is the
                    // separator whatever the server culture. "3.5" and "10" pass, while "3,5",
                    // "-2" and " 3" fail because group separators, signs and whitespace aren't
                    // allowed.
                    NumberStyles style = NumberStyles.AllowDecimalPoint;
                    CultureInfo culture = CultureInfo.CreateSpecificCulture("en-GB");
                    if (string.IsNullOrEmpty(value) || double.TryParse(value, style, culture, out d))
                    {
                        // The string as typed is stored; the parsed value d is discarded.
                        maxFileSize = value;
                    }
                    else
                        throw new WebPartPageUserException("Please enter number with dot. For example:3.5 or 5.3 or 10");
                }
            }

            [WebBrowsable(true),
                WebDisplayName("Maximum Size for All Files"),
                  WebDescription("Maximum Size for All Files. For example:23.5 or 54.3 or 40"),
              Category("Multiple Upload Settings"),
              Personalizable(PersonalizationScope.Shared), WebPartStorage(Storage.Shared)]
            public string MaxSize
            {
                get
                {
                    return maxSize;
                }
                set
                {
                    // Same rule as MaxFileSize: en-GB with only a decimal point allowed, so "23.5"
                    // passes and "23,5" is refused; empty is allowed.
                    double d;
                    NumberStyles style = NumberStyles.AllowDecimalPoint;
                    CultureInfo culture = CultureInfo.CreateSpecificCulture("en-GB");
                    if (string.IsNullOrEmpty(value) || double.TryParse(value, style, culture, out d))
                    {
                        maxSize = value;
                    }
                    else
                        throw new WebPartPageUserException("Please enter number with dot. For example:23.5 or 54.3 or 40");
                }

            }

            [WebBrowsable(true),
                WebDisplayName("Maximum Files"),
                  WebDescription("Maximum Files. For example:5 or 25"),
              Category("Multiple Upload Settings"),
              Personalizable(PersonalizationScope.Shared), WebPartStorage(Storage.Shared)]
            public string MaxFiles
            {
                get
                {
                    return maxFiles;
                }
                set
                {
                    int i;
                    // Empty passes; otherwise the text must parse as an int, so "5" passes, and
                    // "abc" or "2.5" reaches the final throw.
                    if (string.IsNullOrEmpty(value) || int.TryParse(value, out i))
                    {
                        // A value that parses but is negative, such as "-3", is refused here, and
                        // the setting keeps its previous value.
                        if (!string.IsNullOrEmpty(value) && Convert.ToInt32(value) < 0)
                            throw new WebPartPageUserException("Please enter number greater than 0");
                        maxFiles = value;
                    }
                    else
                        throw new WebPartPageUserException("Please enter correct number. For example:5 or 25");
                }
            }
        
    }


    
}
