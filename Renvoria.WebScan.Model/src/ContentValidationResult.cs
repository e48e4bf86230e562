namespace Renvoria.WebScan.Model
{
	/// <summary>
	/// Outcome a connector returns from Validate for one content item.
	/// </summary>
	public class ContentValidationResult
	{
		public string ContentId { get; set; }

        // Validation should allow TRUE or FALSE
		public bool Validated { get; set; }

		public string ErrorMessage { get; set; }
	}
}
