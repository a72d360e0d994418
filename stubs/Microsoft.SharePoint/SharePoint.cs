// Stand-in for SharePoint's object model, namespace Microsoft.SharePoint: only the members that
// the solution calls. SharePoint, the host, can't run here.
using System;
using System.Web;

namespace Microsoft.SharePoint
{
    /// <summary>
    /// Base class of a feature's event receiver; the host calls it when the feature is activated.
    /// </summary>
    public abstract class SPFeatureReceiver
    {
        public virtual void FeatureActivated(SPFeatureReceiverProperties properties)
        {
        }
    }

    /// <summary>
    /// What the host hands a feature receiver.
    /// </summary>
    public class SPFeatureReceiverProperties
    {
    }

    /// <summary>
    /// Runs code as the farm account; here there is no other account, so the code just runs.
    /// </summary>
    public static class SPSecurity
    {
        public delegate void CodeToRunElevated();

        public static void RunWithElevatedPrivileges(CodeToRunElevated secureCode)
        {
            secureCode();
        }
    }

    /// <summary>
    /// The context of the current request.
    /// </summary>
    public class SPContext
    {
        public static SPContext Current
        {
            get { return new SPContext(); }
        }

        public SPWeb Web
        {
            get
            {
                HttpRequest request = HttpContext.Current.Request;
                return new SPWeb(request.Url.GetLeftPart(UriPartial.Authority) + (request.ApplicationPath ?? "").TrimEnd('/'));
            }
        }
    }

    /// <summary>
    /// A site; Url is the site's absolute URL with no trailing slash.
    /// </summary>
    public class SPWeb
    {
        public SPWeb(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }
    }
}

namespace Microsoft.SharePoint.Security
{
    /// <summary>
    /// Imported by the feature receiver; nothing in it is called.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

namespace Microsoft.SharePoint.WebControls
{
    /// <summary>
    /// Imported by the web part and its editor part; nothing in it is called.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}
