/*
 * Lists INI section names, in a fixed order, as a public, writable static array; four entries
 * carry a percent sign.
 */
namespace HeliosLibrary.Models.TerminalSettings
{
    public static class IniSections
    {
        public static string[] IniSectionOrder = 
        {
            "web", "net", "sip", "ntp",
            "audio", "dtmf", "video", "camera",
            "display", "stream", "stream_audio", "stream_video",
            "jpegvideo", "mic", "spk", "lock%", "update", "opt",
            "syslog", "cr", "wildcard_%", "smtp", "pbook_%", "cal_%"
        };
    }
}
