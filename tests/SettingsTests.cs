/*
 * Sets the web part's settings through their setters and checks that a refused value throws
 * WebPartPageUserException and leaves the earlier value in place. xUnit builds a new instance for
 * each test, so each fact starts with a fresh part.
 */
using Microsoft.SharePoint.WebPartPages;
using Xunit;

namespace SharePointMultipleFileUploader.Tests
{
    public class SettingsTests
    {
        private readonly FileUploader.FileUploader part = new FileUploader.FileUploader();

        [Fact]
        public void RequiredSettingsRefuseEmpty()
        {
            // StartsWith allows further text after the quoted sentence; XapLocation refuses empty
            // and LibraryName refuses null.
            Assert.StartsWith("Please enter Xap Location Name.", Assert.Throws<WebPartPageUserException>(() => part.XapLocation = "").Message);
            Assert.StartsWith("Please enter Library Name.", Assert.Throws<WebPartPageUserException>(() => part.LibraryName = null).Message);
        }

        [Fact]
        public void AllowTypesTakesSemicolonListOnly()
        {
            part.AllowTypes = ".docx;.doc";
            Assert.Equal(".docx;.doc", part.AllowTypes);
            // A comma-separated list is refused, and the earlier list stays stored.
            Assert.Throws<WebPartPageUserException>(() => part.AllowTypes = ".doc, .xls");
            Assert.Equal(".docx;.doc", part.AllowTypes);
        }

        [Fact]
        public void SizesTakePlainNumbersWithDot()
        {
            part.MaxFileSize = "3.5";
            part.MaxSize = "3.5";
            Assert.Equal("3.5", part.MaxFileSize);
            Assert.Equal("3.5", part.MaxSize);
            // A decimal comma and a negative number are each refused by both size settings.
            foreach (string refused in new[] { "3,5", "-2" })
            {
                Assert.Throws<WebPartPageUserException>(() => part.MaxFileSize = refused);
                Assert.Throws<WebPartPageUserException>(() => part.MaxSize = refused);
            }
        }

        [Fact]
        public void MaxFilesTakesWholeNumbersNotNegative()
        {
            part.MaxFiles = "0";
            Assert.Equal("0", part.MaxFiles);
            // Negative counts and non-numbers get different messages, and neither replaces the
            // stored zero.
            Assert.Equal("Please enter number greater than 0", Assert.Throws<WebPartPageUserException>(() => part.MaxFiles = "-1").Message);
            Assert.StartsWith("Please enter correct number.", Assert.Throws<WebPartPageUserException>(() => part.MaxFiles = "five").Message);
            Assert.Equal("0", part.MaxFiles);
        }

        [Fact]
        public void OptionalSettingsTakeEmpty()
        {
            part.AllowTypes = "";
            part.MaxFileSize = "";
            part.MaxSize = "";
            part.MaxFiles = "";
            // Concatenating all four checks in one assertion that each stayed empty.
            Assert.Equal("", part.AllowTypes + part.MaxFileSize + part.MaxSize + part.MaxFiles);
        }
    }
}
