/*
 * Serves as the entry point that owns the OAuth token and builds one instance of each resource
 * client around it. A client made from a username and password has no resource clients until Login
 * succeeds, while a client made from a token builds them at once. Every resource client gets
 * AuthenticationResolver as its callback. That callback refreshes the token or logs in again, then
 * rebuilds all clients with the new token. All network calls here block on their tasks.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Renvoria.WebScan.Core;
using Renvoria.WebScan.Model;
using Renvoria.WebScan.RestClient.Api;

namespace Renvoria.WebScan.RestClient
{
    public class ApiClient
    {
        public User CurrentUser { get; set; }

        #region resources
        public AttachmentApi Attachment { get; set; }
        public UserApi User { get; set; }
        public ScanApi Scan { get; set; }
        public ConnectorApi Connector { get; set; }

        public ImagingServiceApi ImagingService { get; set; }

        #endregion

        public string ApiEndPoint { get; set; }

        /// <summary>
        /// These are kept so that AuthenticationResolver can log in again once the refresh token is
        /// gone.
        /// </summary>
        private readonly string _userName;
        private readonly string _password;
        private Token _token;

        public ApiClient(string username, string password, string apiEndPoint)
        {
            this._userName = username;
            this._password = password;
            this.ApiEndPoint = apiEndPoint;
        }

        public ApiClient(Token token, string apiEndPoint)
        {
            this._token = token;
            this.ApiEndPoint = apiEndPoint;
            // Initialize builds the clients and fetches the current user straight away. A null
            // token therefore throws here, and the constructor already makes a network call.
            Initialize();
        }

        /// <summary>
        /// loginType is sent even when it is empty. On success the token is replaced and every
        /// resource client is rebuilt, so client references read from the properties earlier still
        /// hold the old token.
        /// </summary>
        public bool Login(string loginType="")
        {
            if (string.IsNullOrEmpty(_userName) || string.IsNullOrEmpty(_password))
            {
                throw new System.Exception("Username or password is missing");
            }

            using (var httpClient = new HttpClient())
            {
                var req = new HttpRequestMessage(HttpMethod.Post, ApiEndPoint + "/oauth2/token");
                var parameters = new Dictionary<string, string>
                {
                    {"grant_type", "password"},
                    {"loginType", loginType}, 
                    {"client_id", "web"},
                    {"client_secret", "web"},
                    {"username", _userName},
                    {"password", _password}
                };

                req.Content = new FormUrlEncodedContent(parameters);
                var res = httpClient.SendAsync(req).Result;

                if (!res.IsSuccessStatusCode)
                {
                    // A rejected login surfaces the server's response body as the exception
                    // message.
                    throw new System.Exception(res.Content.ReadAsStringAsync().Result);
                }

                this._token = JsonHelper.ReadAs<Token>(res.Content);
                Initialize();
                return true;
            }
        }

        /// <summary>
        /// Called back when a request is refused. It first tries the refresh token. If there is
        /// none, it logs in again with the stored credentials. If that login fails, or no username
        /// was given, it returns a Bearer header with an empty parameter.
        /// </summary>
        public AuthenticationHeaderValue AuthenticationResolver()
        {
            Logger.WriteInfo("Authorization has been denied. Trying to refresh the access token.");

            Logger.WriteInfo("Token: " + (_token == null ? "none" : "present"));
            if (!string.IsNullOrEmpty(_token.refresh_token))
            {
            
                using (var httpClient = new HttpClient())
                {
                    var req = new HttpRequestMessage(HttpMethod.Post, ApiEndPoint + "/oauth2/token");
                    var parameters = new Dictionary<string, string>
                    {
                        {"grant_type", "refresh_token"},
                        {"client_id", "web"},
                        {"client_secret", "web"},
                        {"refresh_token", _token.refresh_token}
                    };
                    Logger.WriteInfo("Refreshing access token. Request: grant_type=refresh_token");
                    req.Content = new FormUrlEncodedContent(parameters);

                    var res = httpClient.SendAsync(req).Result;

                    if (!res.IsSuccessStatusCode)
                    {
                        Logger.WriteInfo("Response: " + res.Content.ReadAsStringAsync().Result);
                        Logger.WriteError("Failed to refresh the access token.");
                        // The refused refresh token is dropped, so the resolver falls back to Login
                        // as when there is none.
                        _token.refresh_token = null;
                        // The recursion goes only one level deeper, because the refresh token is
                        // now null and the else branch is taken.
                        return AuthenticationResolver();
                    }

                    _token = JsonHelper.ReadAs<Token>(res.Content);
                    var value = new AuthenticationHeaderValue("Bearer", _token.access_token);
                    // The header is built from the refreshed token before Initialize rebuilds the
                    // clients. Initialize also fetches the current user again.
                    Initialize();
                    return value;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(_userName))
                {
                    Logger.WriteInfo("Trying to relogin to get new token");
                    try
                    {
                        // Login replaces the token and rebuilds the clients; the new access
                        // token also covers the request being retried.
                        Login();
                        return new AuthenticationHeaderValue("Bearer", _token.access_token);
                    }
                    catch (System.Exception)
                    {
                        // A failed login is swallowed, so the caller gets an empty header instead
                        // of an exception.
                        return new AuthenticationHeaderValue("Bearer", string.Empty);
                    }
                }
                return new AuthenticationHeaderValue("Bearer", string.Empty);
            }
        }

        /// <summary>
        /// Replaces all five resource clients with new ones sharing the current token and endpoint.
        /// It then loads CurrentUser through the new user client, and it throws if the token is
        /// null.
        /// </summary>
        private void Initialize()
        {
            Scan = new ScanApi(_token, ApiEndPoint, this.AuthenticationResolver);
            Attachment = new AttachmentApi(_token, ApiEndPoint, this.AuthenticationResolver);
            User = new UserApi(_token, ApiEndPoint, this.AuthenticationResolver);
            Connector = new ConnectorApi(_token, ApiEndPoint, this.AuthenticationResolver);
            ImagingService = new ImagingServiceApi(_token, ApiEndPoint, this.AuthenticationResolver);
            CurrentUser = User.GetCurrentUser();
        }
    }
}
