namespace Renvoria.WebScan.Model
{
    /// <summary>
    /// Shared constants used across the service and connectors.
    /// </summary>
    public class Constant
	{
		#region Constants

		/// <summary>
		/// hh is the 12-hour clock with no AM/PM marker, so 01:00 and 13:00 format the same.
		/// </summary>
		public const string DATE_TIME_FORMAT = "yyyy/MM/dd-hh:mm:ss";
		/// <summary>
		/// Sentinel meaning no count limit; compare against it before treating a count as a number.
		/// </summary>
		public const int UNLIMITED_COUNT = -9876;

        public const string PRODUCT_NAME = "Renvoria.Webscan";
		public const string MODULE_ID = "UNIVERSALSCAN_PAGE_COUNT";

		#endregion
	}
}
