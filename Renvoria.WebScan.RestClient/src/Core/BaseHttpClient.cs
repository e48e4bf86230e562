using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;

namespace Renvoria.WebScan.Core
{
    /// <summary>
    /// Sends JSON and form requests with the Authorization header. A denied request (401) asks
    /// AuthorizationResolver once for a new header, keeps it and is sent again.
    /// </summary>
    public class BaseHttpClient
    {
        public AuthenticationHeaderValue Authorization { get; set; }

        public Func<AuthenticationHeaderValue> AuthorizationResolver { get; set; }

        public T Get<T>(string url)
        {
            return Send<T>(() => new HttpRequestMessage(HttpMethod.Get, url));
        }

        public T Post<T>(string url)
        {
            return Send<T>(() => new HttpRequestMessage(HttpMethod.Post, url));
        }

        /// <summary>
        /// The body is written as JSON.
        /// </summary>
        public T Post<T>(string url, object body)
        {
            return Send<T>(() => new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            });
        }

        /// <summary>
        /// Posts the fields and files as a multipart form; each file goes under its file name.
        /// </summary>
        public T PostFormData<T>(string url, Dictionary<string, string> fields, List<HttpFile> files)
        {
            return Send<T>(() =>
            {
                var content = new MultipartFormDataContent();
                foreach (var field in fields)
                {
                    content.Add(new StringContent(field.Value ?? string.Empty), field.Key);
                }
                foreach (var file in files)
                {
                    content.Add(new ByteArrayContent(file.Data), file.FileName, file.FileName);
                }
                return new HttpRequestMessage(HttpMethod.Post, url) { Content = content };
            });
        }

        /// <summary>
        /// A request can be sent only once, so it is built again for the retry. An answer that is
        /// not a success throws with the response body as its message.
        /// </summary>
        private T Send<T>(Func<HttpRequestMessage> createRequest)
        {
            using (var httpClient = new HttpClient())
            {
                var res = SendWithAuthorization(httpClient, createRequest());
                if (res.StatusCode == HttpStatusCode.Unauthorized && AuthorizationResolver != null)
                {
                    Authorization = AuthorizationResolver();
                    res = SendWithAuthorization(httpClient, createRequest());
                }

                if (!res.IsSuccessStatusCode)
                {
                    throw new Exception(res.Content.ReadAsStringAsync().Result);
                }

                if (typeof(T) == typeof(HttpResponseMessage))
                {
                    return (T)(object)res;
                }
                return JsonHelper.ReadAs<T>(res.Content);
            }
        }

        private HttpResponseMessage SendWithAuthorization(HttpClient httpClient, HttpRequestMessage req)
        {
            req.Headers.Authorization = Authorization;
            return httpClient.SendAsync(req).Result;
        }
    }
}
