/*
 * Holds one attachment's id, name, MIME type, content id and creation time.
 */
using System;

namespace Renvoria.WebScan.Model
{
	public class Attachment
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string MIME { get; set; }
		public string ContentId { get; set; }
		public DateTime CreationDate { get; set; }
	}
}
