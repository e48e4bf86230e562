/*
 * Reads connector records from the server with three GET calls: the active connector, all
 * connectors, or one connector by id.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using Renvoria.WebScan.Core;
using Renvoria.WebScan.Model;

namespace Renvoria.WebScan.RestClient.Api
{
    public class ConnectorApi : BaseAPIClient
    {
        public ConnectorApi(Token token, string apiEndPoint, Func<AuthenticationHeaderValue> resolver) : base(token, apiEndPoint, resolver)
        {
        }

        public Connector GetActiveConnector()
        {
            var url = APIEndPoint + "/api/connector/getactiveconnector";
            return Get<Connector>(url);
        }

        public List<Connector> GetAll()
        {
            var url = APIEndPoint + "/api/connector/getall";
            return Get<List<Connector>>(url);
        }

        public Connector GetById(string id)
        {
            // The id is appended to the query string without escaping, so it must already be
            // URL-safe.
            var url = APIEndPoint + "/api/connector/getbyid?id=" + id;
            return Get<Connector>(url);
        }
    }
}
