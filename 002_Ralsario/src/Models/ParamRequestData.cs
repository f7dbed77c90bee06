/*
 * Session record for one SID, saved as JSON; Names lists every document base name of that request.
 */
using System.Collections.Generic;

namespace Ralsario.Models
{
    public class ParamRequestData
    {
        public string SID { get; set; }
        public string IP_CLI { get; set; }
        public string UID { get; set; }
        public List<string> Names { get; set; } = new List<string>();
    }
}
