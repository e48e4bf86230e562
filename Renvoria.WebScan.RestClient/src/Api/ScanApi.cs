/*
 * Drives a scan session on the server. It can start the session, read it back, and finish or retry
 * it by posting the session's content list. Every call names the session by its id in the query
 * string, appended without escaping.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using Renvoria.WebScan.Core;
using Renvoria.WebScan.Model;

namespace Renvoria.WebScan.RestClient.Api
{
    public class ScanApi : BaseAPIClient
    {
        public ScanApi(Token token, string apiEndPoint, Func<AuthenticationHeaderValue> resolver) : base(token, apiEndPoint , resolver)
        {
        }

        public ScanSession StartSession(string sessionId)
        {
            var url = APIEndPoint + "/api/scan/startSession?sessionId=" + sessionId;
            return Post<ScanSession>(url);
        }

        public void FinishSession(string sessionId, List<Content>contents)
        {
            var url = APIEndPoint + "/api/scan/finishSession?sessionId=" + sessionId;
             // The content list is the request body, and the response value is discarded.
             Post<List<Content>>(url , contents);
        }

        public ScanSession GetSession(string sessionId)
        {
            var url = APIEndPoint + "/api/scan/getsession?sessionId=" + sessionId;
            return Get<ScanSession>(url);
        }

        public void RetrySession(string sessionId, List<Content> contents)
        {
            var url = APIEndPoint + "/api/scan/retrysession?sessionId=" + sessionId;
            Post<List<Content>>(url, contents);
        }
    }
}
