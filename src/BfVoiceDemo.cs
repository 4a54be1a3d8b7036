/*
 * Drives a telephony voice card from a Windows Forms window through P/Invoke calls into
 * BfVoice.dll and lists incoming key presses and caller numbers. The class declares the library's
 * constants and entry points but calls only a few of them. Load initialises the library, opens
 * each reported channel whose type is not CHANNEL_TYPE_NONE, starts key-tone and caller ID
 * detection on it, and then enables the timer. Each tick drains the library's message queue
 * without waiting and turns three message kinds into list box lines on the UI thread. Closing the
 * form shuts the library down.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BfCSharp
{
    public partial class BfVoiceDemo : Form
    {

        /// <summary>
        /// Capacity limits for the library's index, file name, card, resource, serial, key-tone,
        /// caller ID, FSK and conference buffers. Of these, only MAX_CHANNEL_NUM, MAX_DTMF_NUM and
        /// MAX_CID_NUM size anything in this class.
        /// </summary>
        public const UInt16 MAX_INDEX_BUFFER_NUM = 256;
        public const UInt16 MAX_INDEX_FILE_NUM = 256;
        public const UInt16 MAX_FILE_NAME_NUM = 256;
        public const UInt16 MAX_CARD_NUM = 16;
        /// <summary>
        /// Sizes the per-channel arrays below.
        /// </summary>
        public const UInt16 MAX_CHANNEL_NUM = 128;
        public const UInt16 MAX_RESOURCE_NUM = 64;
        public const UInt16 MAX_SERIAL_NUM = 32;
        /// <summary>
        /// Sets the length of the DTMFKey buffer that the timer handler allocates on every tick,
        /// which is 64 UTF-16 chars.
        /// </summary>
        public const UInt16 MAX_DTMF_NUM = 64;
        /// <summary>
        /// Sets the length of each of the three caller ID buffers (DateTime, TelNo, Name) allocated
        /// per tick, which is 128 chars each.
        /// </summary>
        public const UInt16 MAX_CID_NUM = 128;
        public const UInt16 MAX_FSK_NUM = 1024;
        public const UInt16 MAX_CONFERENCE_GROUP_NUM = 16;
        public const UInt16 MAX_CONFERENCE_RESOURCE_NUM = 32;
        public const UInt16 MAX_CONFERENCE_GROUP_RESOURCE_NUM = 16;

        /// <summary>
        /// Return codes of the imported functions. BF_OK (zero) is the only code the shown handlers
        /// compare against. The error codes count down from 0xffff, one per failure kind.
        /// </summary>
        public const UInt16 BF_OK = 0;
        public const UInt16 BF_ERROR = 0xffff;
        /// <summary>
        /// Shares the value 0xffff with BF_ERROR. A switch on a return code therefore cannot list
        /// both as case labels, because C# rejects duplicate case constants.
        /// </summary>
        public const UInt16 BF_ERROR_GENERAL = 0xffff;
        public const UInt16 BF_ERROR_NO_INITIALIZE_CARD = 0xfffe;
        public const UInt16 BF_ERROR_CHANNEL_NO_ERROR = 0xfffd;
        public const UInt16 BF_ERROR_NO_OPEN_CHANNEL = 0xfffc;
        public const UInt16 BF_ERROR_OPEN_FILE = 0xfffb;
        public const UInt16 BF_ERROR_READ_FILE = 0xfffa;
        public const UInt16 BF_ERROR_WRITE_FILE = 0xfff9;
        public const UInt16 BF_ERROR_CHANNEL_IS_PLAYING = 0xfff8;
        public const UInt16 BF_ERRER_START_PLAY_VOICE = 0xfff7;
        public const UInt16 BF_ERROR_CHANNEL_IS_RECORDING = 0xfff6;
        public const UInt16 BF_ERRER_START_RECORD_VOICE = 0xfff5;
        public const UInt16 BF_ERROR_NO_INITIALIZE_FAX = 0xfff4;
        public const UInt16 BF_ERROR_NO_BIND_RESOURCE = 0xfff3;
        public const UInt16 BF_ERROR_BIND_RESOURCE_TYPE_ERROR = 0xfff2;
        public const UInt16 BF_ERROR_RESOURCE_NO_INITIALIZE = 0xfff1;
        public const UInt16 BF_ERROR_FILE_FORMAT = 0xfff0;

        /// <summary>
        /// Card model identifiers numbered 0 to 10 in sequence. Zero is reserved for the absence of
        /// a card.
        /// </summary>
        public const UInt16 CARD_TYPE_NONE = 0;
        public const UInt16 CARD_TYPE_PCI_VOICE_08 = 1;
        public const UInt16 CARD_TYPE_PCI_VOICE_08_FAX_04 = 2;
        public const UInt16 CARD_TYPE_PCI_VOICE_08_FAX_08 = 3;
        public const UInt16 CARD_TYPE_PCI_RECORD_16 = 4;
        public const UInt16 CARD_TYPE_USB_VOICE_02 = 5;
        public const UInt16 CARD_TYPE_PCI_RECORD_08 = 6;
        public const UInt16 CARD_TYPE_PCI_RESERVE_VOICE_CARD = 7;
        public const UInt16 CARD_TYPE_PCI_VOICE_16 = 8;
        public const UInt16 CARD_TYPE_PCI_NEW_VOICE_08_FAX_04 = 9;
        public const UInt16 CARD_TYPE_PCI_NEW_VOICE_08_FAX_08 = 10;

        /// <summary>
        /// Channel kinds reported by BF_GetChannelType. Load treats CHANNEL_TYPE_NONE as a slot to
        /// skip and opens every other kind.
        /// </summary>
        public const UInt16 CHANNEL_TYPE_NONE = 0;
        public const UInt16 CHANNEL_TYPE_USER = 1;
        public const UInt16 CHANNEL_TYPE_TRUNK = 2;
        public const UInt16 CHANNEL_TYPE_RECORD = 3;
        public const UInt16 CHANNEL_TYPE_SPECIAL = 4;

        /// <summary>
        /// Resource kinds use single bits (FAX = 1, VOIP = 2, CODEC = 4), and each combined name is
        /// the bitwise OR of its parts. For example, FAX_VOIP_CODEC is 1 | 2 | 4 = 7, which is why
        /// the combined entries are not listed in numeric order.
        /// </summary>
        public const UInt16 RESOURCE_TYPE_NONE = 0;
        public const UInt16 RESOURCE_TYPE_FAX = 1;
        public const UInt16 RESOURCE_TYPE_VOIP = 2;
        public const UInt16 RESOURCE_TYPE_CODEC = 4;
        public const UInt16 RESOURCE_TYPE_FAX_VOIP = 3;
        public const UInt16 RESOURCE_TYPE_FAX_CODEC = 5;
        public const UInt16 RESOURCE_TYPE_VOIP_CODEC = 6;
        public const UInt16 RESOURCE_TYPE_FAX_VOIP_CODEC = 7;

        /// <summary>
        /// Conference member modes for BF_ConferenceAddMember and BF_ConferenceDelMember, numbered
        /// 0 to 3.
        /// </summary>
        public const UInt16 CONFERENCE_MODE_NONE = 0;
        public const UInt16 CONFERENCE_MODE_TALK = 1;
        public const UInt16 CONFERENCE_MODE_LISTEN = 2;
        public const UInt16 CONFERENCE_MODE_RECORD = 3;

        /// <summary>
        /// Voice encodings accepted by the BF_Set*VoiceType calls, numbered 0 to 5.
        /// </summary>
        public const UInt16 VOICE_TYPE_A_LAW = 0;
        public const UInt16 VOICE_TYPE_G726_32K = 1;
        public const UInt16 VOICE_TYPE_G726_16K = 2;
        public const UInt16 VOICE_TYPE_DIALOGIC_ADPCM = 3;
        public const UInt16 VOICE_TYPE_LINEAR_8BIT = 4;
        public const UInt16 VOICE_TYPE_LINEAR_16BIT = 5;

        /// <summary>
        /// File containers for the BF_Set*VoiceFileType calls, with 0 for plain data and 1 for
        /// wave.
        /// </summary>
        public const UInt16 VOICE_FILE_TYPE_NORMAL = 0;
        public const UInt16 VOICE_FILE_TYPE_WAVE = 1;

        /// <summary>
        /// Resolution values for BF_SetFaxResolution and BF_GetFaxResolution.
        /// </summary>
        public const UInt16 FAX_RESOLUTION_LOW = 0;
        public const UInt16 FAX_RESOLUTION_FINE = 1;

        public const UInt16 STOP_NOT_DTMF = 0;
        public const UInt16 STOP_ANY_DTMF = 1;

        /// <summary>
        /// Message codes 0 to 33 arrive in MessageBuffer[1] after BF_CheckMessage succeeds. The
        /// timer handler acts only on codes 0, 1 and 2 (FSK caller ID, DTMF caller ID and a key
        /// press). Every other code is read and dropped.
        /// </summary>
        public const UInt16 MESSAGE_HAVE_CID_FSK = 0;
        public const UInt16 MESSAGE_HAVE_CID_DTMF = 1;
        public const UInt16 MESSAGE_HAVE_DTMF = 2;
        public const UInt16 MESSAGE_PLAY_VOICE_END = 3;
        public const UInt16 MESSAGE_PLAY_VOICE_EXIT = 4;
        public const UInt16 MESSAGE_RECORD_VOICE_END = 5;
        public const UInt16 MESSAGE_RECORD_VOICE_EXIT = 6;
        public const UInt16 MESSAGE_GENERATE_SIGNAL_END = 7;
        public const UInt16 MESSAGE_GENERATE_SIGNAL_EXIT = 8;
        public const UInt16 MESSAGE_GENERATE_DTMF_END = 9;
        public const UInt16 MESSAGE_SEND_FSK_END = 10;
        public const UInt16 MESSAGE_HAVE_DIAL_TONE = 11;
        public const UInt16 MESSAGE_HAVE_BUSY_TONE = 12;
        public const UInt16 MESSAGE_HAVE_BACK_TONE = 13;
        public const UInt16 MESSAGE_HAVE_TONE_DATA = 14;
        public const UInt16 MESSAGE_HAVE_HELLO_VOICE = 15;
        public const UInt16 MESSAGE_HAVE_SILENCE_DATA = 16;
        public const UInt16 MESSAGE_HAVE_BACK_TONE_HALT = 17;
        public const UInt16 MESSAGE_HAVE_SPECIAL_SIGNAL = 18;
        public const UInt16 MESSAGE_HAVE_FSK_DATA = 19;
        public const UInt16 MESSAGE_HAVE_TIME_OUT = 20;
        public const UInt16 MESSAGE_PLAY_CIRCLE_FIRST_END = 21;
        public const UInt16 MESSAGE_PLAY_CIRCLE_SECOND_END = 22;
        public const UInt16 MESSAGE_RECORD_CIRCLE_FIRST_END = 23;
        public const UInt16 MESSAGE_RECORD_CIRCLE_SECOND_END = 24;
        public const UInt16 MESSAGE_AUTO_DIAL_NO_DIAL_TONE = 25;
        public const UInt16 MESSAGE_AUTO_DIAL_NONE_LISTEN = 26;
        public const UInt16 MESSAGE_AUTO_DIAL_HAVE_BUSY = 27;
        public const UInt16 MESSAGE_AUTO_DIAL_HOOK_OFF = 28;
        public const UInt16 MESSAGE_AUTO_DIAL_HOOK_OFF_BY_HELLO = 29;
        public const UInt16 MESSAGE_AUTO_DIAL_HOOK_OFF_BY_POLE = 30;
        public const UInt16 MESSAGE_AUTO_DIAL_HOOK_OFF_BY_FAX = 31;
        public const UInt16 MESSAGE_DETECT_HAVE_ASTERISK = 32;
        public const UInt16 MESSAGE_HAVE_AUX_TIME_OUT = 33;

        /// <summary>
        /// Message codes from 0x1001 up are grouped by their high hex digit: 0x1000 holds user-line
        /// events, 0x2000 trunk-line events, 0x3000 record-channel events and 0x5000 fax events.
        /// This keeps them apart from the low generic codes.
        /// </summary>
        public const UInt16 MESSAGE_USER_HOOK_OFF = 0x1001;
        public const UInt16 MESSAGE_USER_HOOK_ON = 0x1002;
        public const UInt16 MESSAGE_USER_PICK_UP = 0x1003;
        public const UInt16 MESSAGE_USER_RING_END = 0x1004;

        /// <summary>
        /// Trunk-line events start at 0x2000 itself, while the other groups start at an offset of
        /// one within their range.
        /// </summary>
        public const UInt16 MESSAGE_TRUNK_RING = 0x2000;
        public const UInt16 MESSAGE_TRUNK_POLE = 0x2001;
        public const UInt16 MESSAGE_TRUNK_PICK_UP_END = 0x2002;
        public const UInt16 MESSAGE_TRUNK_RING_END = 0x2003;

        public const UInt16 MESSAGE_RECORD_OPEN_CIRCLE = 0x3001;
        public const UInt16 MESSAGE_RECORD_NO_OPEN_CIRCLE = 0x3002;
        public const UInt16 MESSAGE_RECORD_HOOK_OFF = 0x3004;
        public const UInt16 MESSAGE_RECORD_HOOK_ON = 0x3005;
        public const UInt16 MESSAGE_RECORD_RING = 0x3006;
        public const UInt16 MESSAGE_RECORD_RING_END = 0x3007;

        /// <summary>
        /// Fax message codes skip 0x5006 to 0x5009 and resume at 0x500A for the page start and end
        /// events.
        /// </summary>
        public const UInt16 MESSAGE_FAX_SEND_OK = 0x5000;
        public const UInt16 MESSAGE_FAX_SEND_ERROR = 0x5001;
        public const UInt16 MESSAGE_FAX_RECEIVE_OK = 0x5002;
        public const UInt16 MESSAGE_FAX_RECEIVE_ERROR = 0x5003;
        public const UInt16 MESSAGE_FAX_REMOTE_TEL_NO = 0x5004;
        public const UInt16 MESSAGE_FAX_INFORMATION = 0x5005;
        public const UInt16 MESSAGE_FAX_SEND_PAGE_END = 0x500A;
        public const UInt16 MESSAGE_FAX_RECEIVE_PAGE_END = 0x500B;
        public const UInt16 MESSAGE_FAX_SEND_PAGE_START = 0x500C;
        public const UInt16 MESSAGE_FAX_RECEIVE_PAGE_START = 0x500D;

        /// <summary>
        /// Each channel status value is a single distinct bit, from 1 up to 0x800. A status word
        /// can therefore be tested for one state with a bitwise AND, such as status &amp;
        /// CHANNEL_STATUS_PLAY.
        /// </summary>
        public const UInt16 CHANNEL_STATUS_IDLE = 1;
        public const UInt16 CHANNEL_STATUS_OPEN = 2;
        public const UInt16 CHANNEL_STATUS_PLAY = 4;
        public const UInt16 CHANNEL_STATUS_RECORD = 8;
        public const UInt16 CHANNEL_STATUS_GENERATE_DTMF = 0x10;
        public const UInt16 CHANNEL_STATUS_SEND_FSK = 0x20;
        public const UInt16 CHANNEL_STATUS_GENERATE_SIGNAL = 0x40;
        public const UInt16 CHANNEL_STATUS_DETECT_SIGNAL = 0x80;
        public const UInt16 CHANNEL_STATUS_SEND_FAX = 0x100;
        public const UInt16 CHANNEL_STATUS_RECEIVE_FAX = 0x200;
        public const UInt16 CHANNEL_STATUS_VOIP = 0x400;
        public const UInt16 CHANNEL_STATUS_AUTO_DIAL_OUT = 0x800;

        /// <summary>
        /// Per-file markers, numbered 0 to 2, for multi-file fax sending.
        /// </summary>
        public const UInt16 SEND_MULTI_FAX_FILE_TYPE_LAST = 0;
        public const UInt16 SEND_MULTI_FAX_FILE_TYPE_VALID = 1;
        public const UInt16 SEND_MULTI_FAX_FILE_TYPE_PASS = 2;


        /// <summary>
        /// Receives one message from BF_CheckMessage. The array is pinned only for the duration of
        /// each call. Word 0 holds the channel number and word 1 the message code; the remaining
        /// six words are not read here.
        /// </summary>
        private UInt16[] MessageBuffer = new UInt16[8];
        /// <summary>
        /// A loop counter kept as a field and shared by both loops in Load. Its final value after
        /// Load is TotalChannel.
        /// </summary>
        private UInt16 usLoop;

        private UInt16[] BfChannelInfoStatus = new UInt16[MAX_CHANNEL_NUM];
        /// <summary>
        /// Channel type per channel number, filled by Load from BF_GetChannelType. It has
        /// MAX_CHANNEL_NUM (128) entries, so channel numbers must stay below 128 to be stored.
        /// </summary>
        private UInt16[] BfChannelInfoChannelType = new UInt16[MAX_CHANNEL_NUM];
        /// <summary>
        /// The channel count from BF_GetTotalChannel, set in Load. It bounds the loop that opens
        /// channels.
        /// </summary>
        private UInt16 TotalChannel;

        /// <summary>
        /// Must succeed before any other library call. Load calls it first and stops, leaving the
        /// timer off, on any result other than BF_OK.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_InitializeSystem();

        /// <summary>
        /// Called once from FormClosed. Its return code is ignored because the window is already
        /// closing.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_CloseSystem();

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetTotalCard();

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GetCardSerialNo(UInt16 CardNo, char* SerialNo);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_SetCardUserID(UInt16 CardNo, char* Password, UInt16 PasseordLength, char* UserID);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GetCardUserID(UInt16 CardNo, char* Password, UInt16 PasseordLength, char* UserID);

        /// <summary>
        /// Returns the number of channels across all cards. Channel numbers passed to the
        /// per-channel calls run from 0 to this count minus one, as Load's loop uses them.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetTotalChannel();

        /// <summary>
        /// Returns one of the CHANNEL_TYPE_* values for a channel number. Load uses it to decide
        /// which channels to open.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetChannelType(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetChannelStatus(UInt16 ChannelNo);

        /// <summary>
        /// Opens a channel so the detection and playback calls can act on it. Load opens each typed
        /// channel before starting any detection on it.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_OpenChannel(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_OpenSpecialChannel(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopChannelOperate(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_CloseChannel(UInt16 ChannelNo);

        /// <summary>
        /// Copies the next pending message, if any, into the caller's UInt16 buffer and returns
        /// BF_OK when one was delivered. The timer passes a WaitTime of 0, so a call with an empty
        /// queue returns at once with a non-OK code and ends the drain loop.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_CheckMessage(UInt16 WaitTime, UInt16* MessageBuffer);

        /// <summary>
        /// Takes the same arguments as BF_CheckMessage: a wait time and a pointer to the message
        /// buffer, which must stay pinned for the call.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GetMessage(UInt16 WaitTime, UInt16* MessageBuffer);

        /// <summary>
        /// Takes a pointer to a message buffer laid out like the one BF_CheckMessage fills.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_PostMessage(UInt16* MessageBuffer);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_ListenChannel(UInt16 ChannelNo, UInt16 SourceChannel);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_UnListenChannel(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_LinkChannel(UInt16 FirstChannelNo, UInt16 SecondChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_UnLinkChannel(UInt16 FirstChannelNo, UInt16 SecondChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_UserRingOn(UInt16 ChannelNo, UInt16 RingOnTime, UInt16 RingOffTime, UInt16 TotalTimes);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_UserRingOff(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetUserPickUpTime(UInt16 TimeByMilliSecond);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_TrunkHookOff(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_TrunkHookOn(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartDetectTrunkPolarity(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopDetectTrunkPolarity(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartTrunkPickUp(UInt16 ChannelNo, UInt16 TimeByMilliSecond);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopTrunkPickUp(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_RecordAgcOn(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_RecordAgcOff(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartTimeOut(UInt16 ChannelNo, UInt16 TimeBySecond);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopTimeOut(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetTimeOutValue(UInt16 ChannelNo, UInt16 TimeBySecond);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetVoiceBufferNum(ulong MaxVoiceBufferNum);

        /// <summary>
        /// Every char* parameter in these imports is a raw pointer. The caller must pin the memory,
        /// for example with fixed, for the length of the call. A C# char is two bytes, so the
        /// native side receives UTF-16 storage.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartPlayFile(UInt16 ChannelNo, char* FileName, ulong Offset, ulong Length, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartPlayBuffer(UInt16 ChannelNo, char* Buffer, ulong Offset, Int64 Length, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_InitPlayIndexFile(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_AddPlayIndexFile(UInt16 ChannelNo, char* FileName);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartPlayIndexFile(UInt16 ChannelNo, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_InitPlayIndexBuffer();

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_AddPlayIndexBuffer(char* Buffer, ulong Length);

        /// <summary>
        /// A ref UInt16 parameter marshals as the address of a single UInt16. Passing ref table[0]
        /// hands the native side the start of a pinned array, and IndexCount tells it how many
        /// entries to read.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartPlayIndexBuffer(UInt16 ChannelNo, ref UInt16 IndexTable, UInt16 IndexCount, char StopChar);


        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartPlayCircleBuffer(UInt16 ChannelNo, char* Buffer, ulong TotalLength, char StopChar);


        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopPlayVoice(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GetPlayLength(UInt16 ChannelNo, ulong* PlayLength);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartRecordFile(UInt16 ChannelNo, char* FileName, ulong Offset, ulong Length, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartRecordBuffer(UInt16 ChannelNo, char* Buffer, ulong Offset, ulong Length, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartRecordCircleBuffer(UInt16 ChannelNo, char* Buffer, ulong TotalLength, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopRecordVoice(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GetRecordLength(UInt16 ChannelNo, ulong* RecordLength);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartPlayAdpcmFile(UInt16 ChannelNo, char* FileName, ulong Offset, ulong Length, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartRecordAdpcmFile(UInt16 ChannelNo, char* FileName, ulong Offset, ulong Length, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetVoiceType(UInt16 ChannelNo, UInt16 VoiceType);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetPlayVoiceType(UInt16 ChannelNo, UInt16 VoiceType);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetRecordVoiceType(UInt16 ChannelNo, UInt16 VoiceType);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartPlayFileByVoiceType(UInt16 ChannelNo, char* FileName, ulong Offset, ulong Length, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartRecordFileByVoiceType(UInt16 ChannelNo, char* FileName, ulong Offset, ulong Length, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetPlayVoiceFileType(UInt16 ChannelNo, UInt16 FileType);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetRecordVoiceFileType(UInt16 ChannelNo, UInt16 FileType);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartPlayFileByFileType(UInt16 ChannelNo, char* FileName, ulong Offset, ulong Length, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartRecordFileByFileType(UInt16 ChannelNo, char* FileName, ulong Offset, ulong Length, char StopChar);

        /// <summary>
        /// Load starts key-tone detection on every opened channel with SmartLevel 3, passed as it
        /// stands. Key presses then arrive as MESSAGE_HAVE_DTMF.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartDetectDTMF(UInt16 ChannelNo, UInt16 SmartLevel);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopDetectDTMF(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_ClearDTMFBuffer(UInt16 ChannelNo);

        /// <summary>
        /// Copies up to DTMFCount detected keys into DTMFKey. The timer asks for one key per
        /// MESSAGE_HAVE_DTMF message and writes it into a 64-char buffer.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GetDTMFKey(UInt16 ChannelNo, UInt16 DTMFCount, char* DTMFKey);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_CheckHitDTMF(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GenerateDTMFString(UInt16 ChannelNo, char* DTMFString);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_AutoDialOut(UInt16 ChannelNo, char* DTMFString);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_AutoDialOutWithHello(UInt16 ChannelNo, char* DTMFString);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_AutoDialOutWithPole(UInt16 ChannelNo, char* DTMFString);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_AutoDialOutWithoutDialToneWithHello(UInt16 ChannelNo, UInt16 WaitTimeBySecond, char* DTMFString);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_AutoDialOutWithHelloNoColorRing(UInt16 ChannelNo, char* DTMFString);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartGenerateSignal(UInt16 ChannelNo, UInt16 Frequency0, UInt16 Frequency1, UInt16 OnTime, UInt16 OffTime, UInt16 TotalTimes, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopGenerateSignal(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetDetectToneInfo(UInt16 ChannelNo, ref UInt16 ToneInfo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetDetectToneFrequency(UInt16 ChannelNo, UInt16 Frequency);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetDetectDialToneFrequency(UInt16 ChannelNo, UInt16 Frequency);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetDetectBackToneFrequency(UInt16 ChannelNo, UInt16 Frequency);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetDetectBusyToneFrequency(UInt16 ChannelNo, UInt16 Frequency);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartDetectDialTone(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopDetectDialTone(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartDetectBackTone(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartDetectBackToneStop(UInt16 ChannelNo, UInt16 StopTimeByMs);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopDetectBackToneStop(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopDetectBackTone(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartDetectBusyTone(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopDetectBusyTone(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartDetectToneData(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopDetectToneData(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartDetectHelloVoice(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopDetectHelloVoice(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetDetectHelloVoiceThreshold(UInt16 ChannelNo, UInt16 ThresholdValue);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartDetectSilence(UInt16 ChannelNo, UInt16 ThresholdValue);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopDetectSilence(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetSpecialSignalFrequency(UInt16 ChannelNo, UInt16 Frequency);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartDetectSpecialSignal(UInt16 ChannelNo, UInt16 TimeByMilliSecond);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopDetectSpecialSignal(UInt16 ChannelNo);

        /// <summary>
        /// Load starts this FSK caller ID detection, along with DTMF caller ID detection, so that
        /// either signalling form produces a message.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartDetectCallerID(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopDetectCallerID(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GetRawFskCallerID(UInt16 ChannelNo, char* CallerIDString);

        /// <summary>
        /// Fills three caller-supplied buffers with the date and time, the number and the name. The
        /// timer passes three 128-char buffers, each pinned in the same fixed statement.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GetFskCallerID(UInt16 ChannelNo, char* DateTime, char* TelNo, char* Name);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_SendFskCallerID(UInt16 ChannelNo, char* DateTime, char* TelNo);

        /// <summary>
        /// Paired with BF_SetDtmfCallerIDType in Load. Its results arrive as MESSAGE_HAVE_CID_DTMF
        /// and are read with BF_GetDtmfCallerID.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartDetectDtmfCallerID(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopDetectDtmfCallerID(UInt16 ChannelNo);

        /// <summary>
        /// Writes the DTMF caller number into TelNo. The timer turns the result into a string that
        /// ends at the first null char.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GetDtmfCallerID(UInt16 ChannelNo, char* TelNo);

        /// <summary>
        /// Load passes 1 and 2 for the type and ring count, as they stand, after starting DTMF
        /// caller ID detection.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetDtmfCallerIDType(UInt16 ChannelNo, UInt16 DtmfCallerIDType, UInt16 DtmfCallerIDRingCount);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartSendFsk(UInt16 ChannelNo, UInt16 SeizureFlag, char* Buffer, UInt16 Count);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopSendFsk(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartDetectFsk(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopDetectFsk(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GetFskData(UInt16 ChannelNo, char* Buffer, UInt16 Count);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_ConferenceAddMember(UInt16 ChannelNo, UInt16 Mode, UInt16 Group);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_ConferenceDelMember(UInt16 ChannelNo, UInt16 Mode, UInt16 Group);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_ConferenceAddMemberWithGain(UInt16 ChannelNo, UInt16 Group, Int16 Gain);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_InitTTS();

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_CloseTTS();

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_TTSFileToFile(char* TextFileName, char* VoiceFileName);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_TTSBufferToBuffer(char* TextBuffer, ulong TextCount, char* VoiceBuffer, ulong* VoiceCount);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_TTSBufferToFile(char* TextBuffer, ulong TextCount, char* VoiceFileName);


        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_AlawToWave(char* AlawFileName, char* WaveFileName);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_WaveToAlaw(char* WaveFileName, char* AlawFileName);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_AlawToAdpcm(char* AlawFileName, char* AdpcmFileName);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_AdpcmToAlaw(char* AdpcmFileName, char* AlawFileName);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_G711ToG726(char* G711FileName, char* G726FileName, UInt16 G726VoiceType);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_G726ToG711(char* G726FileName, UInt16 G726VoiceType, char* G711FileName);

        /// <summary>
        /// Packet reads and writes take a bare buffer pointer with no length, so the buffer must be
        /// as large as the packet the library moves.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_ReadVoicePacket(UInt16 ChannelNo, char* Buffer);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_WriteVoicePacket(UInt16 ChannelNo, char* Buffer);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetTotalResource();

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetResourceType(UInt16 ResourceNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_OpenResource(UInt16 ResourceNo, UInt16 ResourceType);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_CloseResource(UInt16 FaxChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_BindResource(UInt16 ChannelNo, UInt16 ResourceNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_FreeResource(UInt16 ChannelNo, UInt16 ResourceNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_InitFaxFunction();

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_CloseFaxFunction();

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_SetFaxLocalTelNo(UInt16 ChannelNo, char* LocalTelNo);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GetFaxRemoteTelNo(UInt16 ChannelNo, char* RemoteTelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetFaxInformation(UInt16 ChannelNo, ref UInt16 FaxInformation);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetFaxPageNo(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_SendFaxTxtBuffer(UInt16 ChannelNo, char* TxtBuffer, UInt16 BufferCount);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_SendFaxTxtFile(UInt16 ChannelNo, char* FileName);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_SendBitFaxFile(UInt16 ChannelNo, char* FileName);


        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_SendTiffFaxFile(UInt16 ChannelNo, char* FileName);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_ReceiveBitFaxFile(UInt16 ChannelNo, char* FileName);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_ReceiveTiffFaxFile(UInt16 ChannelNo, char* FileName);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopFaxOperate(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_SendMultiBitFaxFile(UInt16 ChannelNo, char* Directory, char* FileName);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetFaxResolution(UInt16 ChannelNo, UInt16 FaxResolution);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetFaxResolution(UInt16 ChannelNo, ref UInt16 FaxResolution);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetFaxSendHeaderFlag(UInt16 ChannelNo, UInt16 FaxSendHeaderFlag);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_SetFaxHeader(UInt16 ChannelNo, char* FaxFrom, char* FaxTo, char* FaxNo, char* FaxSubject, char* DateTime);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_SendBitFaxFileWithPageNo(UInt16 ChannelNo, UInt16 StartPageNo, UInt16 EndPageNo, char* FileName);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_SendTiffFaxFileWithPageNo(UInt16 ChannelNo, UInt16 StartPageNo, UInt16 EndPageNo, char* FileName);


        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_TiffToBitFax(char* TiffFile, char* BitFaxFile);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_BitFaxToTiff(char* BitFaxFile, char* TiffFile);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetFaxMaxRate(UInt16 ChannelNo, UInt16 FaxMaxRate);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartVoipOperate(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopVoipOperate(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_ReadVoipPacket(UInt16 ChannelNo, char* Buffer);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_WriteVoipPacket(UInt16 ChannelNo, char* Buffer);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetRecordVolumeGain(UInt16 ChannelNo, UInt16 VolumeGain);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetRecordVolumeGain(UInt16 ChannelNo, ref UInt16 VolumeGain);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetPlayVolumeGain(UInt16 ChannelNo, UInt16 VolumeGain);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetPlayVolumeGain(UInt16 ChannelNo, ref UInt16 VolumeGain);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_LinkVoiceAndVoIP(UInt16 ChannelNo, UInt16 ResourceNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_UnLinkVoiceAndVoIP(UInt16 ChannelNo, UInt16 ResourceNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetVoipCodecType(UInt16 ResourceNo, UInt16 CodecType);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BFTTS_SysInit();

        /// <summary>
        /// This is the only import here with a void return, so it reports no status code.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern void BFTTS_SysRelease();

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BFTTS_TextFiletoVoiceFile(char* szTextFileName, char* szVoiceFileName);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BFTTS_TextFiletoVoiceBuffer(char* szTextFileName, char* szVoiceBuffer);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BFTTS_TextBuffertoVoiceFile(char* szTextBuffer, char* szVoiceFileName);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BFTTS_TextBuffertoVoiceBuffer(char* szTextBuffer, char* szVoiceBuffer);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BFTTS_SetSpeechSpeed(Int32 nSpeed);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BFTTS_SetSpeechVolume(Int32 nVolume);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BFTTS_SetSpeechPitchBaseLine(Int32 nPitchBaseLine);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartPlayColorBackground(UInt16 ChannelNo, char* FileName, ulong Offset, ulong Length, char StopChar, Int16 VoiceVolume);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopPlayColorBackground(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetLastErrorCode();

        [DllImport("BfVoice.dll")]

        private static extern string BF_GetLastErrorString();

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetGenerateDtmfTime(UInt16 ChannelNo, UInt16 OnTime, UInt16 OffTime);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetDetectBusyTone2Parameter(UInt16 ChannelNo, UInt16 BusyToneMaxTotalTime, UInt16 BusyToneMinTotalTime, UInt16 BusyToneRatio, UInt16 BusyToneErrorBetweenTwo, UInt16 BusyToneTotalTimes);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetDetectDualBusyToneFrequency(UInt16 ChannelNo, UInt16 Frequency1, UInt16 Frequency2);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartMixVoice(UInt16 FirstChannelNo, UInt16 SecondChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopMixVoice(UInt16 FirstChannelNo, UInt16 SecondChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_MixVoiceFile(char* FirstFileName, char* SecondFileName, char* TargetFileName, UInt16 MixFlag);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartDetectThreeAsrerisk(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopDetectThreeAsrerisk(UInt16 ChannelNo);

        /// <summary>
        /// FileInfo is passed by reference as one UInt16 and FileCount gives how many entries the
        /// native side reads from that address onward.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SendMultiTiffFaxFile(UInt16 ChannelNo, ref UInt16 FileInfo, UInt16 FileCount);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GetFaxLength(UInt16 ChannelNo, ulong* FaxLength);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_TiffFileGetTotalPage(char* SourceFile, ref UInt16 TotalPage);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GetTiffFileFillOrder(char* TiffFileName, ref UInt16 FillOrder);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GetTiffFileResolution(char* TiffFileName, ref UInt16 FaxResolution);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_TextFileToTiffFile(char* TextFile, char* TiffFile, UInt16 FaxResolution);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_TiffFileLowResolutionToHighResolution(char* SourceFile, char* TargetFile);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_TiffFileHighResolutionToLowResolution(char* SourceFile, char* TargetFile);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_TiffFileChangeFillOrder(char* SourceFile, char* TargetFile);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_BmpFileToTiffFile(char* BmpFile, char* TiffFile);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_SetFaxPrinterFileName(char* FaxFileName);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_GetFaxPrinterFileName(char* FaxFileName);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetFaxPrinterPageNo(ref UInt16 PageNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetFaxPrinterStartFlag();

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetFaxPrinterEndFlag();

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_SetFaxPrinterApplicationExe(char* ApplicationExe);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartPlayFileByFileTypeForConference(UInt16 GroupNo, char* FileName, ulong Offset, ulong Length, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartRecordFileByFileTypeForConference(UInt16 GroupNo, char* FileName, ulong Offset, ulong Length, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopPlayVoiceForConference(UInt16 GroupNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopRecordVoiceForConference(UInt16 GroupNo);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_UserRingOnWithDtmfCallerID(UInt16 ChannelNo, char* TelNo);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_UserRingOnWithFskCallerID(UInt16 ChannelNo, char* DateTime, char* TelNo);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_StartPlayFileByFileTypeForMixVoice(UInt16 ChannelNo, char* FileName, ulong Offset, ulong Length, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartPlayIndexFileForMixVoice(UInt16 ChannelNo, char StopChar);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopPlayVoiceForMixVoice(UInt16 ChannelNo);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_ControlLed(UInt16 CardNo, UInt16 LedNo, UInt16 LightFlag);

        /// <summary>
        /// Address and Length are bytes, so both range from 0 to 255. DataBuffer must hold at least
        /// Length bytes.
        /// </summary>
        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_WriteUserDataToUSB(UInt16 CardNo, byte Address, byte Length, char* DataBuffer);

        [DllImport("BfVoice.dll")]

        private static extern unsafe UInt16 BF_ReadUserDataFromUSB(UInt16 CardNo, byte Address, byte Length, char* DataBuffer);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetLineHookVoltage(UInt16 ChannelNo, UInt16 HookOnVoltage, UInt16 HookOffVoltage);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetLineCurrentVoltage(UInt16 ChannelNo, ref UInt16 VoltageValue);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_GetLineVoltagePolarity(UInt16 ChannelNo, ref UInt16 PolarityValue);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_SetUsbCardListenType(UInt16 UsbCardListenType);


        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StartAuxTimeOut(UInt16 ChannelNo, UInt16 TimeBySecond);

        [DllImport("BfVoice.dll")]

        private static extern UInt16 BF_StopAuxTimeOut(UInt16 ChannelNo);

        /// <summary>
        /// InitializeComponent creates the 10 ms timer, which stays disabled until Load enables it,
        /// and the docked list box. It also wires the Load, FormClosed and Tick handlers.
        /// </summary>
        public BfVoiceDemo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shuts the library down when the window closes, whether or not Load managed to initialise
        /// it.
        /// </summary>
        private void BfVoiceDemo_FormClosed(object sender, FormClosedEventArgs e)
        {
            BF_CloseSystem();
        }

        /// <summary>
        /// Initialises the library, then opens and arms each typed channel. The timer is enabled
        /// only at the end, so polling never starts unless initialisation returned BF_OK.
        /// </summary>
        private void BfVoiceDemo_Load(object sender, EventArgs e)
        {
            UInt16 RetVal = 0;
            RetVal = BF_InitializeSystem();

            // On failure the method returns before any channel is opened and before the timer is
            // enabled, so the form shows an empty list.
            if (RetVal != BF_OK)
            {
                MessageBox.Show("Initialize FenvaLor Voice Card Failure");
                return;
            }

            for (usLoop = 0; usLoop < TotalChannel; usLoop++)
            {
                BfChannelInfoStatus[usLoop] = 0;
                BfChannelInfoChannelType[usLoop] = 0;
            }

            // Channel numbers 0 to TotalChannel - 1 are walked below. For example, a count of 8
            // opens channels 0 through 7, minus any whose type is NONE.
            TotalChannel = BF_GetTotalChannel();

            for (usLoop = 0; usLoop < TotalChannel; usLoop++)
            {
                // The type is stored for every channel number, including those of type NONE,
                // before the check below.
                BfChannelInfoChannelType[usLoop] = BF_GetChannelType(usLoop);

                // Channels of type NONE are neither opened nor armed.
                if (BfChannelInfoChannelType[usLoop] == CHANNEL_TYPE_NONE)
                    continue;

                // The return codes of the open and detection calls are not checked, so a channel
                // that fails here simply produces no messages.
                BF_OpenChannel(usLoop);
                // The order matters: the channel is opened first, then key-tone detection, DTMF
                // caller ID detection with its settings, and FSK caller ID detection.
                BF_StartDetectDTMF(usLoop, 3);
                BF_StartDetectDtmfCallerID(usLoop);
                BF_SetDtmfCallerIDType(usLoop, 1, 2);
                BF_StartDetectCallerID(usLoop);
            }

            // Enabling the timer after every channel is armed means the first tick already sees
            // messages from all channels.
            BfVoiceDemoTimer.Enabled = true;
        }

        /// <summary>
        /// Runs every 10 ms on the UI thread and empties the library's queue in one pass. It reads
        /// each message and appends a line for key presses and for both caller ID forms.
        /// </summary>
        private void BfVoiceDemoTimer_Tick(object sender, EventArgs e)
        {
            UInt16 RetVal = 0;
            UInt16 ChannelNo = 0;
            // Buffers are allocated fresh on each tick, so they start filled with null chars. They
            // are reused for every message handled within the same tick.
            char[] DTMFKey = new char[MAX_DTMF_NUM];
            char[] DateTime = new char[MAX_CID_NUM];
            char[] TelNo = new char[MAX_CID_NUM];
            char[] Name = new char[MAX_CID_NUM];

            unsafe
            {
                // Keeps pulling messages until BF_CheckMessage reports none left. A burst of
                // messages is therefore handled in one tick rather than one per tick.
                while (true)
                {
                    // Pins MessageBuffer only for the native call. The code reads the array
                    // afterwards through normal managed indexing.
                    fixed (UInt16* pMessageBuffer = MessageBuffer)
                    {
                        // A WaitTime of 0 makes the call return immediately, so the UI thread does
                        // not block when the queue is empty.
                        RetVal = BF_CheckMessage(0, pMessageBuffer);
                    }
                    // Any non-OK result, including an empty queue, ends this tick's drain. The
                    // next tick tries again.
                    if (RetVal != BF_OK)
                        break;

                    // Word 0 is the channel number the message belongs to, and word 1 is its
                    // MESSAGE_* code.
                    ChannelNo = MessageBuffer[0];
                    // Messages with codes not listed here, such as tone or hook events, are
                    // consumed by BF_CheckMessage and then dropped without output.
                    switch (MessageBuffer[1])
                    {
                        case MESSAGE_HAVE_DTMF:
                            // Pins DTMFKey so the library can write the key into it.
                            fixed (char* pDTMFKey = DTMFKey)
                            {
                                BF_GetDTMFKey(ChannelNo, 1, pDTMFKey);
                                // The string(char*) constructor reads chars up to the first null,
                                // so a single key written into a zeroed buffer yields a
                                // one-character string.
                                BfVoiceDemoListBox.Items.Add("Channel " + ChannelNo + " DTMF: " + new string(pDTMFKey));
                            }
                            break;
                        case MESSAGE_HAVE_CID_DTMF:
                            // The number is written into TelNo, which is shared with the FSK case
                            // within the same tick.
                            fixed (char* pTelNo = TelNo)
                            {
                                BF_GetDtmfCallerID(ChannelNo, pTelNo);
                                BfVoiceDemoListBox.Items.Add("Channel " + ChannelNo + " Caller ID: " + new string(pTelNo));
                            }
                            break;
                        case MESSAGE_HAVE_CID_FSK:
                            // Pins all three buffers at once, because BF_GetFskCallerID writes
                            // into each of them in one call.
                            fixed (char* pDateTime = DateTime, pTelNo = TelNo, pName = Name)
                            {
                                BF_GetFskCallerID(ChannelNo, pDateTime, pTelNo, pName);
                                // The line shows the number first, then the date and time, then
                                // the name, each cut at its first null char.
                                BfVoiceDemoListBox.Items.Add("Channel " + ChannelNo + " Caller ID: " + new string(pTelNo) + " " + new string(pDateTime) + " " + new string(pName));
                            }
                            break;
                    }
                }
            }
        }
    }
}
