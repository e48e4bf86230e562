/*
 * Enum of session states: Scan, Upload, Done, Error and NonExisting.
 */
namespace Renvoria.WebScan.Model
{
	public enum ScanSessionState
	{
		Scan,
        Upload,
        Done,
        Error,
        NonExisting
	}
}
