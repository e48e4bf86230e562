/*
 * Reads the HTTP content body as a string, blocking on the async read, then deserializes it into T
 * with Json.NET.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace Renvoria.WebScan.Core
{
    /// <summary>
    /// Reads JSON response bodies.
    /// </summary>
    public static class JsonHelper
    {
        public static T ReadAs<T>(HttpContent content)
        {
            return JsonConvert.DeserializeObject<T>(content.ReadAsStringAsync().Result);
        }
    }
}
