/*
 * Two-value enum with the members Base (0) and Full (1).
 */
namespace Renvoria.WebScan.Model
{
	public enum DetailLevel
	{
		Base,
		Full
	}
}
