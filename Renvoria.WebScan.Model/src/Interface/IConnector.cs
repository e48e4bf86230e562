using System.Collections.Generic;

namespace Renvoria.WebScan.Model.Interface
{
	// Every connector DLL will need to implement this interface
    public interface IConnector
    {
		/// <summary>
		/// Identifies the connector; should stay constant across loads since saved data is keyed by
		/// connector.
		/// </summary>
		string UniqueId { get; }

		LoginResult Login(string userName, string password);

        /// <summary>
        /// This function is called when a connector is first loaded by the system
        /// </summary>
        /// <param name="savedSettings">Represents a connector saved data, in NonSQL backup</param>
        /// <param name="helper">This data structure will be used to save and load connection data.
        /// Actual Database access and saves needs to be implemented by the connector
        /// </param>
        void Initialize(string savedSettings, IConnectorHelper helper);

        /// <summary>
        /// Get Scan Configuration values from connector
        /// which is saved in SQL database
        /// </summary>
        /// <param name="helper">DataStructure will be used to load connection settings</param>
        /// <returns>A list of Scan Configuration which contains metadata fields and predefined scan profiles</returns>
        List<ScanConfiguration> GetScanConfigurations(IConnectorHelper helper);
		
        /// <summary>
        /// Called with the finished session's contents; attachment bytes are read through the
        /// helper using sessionId.
        /// </summary>
        void StartProcess(string sessionId, List<Content> contents, IConnectorHelper helper);

		/// <summary>
        /// Function that the scanner call to validate the metadata
        /// </summary>
        /// <param name="content">Metadata values</param>
		ContentValidationResult Validate(Content content);
	}
}
