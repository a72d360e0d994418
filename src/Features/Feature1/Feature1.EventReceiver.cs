using System;
using System.Runtime.InteropServices;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Administration;

namespace SharePointMultipleFileUploader.Features.Feature1
{
    /// <summary>
    /// This class handles events raised during feature activation, deactivation, installation, uninstallation, and upgrade.
    /// </summary>
    /// <remarks>
    /// The GUID attached to this class may be used during packaging and should not be modified.
    /// </remarks>

    [Guid("bf22459f-d232-4c13-9752-2bf71f95faf3")]
    public class Feature1EventReceiver : SPFeatureReceiver
    {

        /// <summary>
        /// Raises the limit on incoming messages for the client request service across the farm's
        /// content service, so that large batched uploads are not refused.
        /// </summary>
        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
            // Elevation is needed because the settings are written at farm level.
            SPSecurity.RunWithElevatedPrivileges(
            () =>
            {
                var contentService = SPWebService.ContentService;
                var clientRequestSettings = contentService.ClientRequestServiceSettings;
                // The value is 30 MB: 30 × 1024 × 1024 = 31457280 bytes.
                clientRequestSettings.MaxReceivedMessageSize = 31457280;
                // Update persists the change; without it the new limit is lost.
                contentService.Update();
                Console.WriteLine(clientRequestSettings.MaxReceivedMessageSize);
            }
                );
               
        }

    }
}
