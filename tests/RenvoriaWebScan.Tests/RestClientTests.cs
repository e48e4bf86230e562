/*
 * Exercises ApiClient over HTTP against the server at Url: password login and its error messages,
 * replacement of a denied bearer token, a scan session from start to upload, finish and retry,
 * user settings, connectors and imaging files. Most tests take a fresh client from LoggedIn.
 * Sessions, files and setting keys get GUID-based names, so repeated runs on one server don't
 * collide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Renvoria.WebScan.Core;
using Renvoria.WebScan.Model;
using Renvoria.WebScan.RestClient;
using Xunit;

namespace RenvoriaWebScan.Tests
{
    /// <summary>
    /// Runs against the WebScan stand-in that test.sh starts; WEBSCAN_URL points elsewhere.
    /// </summary>
    public class RestClientTests
    {
        /// <summary>
        /// Paths are appended straight to this value, as with /oauth2/token, so it should not end
        /// with a slash.
        /// </summary>
        static readonly string Url = Environment.GetEnvironmentVariable("WEBSCAN_URL") ?? "http://127.0.0.1:5080";

        /// <summary>
        /// The result of Login is ignored because a failed login throws, as
        /// LoginFailuresThrowTheirMessage shows.
        /// </summary>
        static ApiClient LoggedIn()
        {
            var client = new ApiClient("scanner", "scan123", Url);
            client.Login();
            return client;
        }

        [Fact]
        public void LoginFetchesTheCurrentUser()
        {
            var client = new ApiClient("scanner", "scan123", Url);

            Assert.True(client.Login());
            Assert.Equal("scanner", client.CurrentUser.UserName);
            // The user stored by Login and a fresh GetCurrentUser call must agree.
            Assert.Equal("scanner", client.User.GetCurrentUser().UserName);
        }

        [Fact]
        public void LoginFailuresThrowTheirMessage()
        {
            // Assert.Throws matches the exact type Exception, so a subclass thrown here would fail
            // the test.
            var wrong = Assert.Throws<Exception>(() => new ApiClient("scanner", "wrong", Url).Login());
            var missing = Assert.Throws<Exception>(() => new ApiClient("", "scan123", Url).Login());

            Assert.Equal("The user name or password is incorrect.", wrong.Message);
            Assert.Equal("Username or password is missing", missing.Message);
        }

        [Fact]
        public void DeniedAccessTokenIsRefreshedAndTheRequestGoesOn()
        {
            // A genuine refresh token is taken straight from the token endpoint with a password
            // grant, outside ApiClient.
            Token issued;
            using (var http = new HttpClient())
            {
                var form = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "grant_type", "password" }, { "username", "scanner" }, { "password", "scan123" }
                });
                issued = JsonHelper.ReadAs<Token>(http.PostAsync(Url + "/oauth2/token", form).Result.Content);
            }

            // This client has no credentials and an access token that the server never issued, so
            // its first request can only succeed by trading the refresh token for a new one.
            var client = new ApiClient(new Token { access_token = "not-issued", refresh_token = issued.refresh_token }, Url);

            Assert.Equal("scanner", client.CurrentUser.UserName);
            Assert.NotEmpty(client.Connector.GetAll());

            // With a refresh token that is refused, or none, the stored credentials log in again.
            foreach (var refreshToken in new[] { "refused", null })
            {
                var relogged = LoggedIn();
                // Setting the token fields directly makes the next request be denied, and the
                // credentials given to LoggedIn are the only way left.
                relogged.Connector.Token.refresh_token = refreshToken;
                relogged.Connector.Authorization = new AuthenticationHeaderValue("Bearer", "expired");

                Assert.NotEmpty(relogged.Connector.GetAll());
                // A new header parameter shows that a new token was fetched.
                Assert.NotEqual("expired", relogged.Connector.Authorization.Parameter);
            }
        }

        [Fact]
        public void SessionIsStartedUploadedFinishedAndRetried()
        {
            var client = LoggedIn();
            string file = Path.Combine(Path.GetTempPath(), "page-" + Guid.NewGuid().ToString("N") + ".pdf");
            // The file begins with a PDF header, and every attachment is expected back as
            // application/pdf.
            File.WriteAllText(file, "%PDF-1.4");
            var created = new DateTime(2020, 3, 5, 14, 7, 9, DateTimeKind.Utc);
            var contents = new List<Content> { new Content { Id = "c1", Name = "Invoice" } };

            var session = client.Scan.StartSession("s-" + Guid.NewGuid().ToString("N"));
            // The three Upload overloads are used in turn: without an attachment id, with an id,
            // and with an id and a creation date.
            client.Attachment.Upload(session.Id, "c1", file);
            client.Attachment.Upload(session.Id, "c1", "a2", file);
            client.Attachment.Upload(session.Id, "c1", "a3", file, created);
            client.Scan.FinishSession(session.Id, contents);
            // The session is read after Finish and before Retry, so Done reflects the finish.
            var finished = client.Scan.GetSession(session.Id);
            client.Scan.RetrySession(session.Id, contents);

            Assert.Equal(ScanSessionState.Scan, session.State);
            Assert.Equal(ScanSessionState.Done, finished.State);
            Assert.Equal(3, finished.Attachments.Count);
            Assert.All(finished.Attachments, a => Assert.Equal(Path.GetFileName(file), a.Name));
            Assert.All(finished.Attachments, a => Assert.Equal("application/pdf", a.MIME));
            // Skip(1) is used because the first upload's id was chosen by the server, not by the
            // test.
            Assert.Equal(new[] { "a2", "a3" }, finished.Attachments.Skip(1).Select(a => a.Id));
            // The creation date is built in UTC, and the returned one is converted before the two
            // are compared.
            Assert.Equal(created, finished.Attachments[2].CreationDate.ToUniversalTime());
            // An unknown id gives a session in the NonExisting state, not an exception.
            Assert.Equal(ScanSessionState.NonExisting, client.Scan.GetSession("unknown").State);
        }

        [Fact]
        public void UserSettingIsSetAndReadBack()
        {
            var client = LoggedIn();
            string key = "profile-" + Guid.NewGuid().ToString("N");

            client.User.SetSetting(client.CurrentUser.Id, new UserSetting { Key = key, Value = "duplex" });

            Assert.Equal("duplex", client.User.GetSettings(client.CurrentUser.Id, key).Value);
        }

        [Fact]
        public void ConnectorsAreListedAndFound()
        {
            var client = LoggedIn();

            var all = client.Connector.GetAll();

            Assert.Contains(all, c => c.Name == "File System");
            Assert.Equal("File System", client.Connector.GetById("filesystem").Name);
            Assert.Equal("filesystem", client.Connector.GetActiveConnector().Id);
        }

        [Fact]
        public void ImagingFilesAreListedAndRead()
        {
            var client = LoggedIn();

            var files = client.ImagingService.GetFileList();

            // The date check shows the modified date was actually read, not left at its default.
            Assert.Contains(files, f => f.Name == "readme.txt" && f.LastModifiedDate > DateTime.MinValue);
            // GetFile returns raw bytes, which are decoded here as UTF-8.
            Assert.StartsWith("Sample imaging-service file", Encoding.UTF8.GetString(client.ImagingService.GetFile("readme.txt")));
        }
    }
}
