using System;

namespace CALREBEX.Settings
{
    /// <summary>
    /// Built by XmlSerializer from the text returned for global settings, not read from disk.
    /// </summary>
    [Serializable]
    public class GlobalSettings
    {
        public FTPSettings FTPSettings { get; set; }

        /// <summary>
        /// The password the heartbeat page takes; the global settings may leave it out.
        /// </summary>
        public string HeartbeatPassword { get; set; } = "YOUR_PASSWORD";
    }
}
