using System.Linq;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Numeric limits and enumerations shared with the terminal's configuration. Each enum's
    /// underscore-prefixed _MAX member aliases its highest valid value, so a stored number is in
    /// range when it lies between the lowest member and _MAX inclusive.
    /// </summary>
    public sealed class TerminalConstants
    {
        /* Contact Database */
        public const int MAX_PHONEBOOK_ENTRIES = 999;

        /// <summary>
        /// Each user can hold up to 3 numbers, indexed 0 to 2.
        /// </summary>
        public const int MAX_NUMBERS_PER_USER = 3;

        /// <summary>
        /// Selects how a profile combines the state of its associated user accounts. The value 0
        /// marks the profile as unused.
        /// </summary>
        public enum profile_user_condition
        {
            PROFILE_USERCOND_NOTUSED = 0,		    /* Profile not used */
            PROFILE_USERCOND_ANDUSERACTIVE = 1,	    /* profile activated by AND all associated user accounts are active */
            PROFILE_USERCOND_ORUSERACTIVE = 2,		/* profile activated by OR all associated user accounts are active */
            PROFILE_USERCOND_ANDUSERINACTIVE = 3,	/* profile activated by AND all associated user accounts are inactive */
            PROFILE_USERCOND_ORUSERINACTIVE = 4,	/* profile activated by OR all associated user accounts are inactive */
            /// <summary>
            /// Aliases the OR/inactive value 4, so the valid range is 0 to 4.
            /// </summary>
            _PROFILE_USERCOND_MAX = PROFILE_USERCOND_ORUSERINACTIVE
        };

        /// <summary>
        /// At most 20 profiles. PROFILE_ID_INVALID (-1) lies outside 0 to 19, so it can mark an
        /// entry with no profile.
        /// </summary>
        public const int MAX_PROFILE_ENTRIES = 20;
        /// <summary>
        /// One slot per weekday, indexed 0 to 6.
        /// </summary>
        public const int MAX_DAYS_PER_WEEK = 7;
        public const int PROFILE_ID_INVALID = -1;

        /* CardLog */

        public const int MAX_USER_SWITCH_CODE_ENTRIES = 2;

        /* Switch Codes */

        public const int MAX_UNI_SWITCH_CODE_ENTRIES = 10;
        public const int MAX_CARDLOG_ENTRIES = 10;
        public const int MAX_INSTALLED_CARD_ENTRIES = 10;
        public const int MAX_LOCK_SWITCHES = 4;
        /// <summary>
        /// Limits on entered keypad codes and card IDs, counted in characters.
        /// </summary>
        public const int MAX_NUMCODE_CHARS = 15;
        public const int MAX_CARDID_CHARS = 32;

        /*=====================================================================================
         =        
         =          audio_codec_type - enumerator
         =
         =  Enumerator used to distinguish between supported audio codecs. It's possible
         =  to setup a voice connection without codecs. See signaling_connection_t.
         =
        =======================================================================================*/
        public enum audio_codec_type {
            /// <summary>
            /// With 0 a voice connection can be set up without any codec.
            /// </summary>
            AUDIO_CODEC_TYPE_NONE = 0,	/* no codec used */
            AUDIO_CODEC_TYPE_PCMU = 1,	/* PCM, 8 bit mu-Law, 8 kHz */
            AUDIO_CODEC_TYPE_PCMA = 2,	/* PCM, 8 bit A-Law, 8 kHz */
            AUDIO_CODEC_TYPE_L16 = 3,		/* PCM, 16 bit, 8 kHz */
            AUDIO_CODEC_TYPE_G729 = 4,	/* ITU G.729 */
            /// <summary>
            /// Valid codec values run from 0 to 4. MAX_AUDIO_CODEC_ENTRIES (4) is the number of
            /// codec slots, not a codec value.
            /// </summary>
            _AUDIO_CODEC_TYPE_MAX = AUDIO_CODEC_TYPE_G729
        };
         

        public const int MAX_AUDIO_CODEC_ENTRIES = 4;

        /*=====================================================================================
         =        
         =          audio_jitter_delay - enumerator
         =
         =  Enumerator used to specify the maximum jitter delay.
         =
         =
        =======================================================================================*/
        public enum audio_jitter_delay {
            /// <summary>
            /// Each step adds 50 ms, so the stored value n means (n + 1) × 50 ms. For example, 3
            /// gives 200 ms.
            /// </summary>
            AUDIO_JITTER_DELAY_50MS = 0,	/* 50ms */
            AUDIO_JITTER_DELAY_100MS = 1,	/* 100ms */
            AUDIO_JITTER_DELAY_150MS = 2,	/* 150ms */
            AUDIO_JITTER_DELAY_200MS = 3,	/* 200ms */
            AUDIO_JITTER_DELAY_250MS = 4,	/* 250ms */
            _AUDIO_JITTER_DELAY_MAX = AUDIO_JITTER_DELAY_250MS
        };
        /*=====================================================================================
         =        
         =          audio_volume_level - enumerator
         =
         =  Enumerator used to specify audio input/output volume in dB.
         =
         =
        =======================================================================================*/
        public enum audio_volume_level {
            /// <summary>
            /// The stored value n means (n - 6) dB. For example, 0 gives -6 dB, 6 gives 0 dB and 12
            /// gives +6 dB.
            /// </summary>
            AUDIO_VOLUME_LEVEL_M6DB = 0,   /* -6dB */
            AUDIO_VOLUME_LEVEL_M5DB = 1,   /* -5dB */
            AUDIO_VOLUME_LEVEL_M4DB = 2,   /* -4dB */
            AUDIO_VOLUME_LEVEL_M3DB = 3,   /* -3dB */
            AUDIO_VOLUME_LEVEL_M2DB = 4,   /* -2dB */
            AUDIO_VOLUME_LEVEL_M1DB = 5,   /* -1dB */
            AUDIO_VOLUME_LEVEL_0DB = 6,    /* 0dB */
            AUDIO_VOLUME_LEVEL_P1DB = 7,   /* +1dB */
            AUDIO_VOLUME_LEVEL_P2DB = 8,   /* +2dB */
            AUDIO_VOLUME_LEVEL_P3DB = 9,   /* +3dB */
            AUDIO_VOLUME_LEVEL_P4DB = 10,  /* +4dB */
            AUDIO_VOLUME_LEVEL_P5DB = 11,  /* +5dB */
            AUDIO_VOLUME_LEVEL_P6DB = 12,  /* +6dB */
            _AUDIO_VOLUME_LEVEL_MAX = AUDIO_VOLUME_LEVEL_P6DB
        };

        /*=====================================================================================
         =
         =          video_resolution - enumerator
         =
         =  Enumator used to specify the video resolution.
         =
        ======================================================================================*/
        public enum video_resolution {
            /// <summary>
            /// These values are ordered by size, from QCIF up to VGA.
            /// </summary>
            VIDEO_RESOLUTION_QCIF = 0,	/* 176x144, QCIF */
            VIDEO_RESOLUTION_QVGA = 1,	/* 320x240, QVGA */
            VIDEO_RESOLUTION_CIF = 2,	/* 352x288, CIF */
            VIDEO_RESOLUTION_VGA = 3,		/* 640x480, VGA */
            _VIDEO_RESOLUTION_MAX = VIDEO_RESOLUTION_VGA
        };
        /*=====================================================================================
         =
         =          video_framerate - enumerator
         =
         =  Enumerator used to specify the video framerate in fps.
         =
         =
        =======================================================================================*/
        public enum video_framerate {
            /// <summary>
            /// Index 0 to 2 stands for 10, 15 or 30 fps.
            /// </summary>
            VIDEO_FRAMERATE_10FPS = 0,     /* 10 frames per second */
            VIDEO_FRAMERATE_15FPS = 1,     /* 15 frames per second */
            VIDEO_FRAMERATE_30FPS = 2,     /* 30 frames per second */
            _VIDEO_FRAMERATE_MAX = VIDEO_FRAMERATE_30FPS
        };
        /*=====================================================================================
         =
         =          video_bitrate - enumerator
         =
         =  Enumerator used to specify the video bitrate in kbps.
         =
         =
        =======================================================================================*/
        public enum video_bitrate {
            /// <summary>
            /// The terminal reads these numbers by index, so the numbers themselves, not the names,
            /// are what gets stored.
            /// </summary>
            VIDEO_BITRATE_64KBPS = 0,      /* video bitrate: 64kbps */
            VIDEO_BITRATE_128KBPS = 1,     /* video bitrate: 128kbps */
            VIDEO_BITRATE_25KBPS = 2,      /* video bitrate: 25kbps */
            VIDEO_BITRATE_384KBPS = 3,     /* video bitrate: 384kbps */
            VIDEO_BITRATE_512KBPS = 4,     /* video bitrate: 512kbps */
            VIDEO_BITRATE_768KBPS = 5,     /* video bitrate: 768kbps */
            VIDEO_BITRATE_1024KBPS = 6,    /* video bitrate: 1024kbps */
            VIDEO_BITRATE_1536KBPS = 7,    /* video bitrate: 1536kbps */
            VIDEO_BITRATE_2048KBPS = 8,    /* video bitrate: 2048kbps */
            _VIDEO_BITRATE_MAX = VIDEO_BITRATE_2048KBPS
        };

        /*=====================================================================================
         =        
         =          video_codec_type - enumerator
         =
         =  Enumerator used to specify video codecs.
         =
        =======================================================================================*/
        public enum video_codec_type {
            /// <summary>
            /// 0 disables video. The other values select a codec.
            /// </summary>
            VIDEO_CODEC_TYPE_NONE = 0,	/* no video codec */
            VIDEO_CODEC_TYPE_H264 = 1,	/* ITU H.264 codec */
            VIDEO_CODEC_TYPE_MPEG4 = 2,	/* MPEG4 codec */
            VIDEO_CODEC_TYPE_H263 = 3,	/* ITU H.263 codec */
            VIDEO_CODEC_TYPE_H263P = 4,	/* ITU H.263+ codec */
            _VIDEO_CODEC_TYPE_MAX = VIDEO_CODEC_TYPE_H263P
        };

        /// <summary>
        /// Number of video codec slots. Slot values use video_codec_type.
        /// </summary>
        public const int MAX_VIDEO_CODEC_ENTRIES = 4;


        public enum switch_id
        {
            /// <summary>
            /// -1 marks an unassigned switch. Valid switches are indexed 0 to 3, which matches
            /// MAX_LOCK_SWITCHES (4).
            /// </summary>
            SWITCH_ID_INVALID = -1,
            SWITCH_ID_1 = 0,
            SWITCH_ID_2 = 1,
            SWITCH_ID_3 = 2,
            SWITCH_ID_4 = 3,
            _SWITCH_ID_MAX = SWITCH_ID_4
        };

        /// <summary>
        /// Selects whether a switch is monostable or bistable.
        /// </summary>
        public enum switch_mode
        {
            SWITCH_MODE_MONOSTABLE = 0,
            SWITCH_MODE_BISTABLE = 1,
            _SWITCH_MODE_MAX = 2
        };

        /// <summary>
        /// Selects the normal or the on/off behaviour of a switch code.
        /// </summary>
        public enum switch_code_mode
        {
            SWITCH_CODE_MODE_NORMAL = 0,
            SWITCH_CODE_MODE_ONOFF = 1,
            _SWITCH_CODE_MODE_MAX = SWITCH_CODE_MODE_ONOFF
        };

        public enum switch_code_access_mode
        {
            /// <summary>
            /// Selects which input paths can enter a switch code. 0 allows both the keypad and
            /// DTMF.
            /// </summary>
            SWITCH_CODE_ACCESS_MODE_FULL = 0, /* access via LCD keypad and DTMF */
            SWITCH_CODE_ACCESS_MODE_DTMF = 1,  /* access via DTMF only */
            SWITCH_CODE_ACCESS_MODE_KEYPAD = 2, /* access via LCD keypad only */
            _SWITCH_CODE_ACCESS_MODE_MAX = SWITCH_CODE_ACCESS_MODE_KEYPAD
        };

        /// <summary>
        /// Selects the sound played on switch activation. 3 selects a user-supplied sound.
        /// </summary>
        public enum switch_sound_type
        {
            SWITCH_SOUND_NONE = 0,
            SWITCH_SOUND_SHORT_BEEP = 1,
            SWITCH_SOUND_LONG_BEEP = 2,
            SWITCH_SOUND_USER = 3,
            _SWITCH_SOUND_MAX = SWITCH_SOUND_USER
        };

        /// <summary>
        /// Selects what the display shows when a switch activates.
        /// </summary>
        public enum switch_display_info
        {
            SWITCH_DISPLAY_INFO_NONE = 0,
            SWITCH_DISPLAY_INFO_DOOR_OPEN = 1,
            _SWITCH_DISPLAY_INFO_MAX = SWITCH_DISPLAY_INFO_DOOR_OPEN
        };

        public enum switch_relay_id
        {
            /// <summary>
            /// Relays are indexed 0 to 3. -1 stands for a relay that has no definition.
            /// </summary>
            SWITCH_RELAY_ID_INVALID = -1, /* not defined once the
			   config was reloaded */
            SWITCH_RELAY_ID_1 = 0,
            SWITCH_RELAY_ID_2 = 1,
            SWITCH_RELAY_ID_3 = 2,
            SWITCH_RELAY_ID_4 = 3,
            _SWITCH_RELAY_ID_MAX = SWITCH_RELAY_ID_4
        };

        public enum switch_call_activation_mode
        {
            /// <summary>
            /// Selects which calls activate a switch. 3 covers both incoming and outgoing calls.
            /// </summary>
            SWITCH_CALL_ACTIVATION_MODE_DISABLED = 0,
            SWITCH_CALL_ACTIVATION_MODE_INCOMING_CALL = 1,
            SWITCH_CALL_ACTIVATION_MODE_OUTGOING_CALL = 2,
            SWITCH_CALL_ACTIVATION_MODE_ANY_CALL = 3,
            _SWITCH_CALL_ACTIVATION_MODE_MAX = SWITCH_CALL_ACTIVATION_MODE_ANY_CALL
        };


        public enum call_state
        {
            /// <summary>
            /// 0 means no call is active. The other states follow the comments beside them.
            /// </summary>
            CALL_STATE_INACTIVE = 0,
	        CALL_STATE_SETUP = 1,            /* initial state */
	        CALL_STATE_RINGING = 2,          /* waiting for a SIP final response */
	        CALL_STATE_INCOMING = 3,         /* waiting for a local accept */
	        CALL_STATE_OUTGOING = 4,         /* waiting for a local dial command */
	        _CALL_STATE_MAX  = CALL_STATE_OUTGOING
        };

        /*
         =	
         =		signaling_connection_state_t - enumerator
         =
         =		State of the signaling connection.
         =
        */
        public enum registration_state {
            /// <summary>
            /// The values follow the registration sequence: down, going up, up, going down.
            /// </summary>
            REGISTER_STATE_DOWN = 0,
            REGISTER_STATE_GOING_UP = 1,
            REGISTER_STATE_UP = 2,
            REGISTER_STATE_GOING_DOWN = 3,
            _REGISTER_STATE_MAX = REGISTER_STATE_GOING_DOWN
        };
        /*=====================================================================================
         =
         =          dtmf_send_mode_t - enumerator
         =
         =  Enumerator used to select the sending mode for DTMF tones.
         =
        =======================================================================================*/
        public enum dtmf_send_mode {
            /// <summary>
            /// 0 turns off local and remote DTMF signalling and keypad emulation together.
            /// </summary>
            DTMF_SEND_MODE_DISABLED = 0,	/* local and remote DTMF signaling disabled, emulation of keypad keys disabled */
            DTMF_SEND_MODE_OUTGOING_CALL = 1,	/* DTMF signaling enabled for outgoing calls only */
            DTMF_SEND_MODE_INCOMING_CALL = 2,	/* DTMF signaling enabled for incoming calls only */
            DTMF_SEND_MODE_ANY_CALL = 3,	/* DTMF signaling enabled for all calls */
            _DTMF_SEND_MODE_MAX = DTMF_SEND_MODE_ANY_CALL
        };

        /*=====================================================================================
         =
         =          display_search_mode_t - enumerator
         =
         =  Enumerator used to select the search mode in the display application.
         =
        =======================================================================================*/
        public enum display_search_mode {
            /// <summary>
            /// Selects how the display application matches search input: by prefix or by substring.
            /// </summary>
            DISPLAY_SEARCH_MODE_PREFIX = 0,	/* prefix search mode */
            DISPLAY_SEARCH_MODE_SUBSTRING = 1,	/* substring search mode */
            _DISPLAY_SEARCH_MODE_MAX = DISPLAY_SEARCH_MODE_SUBSTRING
        };

        /*=====================================================================================
         =
         =          noise_reduction_mode_t - enumerator
         =
         =  Enumerator used to select the noise reduction mode.
         =
        =======================================================================================*/
        public enum noise_reduction_mode {
            /// <summary>
            /// Values 0 to 2 stand for off, low and high.
            /// </summary>
            NOISE_REDUCTION_MODE_OFF = 0,	/* disable noise reduction */
            NOISE_REDUCTION_MODE_LOW = 1,	/* low noise reduction level */
            NOISE_REDUCTION_MODE_HIGH = 2,	/* high noise reduction level */
            _NOISE_REDUCTION_MODE_MAX = NOISE_REDUCTION_MODE_HIGH
        };

        /*=====================================================================================
         =
         =          camera_flicker_ctrl_t - enumerator
         =
         =  Enumerator used to enable/disable anti-flickering control
         =
        =======================================================================================*/
        public enum camera_flicker_ctrl {
            /// <summary>
            /// 0 lets the camera choose. 1 and 2 force compensation for the mains frequency.
            /// </summary>
            CAMERA_FLICKER_CTRL_AUTO = 0,	/* auto */
            CAMERA_FLICKER_CTRL_50HZ = 1,	/* flicker control for 50Hz */
            CAMERA_FLICKER_CTRL_60HZ = 2,	/* flicker control for 60Hz */
            _CAMERA_FLICKER_CTRL_MAX = CAMERA_FLICKER_CTRL_60HZ
        };
        /*=====================================================================================
         =
         =          camera_color_saturation_t - enumerator
         =
         =  Enumerator used to set camera color saturation in percent.
         =
         =
        =======================================================================================*/
        public enum camera_color_saturation {
            /// <summary>
            /// The numbers are not in percentage order. 5 is 150% and 6 turns colour conversion
            /// off, so compare by name, not by value.
            /// </summary>
            CAMERA_COLOR_SATURATION_100P = 0, /* color saturation 100% */
            CAMERA_COLOR_SATURATION_75P = 1,  /* color saturation 75% */
            CAMERA_COLOR_SATURATION_50P = 2,  /* color saturation 50% */
            CAMERA_COLOR_SATURATION_37P = 3,  /* color saturation 37% */
            CAMERA_COLOR_SATURATION_25P = 4,  /* color saturation 25% */
            CAMERA_COLOR_SATURATION_150P = 5, /* color saturation 150% */
            CAMERA_COLOR_SATURATION_0P = 6,   /* color saturation 0%, no color conversion */
            _CAMERA_COLOR_SATURATION_MAX = CAMERA_COLOR_SATURATION_0P
        };

        /*=====================================================================================
         =        
         =          timezone_t - enumerator
         =
         =  Enumerator used to specify system time zone. If a timezone (TZ_xxx) is selected,
         =  the system setup will be updated automatically when the system switches to or from
         =  summer/winter time.
         =  TZ_MANUAL means that the system clock won't be updated automatically.
         =  
         =
        =======================================================================================*/
        public enum timezone {
            /// <summary>
            /// 0 leaves the clock unmanaged. Every other value makes the system follow that zone's
            /// summer and winter time changes.
            /// </summary>
            TZ_MANUAL = 0,
            TZ_AMERICA_BUENOSAIRES = 1,
            TZ_AMERICA_SAOPAULO = 2,
            TZ_AMERICA_STJOHNS = 3,
            TZ_AMERICA_CARACAS = 4,
            TZ_AMERICA_SANTIAGO = 5,
            TZ_AMERICA_NEWYORK = 6,
            TZ_AMERICA_CHICAGO = 7,
            TZ_AMERICA_DENVER = 8,
            TZ_AMERICA_LOSANGELES = 9,
            TZ_AMERICA_ANCHORAGE = 10,
            TZ_AFRICA_NAIROBI = 11,
            TZ_AFRICA_CAIRO = 12,
            TZ_AFRICA_JOHANNESBURG = 13,
            TZ_AFRICA_LAGOS = 14,
            TZ_AFRICA_DAKAR = 15,
            TZ_ASIA_BAHRAIN = 16,
            TZ_ASIA_BAKU = 17,
            TZ_ASIA_DUBAI = 18,
            TZ_ASIA_INDIA = 19,
            TZ_ASIA_KATMANDU = 20,
            TZ_ASIA_ALMATY = 21,
            TZ_ASIA_BANGKOK = 22,
            TZ_ASIA_JAKARTA = 23,
            TZ_ASIA_SINGAPORE = 24,
            TZ_ASIA_BEIJING = 25,
            TZ_ASIA_HONGKONG = 26,
            TZ_ASIA_TAIPEI = 27,
            TZ_ASIA_TOKYO = 28,
            TZ_ASIA_KAMCHATKA = 29,
            TZ_AUSTRALIA_PERTH = 30,
            TZ_AUSTRALIA_EUCLA = 31,
            TZ_AUSTRALIA_ADELAINE = 32,
            TZ_AUSTRALIA_DARWIN = 33,
            TZ_AUSTRALIA_BRISBANE = 34,
            TZ_AUSTRALIA_HOBART = 35,
            TZ_AUSTRALIA_SYDNEY = 36,
            TZ_PACIFIC_HONOLULU = 37,
            TZ_PACIFIC_PORTMORESBY = 38,
            TZ_PACIFIC_AUCKLAND = 39,
            TZ_EUROPE_LONDON = 40,
            TZ_EUROPE_PARIS = 41,
            TZ_EUROPE_INSTANBUL = 42,
            TZ_EUROPE_MOSCOW = 43,
            _TZ_MAX = TZ_EUROPE_MOSCOW
        };

        /*=====================================================================================
         =        
         =          syslog_debug_level_t - enumerator
         =
         =  Enumerator used to select debug level for console logging and syslog server
         =
        =======================================================================================*/
        public enum syslog_debug_level {
            /// <summary>
            /// Higher values give more verbose output, from errors only (0) up to debug level 3
            /// (6).
            /// </summary>
            SYSLOG_DEBUG_LEVEL_ERROR = 0,	/* error */
            SYSLOG_DEBUG_LEVEL_WARNING = 1,	/* warning */
            SYSLOG_DEBUG_LEVEL_NOTICE = 2,	/* notice */
            SYSLOG_DEBUG_LEVEL_INFO = 3,	/* info */
            SYSLOG_DEBUG_LEVEL_DEBUG1 = 4,	/* debug level 1 */
            SYSLOG_DEBUG_LEVEL_DEBUG2 = 5,	/* debug level 2 */
            SYSLOG_DEBUG_LEVEL_DEBUG3 = 6,	/* debug level 3 */
            _SYSLOG_DEBUG_LEVEL_MAX = SYSLOG_DEBUG_LEVEL_DEBUG3
        };

        /*=====================================================================================
         =
         =          repeated_press_function_t - enumerator
         =
         =  Function at repeated pressing red button
         =
        =======================================================================================*/
        public enum repeated_press_function {
            /// <summary>
            /// Selects the action taken when the red button is pressed repeatedly.
            /// </summary>
            REP_PRESS_FUNCTION_NONE = 0,   /* No function */
            REP_PRESS_FUNCTION_HANGUP = 1, /* Hangup with repeated red button */
            REP_PRESS_FUNCTION_DIALNEXT = 2,  /* DIAL/NEXT by repeated red button */
            REP_PRESS_FUNCTION_FLASH = 3,   /* Flash with repeated red button */
            _REP_PRESS_FUNCTION_MAX = REP_PRESS_FUNCTION_FLASH
        };
    }

}
