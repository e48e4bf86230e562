/*
 * Pairs a connector id with the data string to be saved for it.
 */
namespace Renvoria.WebScan.Model
{
    public class SaveConnectorDataRequest
    {
        public string ConnectorId { get; set; }
        public string Data { get; set; }
    }
}
