/*
 * Reports whether a login succeeded, with a message and a data string.
 */
namespace Renvoria.WebScan.Model
{
	public class LoginResult
	{
		public bool Success { get; set; }
		public string Message { get; set; }
		public string Data { get; set; }
	}
}
