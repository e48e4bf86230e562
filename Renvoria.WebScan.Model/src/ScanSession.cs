/*
 * Tracks one scan session: its id, creation time, user name, current state, a message and the
 * session's attachments.
 */
using System;
using System.Collections.Generic;

namespace Renvoria.WebScan.Model
{
    public class ScanSession
    {
        public string Id { get; set; }

        public DateTime CreatedDate { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// Json.NET writes State by its member name, such as "Upload", instead of its number.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ScanSessionState State { get; set; }

        public string Message { get; set; }

        public List<Attachment> Attachments { get; set; }

        /// <summary>
        /// Attachments starts as an empty list, so items can be added without first checking for
        /// null.
        /// </summary>
        public ScanSession()
        {
            Attachments = new List<Attachment>();
        }
    }
}
