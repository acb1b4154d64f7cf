/*
 * Builds the fixed option lists that a terminal-settings model offers for each enumerated setting,
 * and defines a set of license bit flags. Each list is an ObservableCollection of
 * LocalizableEnumModel entries that pair a resource key, an integer Value and a display Text. The
 * constructor fills every list, so a new instance is ready to use with no further calls. Code that
 * reads or writes a setting should look entries up by Value. In many lists Value does not match
 * the entry's position.
 */
using BraviRo;
using HeliosLibrary.Models.TerminalSettings;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Holds one collection per enumerated setting plus the license bit constants. Every instance
    /// builds its own collections, so adding or removing entries on one instance leaves other
    /// instances untouched.
    /// </summary>
    public class TerminalEnums
    {
        // License bits
        public const uint LICB_MAX_USERS = 0x00000001;
        public const uint LICB_MAX_PROFILES = 0x00000002;
        public const uint LICB_MAX_LOCK_PWDS = 0x00000004;
        public const uint LICB_MAX_LOCKS = 0x00000008;
        public const uint LICB_USER_ACT = 0x00000010;
        public const uint LICB_USER_SUBST = 0x00000020;
        public const uint LICB_TFTP_CLIENT = 0x00000040;
        public const uint LICB_RTSP_SERVER = 0x00000080;
        public const uint LICB_G729_CODEC = 0x00000100;
        public const uint LICB_ADVANCED_LOCKS = 0x00000200;
        public const uint LICB_USER_SOUNDS = 0x00000400;
        public const uint LICB_USER_PWDS = 0x00000800;
        public const uint LICB_HTTP_LOCK_CTRL = 0x00001000;
        public const uint LICB_PHONE_MODE = 0x00002000;
        public const uint LICB_MAX_PHONE_NUMBERS = 0x00004000;
        public const uint LICB_H264_CODEC = 0x00008000;
        public const uint LICB_JPEG_CODEC = 0x00010000;
        /// <summary>
        /// This is the highest bit in use (1 &lt;&lt; 17). All eighteen flags together OR to
        /// 0x0003FFFF.
        /// </summary>
        public const uint LICB_SMTP_CLIENT = 0x00020000;


        /// <summary>
        /// Fills every collection property in one pass. The properties have public setters, so a
        /// caller can later swap a whole collection. ObservableCollection raises change
        /// notifications only for edits made to the same collection object, so any binding that
        /// holds the old object does not see the replacement.
        /// </summary>
        public TerminalEnums()
        {
            // Audio codec choices use consecutive Values 0 through 4, so Value equals position
            // here. Value 0 is the "None" choice, so a stored 0 means no audio codec rather than
            // an unset field.
            audio_codec_type = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            audio_codec_type.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_CODEC_TYPE_NONE", Value = 0, Text = "None" });
            audio_codec_type.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_CODEC_TYPE_PCMU", Value = 1, Text = "G.711 u-law" });
            audio_codec_type.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_CODEC_TYPE_PCMA", Value = 2, Text = "G.711 A-law" });
            audio_codec_type.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_CODEC_TYPE_L16", Value = 3, Text = "L16/8000" });
            audio_codec_type.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_CODEC_TYPE_G729", Value = 4, Text = "G.729A/B" });

            // Video codec Values run 0 through 4. The phone and RTSP codec lists further down
            // reuse these same numbers and resource keys for a subset. Renumbering an entry here
            // without changing those lists would make the same stored number mean different
            // codecs.
            video_codec_type = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            video_codec_type.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_CODEC_TYPE_NONE", Value = 0, Text = "None" });
            video_codec_type.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_CODEC_TYPE_H264", Value = 1, Text = "H.264" });
            video_codec_type.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_CODEC_TYPE_MPEG4", Value = 2, Text = "MPEG4 part 2" });
            video_codec_type.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_CODEC_TYPE_H263", Value = 3, Text = "H.263 (RFC2190)" });
            video_codec_type.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_CODEC_TYPE_H263P", Value = 4, Text = "H.263+ (RFC4629)" });

            // The Value is an index, not milliseconds. The delay shown is 50 × (Value + 1) ms, so
            // Value 0 shows 50 ms and Value 4 shows 250 ms. Code that needs the delay itself has
            // to compute it that way or read Text.
            audio_jitter_delay = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            audio_jitter_delay.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_JITTER_DELAY_50MS", Value = 0, Text = "50 ms" });
            audio_jitter_delay.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_JITTER_DELAY_100MS", Value = 1, Text = "100 ms" });
            audio_jitter_delay.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_JITTER_DELAY_150MS", Value = 2, Text = "150 ms" });
            audio_jitter_delay.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_JITTER_DELAY_200MS", Value = 3, Text = "200 ms" });
            audio_jitter_delay.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_JITTER_DELAY_250MS", Value = 4, Text = "250 ms" });

            // The Value is an index, and the frame rates are not evenly spaced. Value 0 is 10 fps,
            // 1 is 15 fps and 2 is 30 fps, so the rate cannot be derived arithmetically from
            // Value.
            video_framerate = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            video_framerate.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_FRAMERATE_10FPS", Value = 0, Text = "10 fps" });
            video_framerate.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_FRAMERATE_15FPS", Value = 1, Text = "15 fps" });
            video_framerate.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_FRAMERATE_30FPS", Value = 2, Text = "30 fps" });

            // Values run 0 through 8 in list order and are indices, not bit rates. Code that needs
            // kbps must take them from Text or its own table rather than from Value.
            video_bitrate = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            video_bitrate.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_BITRATE_64KBPS", Value = 0, Text = "64 kbps" });
            video_bitrate.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_BITRATE_128KBPS", Value = 1, Text = "128 kbps" });
            video_bitrate.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_BITRATE_25KBPS", Value = 2, Text = "25 kbps" });
            video_bitrate.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_BITRATE_384KBPS", Value = 3, Text = "384 kbps" });
            video_bitrate.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_BITRATE_512KBPS", Value = 4, Text = "512 kbps" });
            video_bitrate.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_BITRATE_768KBPS", Value = 5, Text = "768 kbps" });
            video_bitrate.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_BITRATE_1024KBPS", Value = 6, Text = "1024 kbps" });
            video_bitrate.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_BITRATE_1536KBPS", Value = 7, Text = "1536 kbps" });
            video_bitrate.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_BITRATE_2048KBPS", Value = 8, Text = "2048 kbps" });

            // The four resolutions have Values 0 to 3 in list order. Width and height appear only
            // inside Text, so nothing numeric here gives the pixel size.
            video_resolution = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            video_resolution.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_RESOLUTION_QCIF", Value = 0, Text = "176 x 144 (QCIF)" });
            video_resolution.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_RESOLUTION_QVGA", Value = 1, Text = "320 x 240 (QVGA)" });
            video_resolution.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_RESOLUTION_CIF", Value = 2, Text = "352 x 288 (CIF)" });
            video_resolution.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_RESOLUTION_VGA", Value = 3, Text = "640 x 480 (VGA)" });

            // The Value is an index offset from the dB step shown: dB = Value − 6. So Value 0 is
            // −6 dB, Value 6 is the 0 dB default and Value 12 is +6 dB. Thirteen entries cover the
            // symmetric range.
            audio_volume_level = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            audio_volume_level.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_VOLUME_LEVEL_M6DB", Value = 0, Text = "- 6 dB" });
            audio_volume_level.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_VOLUME_LEVEL_M5DB", Value = 1, Text = "- 5 dB" });
            audio_volume_level.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_VOLUME_LEVEL_M4DB", Value = 2, Text = "- 4 dB" });
            audio_volume_level.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_VOLUME_LEVEL_M3DB", Value = 3, Text = "- 3 dB" });
            audio_volume_level.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_VOLUME_LEVEL_M2DB", Value = 4, Text = "- 2 dB" });
            audio_volume_level.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_VOLUME_LEVEL_M1DB", Value = 5, Text = "- 1 dB" });
            audio_volume_level.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_VOLUME_LEVEL_0DB", Value = 6, Text = "0 dB (default)" });
            audio_volume_level.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_VOLUME_LEVEL_P1DB", Value = 7, Text = "+ 1 dB" });
            audio_volume_level.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_VOLUME_LEVEL_P2DB", Value = 8, Text = "+ 2 dB" });
            audio_volume_level.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_VOLUME_LEVEL_P3DB", Value = 9, Text = "+ 3 dB" });
            audio_volume_level.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_VOLUME_LEVEL_P4DB", Value = 10, Text = "+ 4 dB" });
            audio_volume_level.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_VOLUME_LEVEL_P5DB", Value = 11, Text = "+ 5 dB" });
            audio_volume_level.Add(new LocalizableEnumModel() { ResourceName = "AUDIO_VOLUME_LEVEL_P6DB", Value = 12, Text = "+ 6 dB" });

            // Three noise-reduction levels with Values 0, 1 and 2. Value 0 switches the feature
            // off, so a zeroed setting means no noise reduction.
            noise_reduction_mode = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            noise_reduction_mode.Add(new LocalizableEnumModel() { ResourceName = "NOISE_REDUCTION_MODE_OFF", Value = 0, Text = "Off" });
            noise_reduction_mode.Add(new LocalizableEnumModel() { ResourceName = "NOISE_REDUCTION_MODE_LOW", Value = 1, Text = "Low" });
            noise_reduction_mode.Add(new LocalizableEnumModel() { ResourceName = "NOISE_REDUCTION_MODE_HIGH", Value = 2, Text = "High" });

            // Value 0 selects automatic flicker handling, and Values 1 and 2 fix 50 Hz and 60 Hz.
            // A default-zero field therefore lands on automatic.
            camera_flicker_ctrl = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            camera_flicker_ctrl.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_FLICKER_CTRL_AUTO", Value = 0, Text = "Automatic" });
            camera_flicker_ctrl.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_FLICKER_CTRL_50HZ", Value = 1, Text = "50Hz" });
            camera_flicker_ctrl.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_FLICKER_CTRL_60HZ", Value = 2, Text = "60Hz" });

            // Values 0 to 6 are positions, not saturation order. Value 5 is 150 % and Value 6 is 0
            // %, so comparing Values does not compare saturation. Value 3 is shown as 37.5 %,
            // which is why its resource key is cut to 37P.
            camera_color_saturation = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            camera_color_saturation.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_COLOR_SATURATION_100P", Value = 0, Text = "100 %" });
            camera_color_saturation.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_COLOR_SATURATION_75P", Value = 1, Text = "75 %" });
            camera_color_saturation.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_COLOR_SATURATION_50P", Value = 2, Text = "50 %" });
            camera_color_saturation.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_COLOR_SATURATION_37P", Value = 3, Text = "37.5 %" });
            camera_color_saturation.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_COLOR_SATURATION_25P", Value = 4, Text = "25 %" });
            camera_color_saturation.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_COLOR_SATURATION_150P", Value = 5, Text = "150 %" });
            camera_color_saturation.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_COLOR_SATURATION_0P", Value = 6, Text = "0 %" });

            // Two search modes with Values 0 and 1. The list is ordered so that Value equals
            // position.
            display_search_mode = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            display_search_mode.Add(new LocalizableEnumModel() { ResourceName = "DISPLAY_SEARCH_MODE_PREFIX", Value = 0, Text = "Prefix" });
            display_search_mode.Add(new LocalizableEnumModel() { ResourceName = "DISPLAY_SEARCH_MODE_SUBSTRING", Value = 1, Text = "Substring" });

            // The Values here put outgoing calls at 1 and incoming calls at 2. That is the reverse
            // of switch_call_activation_mode below, so a number from one list must not be read
            // with the other. Value 3 covers any call and Value 0 disables sending.
            dtmf_send_mode = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            dtmf_send_mode.Add(new LocalizableEnumModel() { ResourceName = "DTMF_SEND_MODE_DISABLED", Value = 0, Text = "Disabled" });
            dtmf_send_mode.Add(new LocalizableEnumModel() { ResourceName = "DTMF_SEND_MODE_OUTGOING_CALL", Value = 1, Text = "Outging calls" });
            dtmf_send_mode.Add(new LocalizableEnumModel() { ResourceName = "DTMF_SEND_MODE_INCOMING_CALL", Value = 2, Text = "Incoming calls" });
            dtmf_send_mode.Add(new LocalizableEnumModel() { ResourceName = "DTMF_SEND_MODE_ANY_CALL", Value = 3, Text = "Any call" });

            // Value equals position across all 44 entries, 0 through 43. Value 0 selects the
            // manual rule instead of a named zone. Entries are grouped by region, not sorted by
            // offset. The GMT offsets exist only in Text, so nothing numeric here gives a zone's
            // offset, and appending a zone means using Value 44 at the end so existing stored
            // numbers keep their meaning.
            timezone = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_MANUAL", Value = 0, Text = "Use TZ rule below" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AMERICA_BUENOSAIRES", Value = 1, Text = "(GMT-3:00) America/Buenos Aires" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AMERICA_SAOPAULO", Value = 2, Text = "(GMT-3:00) America/Sao Paulo" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AMERICA_STJOHNS", Value = 3, Text = "(GMT-3:30) America/St Johns" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AMERICA_CARACAS", Value = 4, Text = "(GMT-4:00) America/Caracas" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AMERICA_SANTIAGO", Value = 5, Text = "(GMT-4:00) America/Santiago" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AMERICA_NEWYORK", Value = 6, Text = "(GMT-5:00) America/New York" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AMERICA_CHICAGO", Value = 7, Text = "(GMT-6:00) America/Chicago" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AMERICA_DENVER", Value = 8, Text = "(GMT-7:00) America/Denver" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AMERICA_LOSANGELES", Value = 9, Text = "(GMT-8:00) America/Los Angeles" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AMERICA_ANCHORAGE", Value = 10, Text = "(GMT-9:00) America/Anchorage" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AFRICA_NAIROBI", Value = 11, Text = "(GMT+3:00) Africa/Nairobi" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AFRICA_CAIRO", Value = 12, Text = "(GMT+2:00) Africa/Cairo" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AFRICA_JOHANNESBURG", Value = 13, Text = "(GMT+2:00) Africa/Johannesburg" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AFRICA_LAGOS", Value = 14, Text = "(GMT+1:00) Africa/Lagos" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AFRICA_DAKAR", Value = 15, Text = "(GMT+0:00) Africa/Dakar" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_ASIA_BAHRAIN", Value = 16, Text = "(GMT+3:00) Asia/Bahrain" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_ASIA_BAKU", Value = 17, Text = "(GMT+4:00) Asia/Baku" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_ASIA_DUBAI", Value = 18, Text = "(GMT+4:00) Asia/Dubai" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_ASIA_INDIA", Value = 19, Text = "(GMT+5:30) Asia/India" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_ASIA_KATMANDU", Value = 20, Text = "(GMT+5:45) Asia/Katmandu" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_ASIA_ALMATY", Value = 21, Text = "(GMT+6:00) Asia/Almaty" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_ASIA_BANGKOK", Value = 22, Text = "(GMT+7:00) Asia/Bangkok" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_ASIA_JAKARTA", Value = 23, Text = "(GMT+7:00) Asia/Jakarta" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_ASIA_SINGAPORE", Value = 24, Text = "(GMT+8:00) Asia/Singapore" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_ASIA_BEIJING", Value = 25, Text = "(GMT+8:00) Asia/Beijing" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_ASIA_HONGKONG", Value = 26, Text = "(GMT+8:00) Asia/Hong_Kong" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_ASIA_TAIPEI", Value = 27, Text = "(GMT+8:00) Asia/Taipei" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_ASIA_TOKYO", Value = 28, Text = "(GMT+9:00) Asia/Tokyo" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_ASIA_KAMCHATKA", Value = 29, Text = "(GMT+12:00) Asia/Kamchatka" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AUSTRALIA_PERTH", Value = 30, Text = "(GMT+8:00) Australia/Perth" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AUSTRALIA_EUCLA", Value = 31, Text = "(GMT+8:45) Australia/Eucla" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AUSTRALIA_ADELAINE", Value = 32, Text = "(GMT+9:30) Australia/Adelaide" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AUSTRALIA_DARWIN", Value = 33, Text = "(GMT+9:30) Australia/Darwin" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AUSTRALIA_BRISBANE", Value = 34, Text = "(GMT+10:00) Australia/Brisbane" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AUSTRALIA_HOBART", Value = 35, Text = "(GMT+10:00) Australia/Hobart" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_AUSTRALIA_SYDNEY", Value = 36, Text = "(GMT+10:00) Australia/Sydney" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_PACIFIC_HONOLULU", Value = 37, Text = "(GMT-10:00) Pacific/Honolulu" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_PACIFIC_PORTMORESBY", Value = 38, Text = "(GMT+10:00) Pacific/Port Moresby" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_PACIFIC_AUCKLAND", Value = 39, Text = "(GMT+12:00) Pacific/Auckland" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_EUROPE_LONDON", Value = 40, Text = "(GMT) Europe/London" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_EUROPE_PARIS", Value = 41, Text = "(GMT+01:00) Europe/Paris" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_EUROPE_INSTANBUL", Value = 42, Text = "(GMT+02:00) Europe/Istanbul" });
            timezone.Add(new LocalizableEnumModel() { ResourceName = "TZ_EUROPE_MOSCOW", Value = 43, Text = "(GMT+03:00) Europe/Moscow" });

            // Only two languages are listed, with the non-consecutive Values 13 and 17. Position 0
            // is Value 13 and position 1 is Value 17, so selecting by index instead of Value would
            // store the wrong number.
            resource_lang = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            resource_lang.Add(new LocalizableEnumModel() { ResourceName = "RS_LANG_CZECH", Value = 13, Text = "Czech" });
            resource_lang.Add(new LocalizableEnumModel() { ResourceName = "RS_LANG_ENGLISH", Value = 17, Text = "English" });

            // Two switch modes: Value 0 for monostable and Value 1 for bistable, matching list
            // position.
            switch_mode = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            switch_mode.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_MODE_MONOSTABLE", Value = 0, Text = "Monostable" });
            switch_mode.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_MODE_BISTABLE", Value = 1, Text = "Bistable" });

            // Incoming calls are Value 1 and outgoing calls Value 2 here, the reverse of
            // dtmf_send_mode. Value 0 disables activation and Value 3 means any call.
            switch_call_activation_mode = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            switch_call_activation_mode.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_CALL_ACTIVATION_MODE_DISABLED", Value = 0, Text = "Disabled" });
            switch_call_activation_mode.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_CALL_ACTIVATION_MODE_INCOMING_CALL", Value = 1, Text = "Incoming calls" });
            switch_call_activation_mode.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_CALL_ACTIVATION_MODE_OUTGOING_CALL", Value = 2, Text = "Outgoing calls" });
            switch_call_activation_mode.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_CALL_ACTIVATION_MODE_ANY_CALL", Value = 3, Text = "Any call" });

            // The first entry is Value −1 for "Not used", and switches 1 to 4 follow as Values 0
            // to 3. So Value = position − 1: position 2 holds Value 1, shown as "Switch #2". Code
            // that uses Value as an array index must check for −1 first.
            switch_id = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            switch_id.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_ID_INVALID", Value = -1, Text = "Not used" });
            switch_id.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_ID_1", Value = 0, Text = "Switch #1" });
            switch_id.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_ID_2", Value = 1, Text = "Switch #2" });
            switch_id.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_ID_3", Value = 2, Text = "Switch #3" });
            switch_id.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_ID_4", Value = 3, Text = "Switch #4" });

            // Same layout as switch_id: Value −1 means "Not used" and Values 0 to 3 name the four
            // relays, so Value = position − 1. A relay number used to index hardware must be
            // checked for −1 first.
            switch_relay_id = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            switch_relay_id.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_RELAY_ID_INVALID", Value = -1, Text = "Not used" });
            switch_relay_id.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_RELAY_ID_1", Value = 0, Text = "Internal relay" });
            switch_relay_id.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_RELAY_ID_2", Value = 1, Text = "Additional relay" });
            switch_relay_id.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_RELAY_ID_3", Value = 2, Text = "Card reader relay #1" });
            switch_relay_id.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_RELAY_ID_4", Value = 3, Text = "Card reader relay #2" });

            // Sound choices use Values 0 to 3. Value 0 plays nothing, and Value 3 selects a
            // user-supplied sound instead of a built-in beep.
            switch_sound_type = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            switch_sound_type.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_SOUND_NONE", Value = 0, Text = "No sound" });
            switch_sound_type.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_SOUND_SHORT_BEEP", Value = 1, Text = "Short beep" });
            switch_sound_type.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_SOUND_LONG_BEEP", Value = 2, Text = "Long beep" });
            switch_sound_type.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_SOUND_USER", Value = 3, Text = "User sound" });

            // Two choices: Value 0 shows nothing and Value 1 shows the door-opened message.
            switch_display_info = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            switch_display_info.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_DISPLAY_INFO_NONE", Value = 0, Text = "Nothing displayed" });
            switch_display_info.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_DISPLAY_INFO_DOOR_OPEN", Value = 1, Text = "Door opened" });

            // Value 0 allows codes from both DTMF and the keypad. Values 1 and 2 each limit entry
            // to one source.
            switch_code_access_mode = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            switch_code_access_mode.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_CODE_ACCESS_MODE_FULL", Value = 0, Text = "DTMF & Keypad" });
            switch_code_access_mode.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_CODE_ACCESS_MODE_DTMF", Value = 1, Text = "DMTF only" });
            switch_code_access_mode.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_CODE_ACCESS_MODE_KEYPAD", Value = 2, Text = "Keypad only" });

            // Two code modes with Values 0 and 1, where 0 is the normal mode.
            switch_code_mode = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            switch_code_mode.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_CODE_MODE_NORMAL", Value = 0, Text = "Normal mode" });
            switch_code_mode.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_CODE_MODE_ONOFF", Value = 1, Text = "On/Off mode" });

            // Value 0 turns off the user condition. Values 1 and 2 combine the profile with an
            // active user by AND and OR. Values 3 and 4 do the same with an inactive user. Odd
            // Values are therefore AND forms and even nonzero Values are OR forms.
            profile_user_condition = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            profile_user_condition.Add(new LocalizableEnumModel() { ResourceName = "PROFILE_USERCOND_NOTUSED", Value = 0, Text = "User condition not used" });
            profile_user_condition.Add(new LocalizableEnumModel() { ResourceName = "PROFILE_USERCOND_ANDUSERACTIVE", Value = 1, Text = "Profile active and user active" });
            profile_user_condition.Add(new LocalizableEnumModel() { ResourceName = "PROFILE_USERCOND_ORUSERACTIVE", Value = 2, Text = "Profile active or user active" });
            profile_user_condition.Add(new LocalizableEnumModel() { ResourceName = "PROFILE_USERCOND_ANDUSERINACTIVE", Value = 3, Text = "Profile active and user inactive" });
            profile_user_condition.Add(new LocalizableEnumModel() { ResourceName = "PROFILE_USERCOND_ORUSERINACTIVE", Value = 4, Text = "Profile active or user inactive" });

            // Values start at 3, not 0, so Value = position + 3. Error is 3 and the most detailed
            // debug level is 9. A larger Value selects more detailed logging, so a threshold check
            // can compare Values directly.
            syslog_debug_level = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            syslog_debug_level.Add(new LocalizableEnumModel() { ResourceName = "SYSLOG_DEBUG_LEVEL_ERROR", Value = 3, Text = "Error" });
            syslog_debug_level.Add(new LocalizableEnumModel() { ResourceName = "SYSLOG_DEBUG_LEVEL_WARNING", Value = 4, Text = "Warning" });
            syslog_debug_level.Add(new LocalizableEnumModel() { ResourceName = "SYSLOG_DEBUG_LEVEL_NOTICE", Value = 5, Text = "Notice" });
            syslog_debug_level.Add(new LocalizableEnumModel() { ResourceName = "SYSLOG_DEBUG_LEVEL_INFO", Value = 6, Text = "Info" });
            syslog_debug_level.Add(new LocalizableEnumModel() { ResourceName = "SYSLOG_DEBUG_LEVEL_DEBUG1", Value = 7, Text = "Debug 1" });
            syslog_debug_level.Add(new LocalizableEnumModel() { ResourceName = "SYSLOG_DEBUG_LEVEL_DEBUG2", Value = 8, Text = "Debug 2" });
            syslog_debug_level.Add(new LocalizableEnumModel() { ResourceName = "SYSLOG_DEBUG_LEVEL_DEBUG3", Value = 9, Text = "Debug 3" });

            // Four actions for a repeated press, Values 0 to 3. Value 0 does nothing, so an unset
            // field leaves repeated presses without effect.
            repeated_press_function = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            repeated_press_function.Add(new LocalizableEnumModel() { ResourceName = "REP_PRESS_FUNCTION_NONE", Value = 0, Text = "No function" });
            repeated_press_function.Add(new LocalizableEnumModel() { ResourceName = "REP_PRESS_FUNCTION_HANGUP", Value = 1, Text = "Hangup call" });
            repeated_press_function.Add(new LocalizableEnumModel() { ResourceName = "REP_PRESS_FUNCTION_DIALNEXT", Value = 2, Text = "Call next number" });
            repeated_press_function.Add(new LocalizableEnumModel() { ResourceName = "REP_PRESS_FUNCTION_FLASH", Value = 3, Text = "Send DTMF flash" });

            // Call states use Values 0 to 4 in list order, with 0 meaning no call. These read as
            // status labels for display more than as choices a user picks.
            call_state = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            call_state.Add(new LocalizableEnumModel() { ResourceName = "CALL_STATE_INACTIVE", Value = 0, Text = "Inactive" });
            call_state.Add(new LocalizableEnumModel() { ResourceName = "CALL_STATE_SETUP", Value = 1, Text = "Call setup" });
            call_state.Add(new LocalizableEnumModel() { ResourceName = "CALL_STATE_RINGING", Value = 2, Text = "Ringing" });
            call_state.Add(new LocalizableEnumModel() { ResourceName = "CALL_STATE_INCOMING", Value = 3, Text = "Incoming call" });
            call_state.Add(new LocalizableEnumModel() { ResourceName = "CALL_STATE_OUTGOING", Value = 4, Text = "Outgoing call" });

            // Registration states use Values 0 to 3. The two transitional states, 1 for going up
            // and 3 for going down, sit between the stable states 0 and 2.
            registration_state = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            registration_state.Add(new LocalizableEnumModel() { ResourceName = "REGISTER_STATE_DOWN", Value = 0, Text = "Not registered" });
            registration_state.Add(new LocalizableEnumModel() { ResourceName = "REGISTER_STATE_GOING_UP", Value = 1, Text = "Registering" });
            registration_state.Add(new LocalizableEnumModel() { ResourceName = "REGISTER_STATE_UP", Value = 2, Text = "Registered" });
            registration_state.Add(new LocalizableEnumModel() { ResourceName = "REGISTER_STATE_GOING_DOWN", Value = 3, Text = "Unregistering" });

            // Here Value is the brightness percentage itself: 0, 10, 25, 50 and 100. A stored
            // percentage such as 25 matches an entry directly, while a value with no entry, such
            // as 30, matches none.
            backlight_level = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            backlight_level.Add(new LocalizableEnumModel() { ResourceName = "BACKLIGHT_LEVEL_OFF", Value = 0, Text = "Off" });
            backlight_level.Add(new LocalizableEnumModel() { ResourceName = "BACKLIGHT_LEVEL_10", Value = 10, Text = "10%" });
            backlight_level.Add(new LocalizableEnumModel() { ResourceName = "BACKLIGHT_LEVEL_25", Value = 25, Text = "25%" });
            backlight_level.Add(new LocalizableEnumModel() { ResourceName = "BACKLIGHT_LEVEL_50", Value = 50, Text = "50%" });
            backlight_level.Add(new LocalizableEnumModel() { ResourceName = "BACKLIGHT_LEVEL_100", Value = 100, Text = "100%" });

            // Values are periods in seconds. 3600 is one hour and 24 × 3600, folded at compile
            // time to 86400, is one day. Code can use Value directly as a duration instead of
            // mapping an index.
            autoupdate_period_type = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            autoupdate_period_type.Add(new LocalizableEnumModel() { ResourceName = "AUTOUPDATE_PERIOD_TYPE_1HOUR", Value = 3600, Text = "1 Hour" });
            autoupdate_period_type.Add(new LocalizableEnumModel() { ResourceName = "AUTOUPDATE_PERIOD_TYPE_1DAY", Value = 24 * 3600, Text = "1 Day" });

            // Unlike autoupdate_period_type, these Values are indices and not durations. Value 0
            // is 10 minutes, 1 is 20 minutes and 2 is 30 minutes, that is 10 × (Value + 1)
            // minutes.
            email_ttl_type = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            email_ttl_type.Add(new LocalizableEnumModel() { ResourceName = "EMAIL_TTL_TYPE_10MIN", Value = 0, Text = "10 minutes" });
            email_ttl_type.Add(new LocalizableEnumModel() { ResourceName = "EMAIL_TTL_TYPE_20MIN", Value = 1, Text = "20 minutes" });
            email_ttl_type.Add(new LocalizableEnumModel() { ResourceName = "EMAIL_TTL_TYPE_30MIN", Value = 2, Text = "30 minutes" });

            // Value is the picture count itself (1, 3 or 5), so the list skips 0. A zeroed field
            // therefore matches no entry.
            email_picture_count_type = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            email_picture_count_type.Add(new LocalizableEnumModel() { ResourceName = "EMAIL_PICTURE_COUNT_TYPE_1", Value = 1, Text = "1 picture" });
            email_picture_count_type.Add(new LocalizableEnumModel() { ResourceName = "EMAIL_PICTURE_COUNT_TYPE_3", Value = 3, Text = "3 pictures" });
            email_picture_count_type.Add(new LocalizableEnumModel() { ResourceName = "EMAIL_PICTURE_COUNT_TYPE_5", Value = 5, Text = "5 pictures" });

            // Twelve brightness steps where Value is zero-based and the label is one-based: label
            // = Value + 1. Value 0 shows "1 (min)", Value 5 shows the "6 (default)" step and Value
            // 11 shows "12 (max)".
            camera_brightness_type = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            camera_brightness_type.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_BRIGHTNESS_TYPE_1", Value = 0, Text = "1 (min)" });
            camera_brightness_type.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_BRIGHTNESS_TYPE_2", Value = 1, Text = "2" });
            camera_brightness_type.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_BRIGHTNESS_TYPE_3", Value = 2, Text = "3" });
            camera_brightness_type.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_BRIGHTNESS_TYPE_4", Value = 3, Text = "4" });
            camera_brightness_type.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_BRIGHTNESS_TYPE_5", Value = 4, Text = "5" });
            camera_brightness_type.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_BRIGHTNESS_TYPE_6", Value = 5, Text = "6 (default)" });
            camera_brightness_type.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_BRIGHTNESS_TYPE_7", Value = 6, Text = "7" });
            camera_brightness_type.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_BRIGHTNESS_TYPE_8", Value = 7, Text = "8" });
            camera_brightness_type.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_BRIGHTNESS_TYPE_9", Value = 8, Text = "9" });
            camera_brightness_type.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_BRIGHTNESS_TYPE_10", Value = 9, Text = "10" });
            camera_brightness_type.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_BRIGHTNESS_TYPE_11", Value = 10, Text = "11" });
            camera_brightness_type.Add(new LocalizableEnumModel() { ResourceName = "CAMERA_BRIGHTNESS_TYPE_12", Value = 11, Text = "12 (max)" });

            // Value is the frame rate in frames per second: 3, 5 or 10. A zeroed field matches no
            // entry.
            jpeg_frame_rate_type = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            jpeg_frame_rate_type.Add(new LocalizableEnumModel() { ResourceName = "JPEG_FRAME_RATE_TYPE_3", Value = 3, Text = "3 fps" });
            jpeg_frame_rate_type.Add(new LocalizableEnumModel() { ResourceName = "JPEG_FRAME_RATE_TYPE_5", Value = 5, Text = "5 fps" });
            jpeg_frame_rate_type.Add(new LocalizableEnumModel() { ResourceName = "JPEG_FRAME_RATE_TYPE_10", Value = 10, Text = "10 fps" });

            // Value is the JPEG quality number itself, from 50 to 95. The steps are 10 apart up to
            // 80 and then 5 apart, so only these seven numbers match an entry.
            jpeg_quality_type = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            jpeg_quality_type.Add(new LocalizableEnumModel() { ResourceName = "JPEG_QUALITY_TYPE_50", Value = 50, Text = "50" });
            jpeg_quality_type.Add(new LocalizableEnumModel() { ResourceName = "JPEG_QUALITY_TYPE_60", Value = 60, Text = "60" });
            jpeg_quality_type.Add(new LocalizableEnumModel() { ResourceName = "JPEG_QUALITY_TYPE_70", Value = 70, Text = "70" });
            jpeg_quality_type.Add(new LocalizableEnumModel() { ResourceName = "JPEG_QUALITY_TYPE_80", Value = 80, Text = "80" });
            jpeg_quality_type.Add(new LocalizableEnumModel() { ResourceName = "JPEG_QUALITY_TYPE_85", Value = 85, Text = "85" });
            jpeg_quality_type.Add(new LocalizableEnumModel() { ResourceName = "JPEG_QUALITY_TYPE_90", Value = 90, Text = "90" });
            jpeg_quality_type.Add(new LocalizableEnumModel() { ResourceName = "JPEG_QUALITY_TYPE_95", Value = 95, Text = "95" });

            // 55 entries with Value equal to position. Value 0 means no button, and Values 1 to 54
            // name buttons 1 to 54, so a button number can be stored and matched without any
            // offset.
            quick_dial_button = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_NONE", Value = 0, Text = "None" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_1", Value = 1, Text = "Button #1" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_2", Value = 2, Text = "Button #2" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_3", Value = 3, Text = "Button #3" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_4", Value = 4, Text = "Button #4" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_5", Value = 5, Text = "Button #5" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_6", Value = 6, Text = "Button #6" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_7", Value = 7, Text = "Button #7" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_8", Value = 8, Text = "Button #8" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_9", Value = 9, Text = "Button #9" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_10", Value = 10, Text = "Button #10" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_11", Value = 11, Text = "Button #11" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_12", Value = 12, Text = "Button #12" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_13", Value = 13, Text = "Button #13" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_14", Value = 14, Text = "Button #14" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_15", Value = 15, Text = "Button #15" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_16", Value = 16, Text = "Button #16" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_17", Value = 17, Text = "Button #17" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_18", Value = 18, Text = "Button #18" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_19", Value = 19, Text = "Button #19" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_20", Value = 20, Text = "Button #20" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_21", Value = 21, Text = "Button #21" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_22", Value = 22, Text = "Button #22" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_23", Value = 23, Text = "Button #23" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_24", Value = 24, Text = "Button #24" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_25", Value = 25, Text = "Button #25" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_26", Value = 26, Text = "Button #26" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_27", Value = 27, Text = "Button #27" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_28", Value = 28, Text = "Button #28" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_29", Value = 29, Text = "Button #29" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_30", Value = 30, Text = "Button #30" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_31", Value = 31, Text = "Button #31" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_32", Value = 32, Text = "Button #32" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_33", Value = 33, Text = "Button #33" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_34", Value = 34, Text = "Button #34" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_35", Value = 35, Text = "Button #35" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_36", Value = 36, Text = "Button #36" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_37", Value = 37, Text = "Button #37" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_38", Value = 38, Text = "Button #38" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_39", Value = 39, Text = "Button #39" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_40", Value = 40, Text = "Button #40" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_41", Value = 41, Text = "Button #41" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_42", Value = 42, Text = "Button #42" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_43", Value = 43, Text = "Button #43" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_44", Value = 44, Text = "Button #44" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_45", Value = 45, Text = "Button #45" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_46", Value = 46, Text = "Button #46" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_47", Value = 47, Text = "Button #47" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_48", Value = 48, Text = "Button #48" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_49", Value = 49, Text = "Button #49" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_50", Value = 50, Text = "Button #50" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_51", Value = 51, Text = "Button #51" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_52", Value = 52, Text = "Button #52" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_53", Value = 53, Text = "Button #53" });
            quick_dial_button.Add(new LocalizableEnumModel() { ResourceName = "QUICK_DIAL_BUTTON_54", Value = 54, Text = "Button #54" });

            // The same four switches as switch_id, with identical resource keys and Values 0 to 3,
            // but without the −1 "Not used" entry. A setting bound to this list must always name a
            // real switch. Here Value equals position, unlike in switch_id.
            associated_switch_id = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            associated_switch_id.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_ID_1", Value = 0, Text = "Switch #1" });
            associated_switch_id.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_ID_2", Value = 1, Text = "Switch #2" });
            associated_switch_id.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_ID_3", Value = 2, Text = "Switch #3" });
            associated_switch_id.Add(new LocalizableEnumModel() { ResourceName = "SWITCH_ID_4", Value = 3, Text = "Switch #4" });

            // A subset of video_codec_type holding only H.264 (1) and H.263+ (4), with no "None"
            // entry. The first phone codec slot therefore always names a codec. Position 1 holds
            // Value 4, so matching must go by Value.
            phone_video_codec1 = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            phone_video_codec1.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_CODEC_TYPE_H264", Value = 1, Text = "H.264" });
            phone_video_codec1.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_CODEC_TYPE_H263P", Value = 4, Text = "H.263+ (RFC4629)" });

            // The same two codecs as phone_video_codec1 plus Value 0 for "None", so these slots
            // may be left empty. Positions 0, 1 and 2 carry Values 0, 1 and 4.
            phone_video_codec2_4 = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            phone_video_codec2_4.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_CODEC_TYPE_NONE", Value = 0, Text = "None" });
            phone_video_codec2_4.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_CODEC_TYPE_H264", Value = 1, Text = "H.264" });
            phone_video_codec2_4.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_CODEC_TYPE_H263P", Value = 4, Text = "H.263+ (RFC4629)" });

            // RTSP streaming offers H.264 (1) and MPEG4 part 2 (2), reusing the numbers from
            // video_codec_type so a stored codec means the same thing in both lists.
            rtsp_video_codec = new System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel>();
            rtsp_video_codec.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_CODEC_TYPE_H264", Value = 1, Text = "H.264" });
            rtsp_video_codec.Add(new LocalizableEnumModel() { ResourceName = "VIDEO_CODEC_TYPE_MPEG4", Value = 2, Text = "MPEG4 part 2" });
        }

        /// <summary>
        /// Filled with Values 0 to 4 by the constructor. The public setter lets a caller replace
        /// the whole list, and the new list then replaces the defaults for that instance only.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> audio_codec_type { get; set; }

        /// <summary>
        /// Master list of video codec numbers. The phone and RTSP codec properties below take
        /// subsets of its Values.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> video_codec_type { get; set; }

        /// <summary>
        /// Entries are indices 0 to 4 that map to 50 to 250 ms in 50 ms steps.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> audio_jitter_delay { get; set; }

        /// <summary>
        /// Three indices (0 to 2) for 10, 15 and 30 fps.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> video_framerate { get; set; }

        /// <summary>
        /// Nine index Values, 0 to 8. The bit rate itself is available only from Text.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> video_bitrate { get; set; }

        /// <summary>
        /// Four index Values, 0 to 3, from the smallest resolution to the largest.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> video_resolution { get; set; }

        /// <summary>
        /// Thirteen entries, where Value 6 is the 0 dB default and dB = Value − 6.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> audio_volume_level { get; set; }

        /// <summary>
        /// Values 0 to 2, where 0 means off.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> noise_reduction_mode { get; set; }

        /// <summary>
        /// Values 0 to 2, where 0 means automatic.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> camera_flicker_ctrl { get; set; }

        /// <summary>
        /// Values 0 to 6, whose order does not follow saturation percent.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> camera_color_saturation { get; set; }

        /// <summary>
        /// Values 0 and 1, for prefix and substring search.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> display_search_mode { get; set; }

        /// <summary>
        /// Values 0 to 3, with outgoing at 1 and incoming at 2.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> dtmf_send_mode { get; set; }

        /// <summary>
        /// Values 0 to 43, where 0 means the manual rule. No numeric offset is stored.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> timezone { get; set; }

        /// <summary>
        /// Only Values 13 and 17 are valid, so position is not Value.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> resource_lang { get; set; }

        /// <summary>
        /// Values 0 and 1.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> switch_mode { get; set; }

        /// <summary>
        /// Values 0 to 3, with incoming at 1 and outgoing at 2.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> switch_call_activation_mode { get; set; }

        /// <summary>
        /// Values −1 to 3, where −1 means unused.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> switch_id { get; set; }

        /// <summary>
        /// Values −1 to 3, where −1 means unused.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> switch_relay_id { get; set; }

        /// <summary>
        /// Values 0 to 3, where 3 is the user-supplied sound.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> switch_sound_type { get; set; }

        /// <summary>
        /// Values 0 and 1.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> switch_display_info { get; set; }

        /// <summary>
        /// Values 0 to 2, where 0 accepts both input sources.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> switch_code_access_mode { get; set; }

        /// <summary>
        /// Values 0 and 1.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> switch_code_mode { get; set; }

        /// <summary>
        /// Values 0 to 4, where 0 ignores the user state.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> profile_user_condition { get; set; }

        /// <summary>
        /// Values 3 to 9, which is position + 3.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> syslog_debug_level { get; set; }

        /// <summary>
        /// Values 0 to 3, where 0 means no action.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> repeated_press_function { get; set; }

        /// <summary>
        /// Values 0 to 4, where 0 means inactive.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> call_state { get; set; }

        /// <summary>
        /// Values 0 to 3, where 2 means registered.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> registration_state { get; set; }

        /// <summary>
        /// Values are the percentages 0, 10, 25, 50 and 100.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> backlight_level { get; set; }

        /// <summary>
        /// Values are seconds: 3600 and 86400.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> autoupdate_period_type { get; set; }

        /// <summary>
        /// Values 0 to 2 are indices for 10, 20 and 30 minutes.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> email_ttl_type { get; set; }

        /// <summary>
        /// Values are the counts 1, 3 and 5.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> email_picture_count_type { get; set; }

        /// <summary>
        /// Values 0 to 11, where the label is Value + 1 and the default is Value 5.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> camera_brightness_type { get; set; }

        /// <summary>
        /// Values are the frame rates 3, 5 and 10.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> jpeg_frame_rate_type { get; set; }

        /// <summary>
        /// Values are the quality numbers 50 to 95.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> jpeg_quality_type { get; set; }

        /// <summary>
        /// Values 0 to 54, where 0 means no button.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> quick_dial_button { get; set; }

        /// <summary>
        /// Values 0 to 3 only, with no unused option.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> associated_switch_id { get; set; }

        /// <summary>
        /// Values 1 and 4 only, so this slot cannot be "None".
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> phone_video_codec1 { get; set; }

        /// <summary>
        /// Values 0, 1 and 4, where 0 leaves the slot empty.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> phone_video_codec2_4 { get; set; }

        /// <summary>
        /// Values 1 and 2, taken from the master video codec numbering.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocalizableEnumModel> rtsp_video_codec { get; set; }
    }
}
