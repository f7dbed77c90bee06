/*
 * Parameters serialized to JSON beside each PDF to sign.
 */
namespace Ralsario.Models
{
    public class ParamData
    {
        public string SID { get; set; }
        public string IP_CLI { get; set; }
        public string UID { get; set; }
    }
}
