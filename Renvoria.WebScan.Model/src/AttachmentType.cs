/*
 * Two-value enum with the members Public (0) and Private (1).
 */
namespace Renvoria.WebScan.Model
{
	public enum AttachmentType
	{
		Public,
		Private
	}
}
