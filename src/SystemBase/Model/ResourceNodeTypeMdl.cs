using System;

namespace BRATALOR.SystemBase.Model
{
    /// <summary>
    /// A type of resource tree node and the page that shows such nodes.
    /// </summary>
    public class ResourceNodeTypeMdl
    {
        public String NodeTypeCode { get; set; }
        public String NodeTypeName { get; set; }
        public String NodeTypeUrl { get; set; }
    }
}
