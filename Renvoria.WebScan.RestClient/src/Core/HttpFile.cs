namespace Renvoria.WebScan.Core
{
    /// <summary>
    /// A file to post in a multipart form.
    /// </summary>
    public class HttpFile
    {
        public byte[] Data { get; set; }

        public string FileName { get; set; }
    }
}
