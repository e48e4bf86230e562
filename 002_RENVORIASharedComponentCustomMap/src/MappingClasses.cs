using System.Windows.Forms;
using System.Xml.Serialization;  


namespace RENVORIA.SharedComponent.CustomMapping
{
}
