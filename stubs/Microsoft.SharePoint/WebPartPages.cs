// Stand-in for SharePoint's object model, namespace Microsoft.SharePoint.WebPartPages: what the
// web part's settings use.
using System;

namespace Microsoft.SharePoint.WebPartPages
{
    /// <summary>
    /// A refused setting; the tool pane shows its message to the user.
    /// </summary>
    public class WebPartPageUserException : Exception
    {
        public WebPartPageUserException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Where a web part property is stored.
    /// </summary>
    public enum Storage
    {
        Shared
    }

    /// <summary>
    /// Marks how a web part property is stored.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class WebPartStorageAttribute : Attribute
    {
        public WebPartStorageAttribute(Storage storage)
        {
            Storage = storage;
        }

        public Storage Storage { get; private set; }
    }
}
