/*
 * Two-value enum for sort order, with Asc (0) and Desc (1).
 */
namespace Renvoria.WebScan.Model
{
	public enum SortDirection
	{
		Asc,
		Desc
	}
}
