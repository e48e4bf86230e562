using System.Collections.Generic;

namespace Renvoria.WebScan.Model.Interface
{
    /// <summary>
    /// Helper class will be used by the Connector
    /// to exchange data to the WebScan and Webscan will
    /// also use this to save database for a specific connector
    /// </summary>
    public interface IConnectorHelper
    {
        string ConnectorId { get; set; }

        /// <summary>
		/// Load connector settings
		/// </summary>
        string GetSavedSettings();

        /// <summary>
        /// Save connector settings
        /// </summary>
        void UpdateSettings(string settings);

        /// <summary>
        /// Get Scan Config saved in database
        /// </summary>
        List<ScanConfiguration> GetDBScanConfigurations();

        /// <summary>
        /// Save Scan Config to SQL Database
        /// </summary>
        void SaveScanConfigurationsToDB(List<ScanConfiguration> scanConfigurations);

        /// <summary>
        /// Returns the stored bytes for an attachment of the given session.
        /// </summary>
        byte[] GetAttachmentData(string sessionId, Attachment a);

        /// <summary>
        /// This provides the ScanAPI User info
        /// </summary>
        User GetCurrentUser();

        /// <summary>
        /// Per-session scratch data for the connector, read back with GetCustomData.
        /// </summary>
        void SaveCustomData(string sessionId, string data);

		string GetCustomData(string sessionId);
    }
}
