/*
 * Describes one metadata field: its id, name, label, data type, length, choice items, sort
 * position, default value, required and read-only flags, format, minimum, message and tag.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Renvoria.WebScan.Model
{
	public class Field
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public string Label { get; set; }

		/// <summary>
		/// StringEnumConverter makes Json.NET write DataType by member name, such as "Picklist",
		/// instead of its number, and read it back from that name.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public DataType DataType { get; set; }

		public int Length { get; set; }

		public List<string> Items { get; set; }

		public int SortedIndex { get; set; }

		public string DefaultValue { get; set; }

		public bool Required { get; set; }

		public bool ReadOnly { get; set; }

		public string Format { get; set; }

		public int Minimum { get; set; }

		public string ValidMessage { get; set; }

        public string Tag { get; set; }
	}
}
