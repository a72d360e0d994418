// Stand-in for SharePoint's object model, namespace Microsoft.SharePoint.Administration: the
// content service's client request settings, kept in a store that stands for the farm's
// configuration. Every read of ContentService gives the stored values; only Update() stores.
namespace Microsoft.SharePoint.Administration
{
    /// <summary>
    /// The farm's content web service.
    /// </summary>
    public class SPWebService
    {
        private static long storedMaxReceivedMessageSize = 2097152;

        private SPWebService()
        {
            ClientRequestServiceSettings = new SPClientRequestServiceSettings();
            ClientRequestServiceSettings.MaxReceivedMessageSize = storedMaxReceivedMessageSize;
        }

        public static SPWebService ContentService
        {
            get { return new SPWebService(); }
        }

        public SPClientRequestServiceSettings ClientRequestServiceSettings { get; private set; }

        /// <summary>
        /// Writes the settings back to the farm's configuration.
        /// </summary>
        public void Update()
        {
            storedMaxReceivedMessageSize = ClientRequestServiceSettings.MaxReceivedMessageSize;
        }
    }

    /// <summary>
    /// Settings of the client request service.
    /// </summary>
    public class SPClientRequestServiceSettings
    {
        public long MaxReceivedMessageSize { get; set; }
    }
}
