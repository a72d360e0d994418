/*
 * Activates the feature with null properties and reads a fresh ContentService, which holds only
 * values stored by Update(); 31457280 is 30 × 1024 × 1024.
 */
using Microsoft.SharePoint.Administration;
using SharePointMultipleFileUploader.Features.Feature1;
using Xunit;

namespace SharePointMultipleFileUploader.Tests
{
    public class FeatureTests
    {
        [Fact]
        public void ActivationStoresThirtyMegabyteLimit()
        {
            new Feature1EventReceiver().FeatureActivated(null);

            Assert.Equal(31457280, SPWebService.ContentService.ClientRequestServiceSettings.MaxReceivedMessageSize);
        }
    }
}
