/*
 * Callback types for progress messages and for announcing an added page.
 */
namespace RENVORIA.WebScanShare
{
    public delegate void NotifyProgress(string message, bool nolinebreak = false);
    public delegate void PageAdded(ScanInfo param);
}
