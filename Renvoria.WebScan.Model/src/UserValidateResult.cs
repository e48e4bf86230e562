/*
 * Reports whether a user check succeeded, with the user and a message.
 */
namespace Renvoria.WebScan.Model
{
	public class UserValidateResult
	{
		public User User { get; set; }

		public bool Success { get; set; }

		public string Message { get; set; }
	}
}
