/*
 * Runs FileService upload and download against a local WebDAV server that the fixture starts with
 * a bash script. Uploads go into year/month/day folders under the given root, and downloads return
 * the stored bytes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using evteRia.WebDav.Service;
using Xunit;

namespace evteRia.Tests
{
    /// <summary>
    /// Starts the WebDAV stand-in (stubs/webdav: nginx with its DAV module) through stubs/webdav/start.sh.
    /// </summary>
    public class WebDavFixture
    {
        public WebDavFixture()
        {
            // Walks up from the test binary folder to the first one that has a "stubs" folder, so
            // the script runs from there.
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs"))) dir = dir.Parent;
            using (var start = Process.Start(new ProcessStartInfo("bash", "stubs/webdav/start.sh") { WorkingDirectory = dir.FullName }))
            {
                start.WaitForExit();
                // A non-zero exit fails every test of the class before it runs.
                Assert.Equal(0, start.ExitCode);
            }
        }
    }

    /// <summary>
    /// File upload and download of FileService against the WebDAV stand-in.
    /// </summary>
    public class WebDavTests : IClassFixture<DatabaseFixture>, IClassFixture<WebDavFixture>
    {
        private readonly FileService service = FileService.GetInstance();

        [Fact]
        public void UploadStoresBytesInDatedFoldersAlsoWhenFoldersExistAndDownloadReturnsThem()
        {
            var today = DateTime.Now;
            // The date parts are formatted without zero padding, e.g. /upload-tests/2024/3/5/.
            var folder = string.Format("/upload-tests/{0}/{1}/{2}/", today.Year, today.Month, today.Day);
            // The second upload finds the dated folders already there, which must work as well.
            foreach (var text in new[] { "first file", "second file, its folders exist" })
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                var file = service.UploadByteArrayToWebDav(bytes, "upload-tests", "note.txt", out var msg);
                Assert.Equal("", msg);
                Assert.Equal("note.txt", file.OriginalFileName);
                Assert.StartsWith(folder, file.PathOnServer);
                Assert.EndsWith(".txt", file.PathOnServer);

                Assert.Equal(bytes, service.DownloadFileFromWebDav(file.PathOnServer, out msg));
                Assert.Equal("", msg);
                Thread.Sleep(5); // the stored name is the upload's millisecond
            }
        }

        [Fact]
        public void DownloadOfMissingPathReturnsNullWithMessage()
        {
            Assert.Null(service.DownloadFileFromWebDav("upload-tests/no-such-file.txt", out var msg));
            // A missing file gives null and a message that carries the HTTP 404 status.
            Assert.Contains("404", msg);
        }
    }
}
