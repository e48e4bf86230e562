/*
 * Uploads a local file as an attachment of a scan session. It posts form fields plus the file's
 * bytes to one upload endpoint through the inherited PostFormData helper. The three Upload
 * overloads differ only in the optional fields they add: an attachment id, and then a creation
 * date. Each overload discards the response value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using Renvoria.WebScan.Core;
using Renvoria.WebScan.Model;

namespace Renvoria.WebScan.RestClient.Api
{
    public class AttachmentApi : BaseAPIClient
    {
        public AttachmentApi(Token token, string apiEndPoint, Func<AuthenticationHeaderValue> resolver) : base(token, apiEndPoint, resolver)
        {
        }

        public void Upload(string sessionId, string contentId, string filePath)
        {
            // The whole file is read into memory before any request, so a missing or unreadable
            // path throws here and nothing is sent.
            var data = File.ReadAllBytes(filePath);
            // Only the bare name travels with the data; for example, a path ending in
            // scans/page1.pdf sends page1.pdf.
            string filename = Path.GetFileName(filePath);
            var parameters = new Dictionary<string, string>
            {
                { "contentId", contentId },
                { "sessionId", sessionId }
            };
            var urlPath = string.Concat(APIEndPoint, "/api/attachment/upload");
            PostFormData<HttpResponseMessage>(urlPath, parameters,new List<HttpFile>()
                {new HttpFile() {Data = data, FileName = filename}}
            );
        }

        public void Upload(string sessionId, string contentId, string attachmentId, string filePath)
        {
            var data = File.ReadAllBytes(filePath);
            string filename = Path.GetFileName(filePath);
            var parameters = new Dictionary<string, string>
            {
                { "contentId", contentId },
                { "sessionId", sessionId },
                { "attachmentId", attachmentId }
            };
            var urlPath = string.Concat(APIEndPoint, "/api/attachment/upload");
            PostFormData<HttpResponseMessage>(urlPath, parameters,new List<HttpFile>()
                {new HttpFile() {Data = data, FileName = filename}}
            );
        }

        public void Upload(string sessionId, string contentId, string attachmentId, string filePath, DateTime creationDate)
        {
            var data = File.ReadAllBytes(filePath);
            string filename = Path.GetFileName(filePath);
            var parameters = new Dictionary<string, string>
            {
                { "contentId", contentId },
                { "sessionId", sessionId },
                { "attachmentId", attachmentId },
                { "attachmentCreationDate", creationDate.ToUniversalTime().ToString("s") }
            };
            var urlPath = string.Concat(APIEndPoint, "/api/attachment/upload");
            PostFormData<HttpResponseMessage>(urlPath, parameters, new List<HttpFile>()
                { new HttpFile() { Data = data,FileName = filename } }
            );
        }
    }

}
