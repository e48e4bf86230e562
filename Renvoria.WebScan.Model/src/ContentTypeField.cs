/*
 * A Field that also carries the id of its content type.
 */
namespace Renvoria.WebScan.Model
{
	public class ContentTypeField : Field
	{
		public string ContentTypeId { get; set; }
	}
}
