namespace Renvoria.WebScan.Model
{
	/// <summary>
	/// A connector known to the server.
	/// </summary>
	public class Connector
	{
		public string Id { get; set; }

		public string Name { get; set; }
	}
}
