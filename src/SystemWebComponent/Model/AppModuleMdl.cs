using System;

namespace BRATALOR.SystemWebComponent.Model
{
    /// <summary>
    /// An application module (SYS_AppModule), read and written with plain ADO.NET.
    /// </summary>
    public class AppModuleMdl
    {
        public int ModuleId { get; set; }
        public String ModuleCode { get; set; }
        public String ModuleName { get; set; }
        public String ModuleDesc { get; set; }
        public int SortId { get; set; }
        public String LogoFileName { get; set; }
        public String StartPageUrl { get; set; }
        public String PrivilegeList { get; set; }
        public String StatusCode { get; set; }
    }
}
