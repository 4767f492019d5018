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

        /// <summary>
        /// The FTP server's host (and ":port" where needed); the global settings may leave it out.
        /// </summary>
        public string Host { get; set; } = "ftp.scoreticker.example";
    }
}
