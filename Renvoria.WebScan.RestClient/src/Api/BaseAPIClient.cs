/*
 * Holds the token and endpoint that every resource client shares, and builds the bearer header
 * that the inherited HTTP helpers send.
 */
using System;
using System.Net.Http.Headers;
using Renvoria.WebScan.Core;
using Renvoria.WebScan.Model;

namespace Renvoria.WebScan.RestClient.Api
{
    public class BaseAPIClient : BaseHttpClient
    {
        public BaseAPIClient(Token token, string apiEndPoint, Func<AuthenticationHeaderValue> resolver) : base()
        {
            this.Token = token;
            this.APIEndPoint = apiEndPoint;
            // Token must be assigned first because the header is built from it. A null token
            // throws here, so no resource client can be constructed before a token exists.
            this.Authorization = GetAuthenticationHeaderValue();
            this.AuthorizationResolver = resolver;
        }

        public Token Token { get; set; }

        public string APIEndPoint { get; set; }

        private AuthenticationHeaderValue GetAuthenticationHeaderValue()
        {
            if (Token == null)
            {
                throw new System.Exception("No token found. Please login first");
            }

            return new AuthenticationHeaderValue("Bearer", Token.access_token);
        }

    }
}
