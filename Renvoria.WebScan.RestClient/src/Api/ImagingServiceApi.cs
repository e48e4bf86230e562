using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using Renvoria.WebScan.Core;
using RENVORIA.ImagingService.Model;

namespace Renvoria.WebScan.RestClient.Api
{
    public class ImagingServiceApi : BaseAPIClient
    {
        public ImagingServiceApi(Model.Token token, string apiEndPoint, Func<AuthenticationHeaderValue> resolver) : base(token, apiEndPoint, resolver)
        {
        }
        
        public List<ISFileInfo> GetFileList()
        {
            string url = APIEndPoint + "/api/imagingservice/getfilelist";
            return Get<List<ISFileInfo>>(url);
        }
        
        public byte[] GetFile(string name)
        {
            // The name is URL encoded. The response is deserialized as a byte array by the
            // shared Get helper.
            string url = APIEndPoint + "/api/imagingservice/getfile?name="+Uri.EscapeDataString(name);
            return Get<byte[]>(url);
        }
    }
}
