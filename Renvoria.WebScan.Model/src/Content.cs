/*
 * One captured content item: its name, the ScanConfiguration and ContentType it uses, its field
 * values, attachments, creator, creation and change times, and session id.
 */
using System;
using System.Collections.Generic;

namespace Renvoria.WebScan.Model
{
	public class Content
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public ScanConfiguration ScanConfiguration { get; set; }

		public ContentType ContentType { get; set; }

		/// <summary>
		/// Keys are strings and values are untyped objects, so each reader must cast a value to the
		/// type it expects.
		/// </summary>
		public Dictionary<string, object> Values { get; set; }

		public List<Attachment> Attachments { get; set; }

		public string Creator { get; set; }

		public DateTime CreatedDate { get; set; }

		public DateTime LastModifiedDate { get; set; }

        public string SessionId { get; set; }
    }
}
