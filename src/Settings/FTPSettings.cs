using System;

namespace CALREBEX.Settings
{
    /// <summary>
    /// Serializable so the downloaded global settings can carry the FTP login as part of
    /// GlobalSettings.
    /// </summary>
    [Serializable]
    public class FTPSettings
    {
        public string Password { get; set; }

        public string UserName { get; set; }
    }
}
