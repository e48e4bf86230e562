using System.Collections.Generic;

namespace Renvoria.WebScan.Model
{
	/// <summary>
	/// A kind of content with the metadata fields that belong to it.
	/// </summary>
	public class ContentType
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public List<ContentTypeField> Fields { get; set; }
	}
}
