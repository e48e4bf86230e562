namespace Renvoria.WebScan.Model
{
    /// <summary>
    /// Shared constants used across the service and connectors.
    /// </summary>
    public class Constant
	{
		#region Constants

		/// <summary>
		/// HH is the 24-hour clock, so 01:00 and 13:00 stay apart.
		/// </summary>
		public const string DATE_TIME_FORMAT = "yyyy/MM/dd-HH:mm:ss";
		/// <summary>
		/// Sentinel meaning no count limit; compare against it before treating a count as a number.
		/// </summary>
		public const int UNLIMITED_COUNT = -9876;

        public const string PRODUCT_NAME = "Renvoria.Webscan";
		public const string MODULE_ID = "UNIVERSALSCAN_PAGE_COUNT";

		#endregion
	}
}
