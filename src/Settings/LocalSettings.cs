/*
 * Holds settings that GeneralSettings reads from localSettings.config.
 */
namespace CALREBEX.Settings
{
    public class LocalSettings
    {
        public string BackupServer { get; set;}
    }
}
