/*
 * Holds an access token and a refresh token; Json.NET writes them under these snake_case names.
 */
namespace Renvoria.WebScan.Model
{
	public class Token
	{
		public string access_token { get; set; }

		public string refresh_token { get; set; }
	}
}
