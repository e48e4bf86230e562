/*
 * Holds an X and Y coordinate pair as decimal values.
 */
namespace Renvoria.WebScan.Model
{
	public class Point
	{
		public decimal X { get; set; }

		public decimal Y { get; set; }
	}
}
