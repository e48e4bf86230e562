/*
 * Groups a list of image strings with the DPIX and DPIY float values.
 */
using System.Collections.Generic;

namespace Renvoria.WebScan.Model
{
	public class AttachmentImages
	{
		public List<string> Images { get; set; }
		public float DPIX { get; set; }
		public float DPIY { get; set; }
	}
}
