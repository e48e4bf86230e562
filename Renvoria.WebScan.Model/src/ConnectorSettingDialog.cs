/*
 * Carries a connector id, a has-dialog flag, and the dialog's HTML and JavaScript text.
 */
namespace Renvoria.WebScan.Model
{
	public class ConnectorSettingDialog
	{
		public string Id { get; set; }
		public bool HasSettingDialog { get; set; }
		public string SettingDialogHtml { get; set; }
		public string SettingDialogJs { get; set; }
	}
}
