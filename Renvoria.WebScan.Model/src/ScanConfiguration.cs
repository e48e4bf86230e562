using System.Collections.Generic;
using Renvoria.WebScan.Model;

namespace Renvoria.WebScan.Model
{
	/// <summary>
	///  The ScanConfiguration is a enterprise-level configuration for scanning and capturing
	/// </summary>
	public class ScanConfiguration
	{
		/// <summary>
		/// Gets or sets Id value
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets Name value
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets ContentTypes value
		/// </summary>
		public List<ContentType> ContentTypes { get; set; }

		/// <summary>
		/// Gets or sets ScanProfile value
		/// </summary>
		public ScanProfile ScanProfile { get; set; }

		/// <summary>
		/// Gets or sets EnforceValidation value
		/// </summary>
		public bool EnforceValidation { get; set; }

		/// <summary>
		/// Gets or sets ConnectorValidation value
		/// </summary>
		public bool ConnectorValidation { get; set; }

		/// <summary>
		/// Gets or sets EnableExtraction value
		/// </summary>
		public bool EnableExtraction { get; set; }

		/// <summary>
		/// Rules used to build content names, keyed by string.
		/// </summary>
		public Dictionary<string, string> NamingRules { get; set; }

		/// <summary>
		/// Can not be changed from the client-side if true
		/// </summary>
		public bool LockChangingContentName { get; set; }

		/// <summary>
		/// Use in case custom beginning action is needed
		/// </summary>
		public string Tag { get; set; }

		/// <summary>
		/// Constructs a new instance of ScanConfiguration class
		/// </summary>
		public ScanConfiguration()
		{
			// Starts with an empty list so callers can add content types without a null check.
			ContentTypes = new List<ContentType>();
		}
	}
}
