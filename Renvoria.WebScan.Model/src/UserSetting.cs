namespace Renvoria.WebScan.Model
{
	/// <summary>
	/// One setting value of a user, stored under its key.
	/// </summary>
	public class UserSetting
	{
		public string Key { get; set; }

		public string Value { get; set; }
	}
}
