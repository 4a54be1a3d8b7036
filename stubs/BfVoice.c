/*
 * Stand-in for BfVoice.dll, the driver library of the telephony voice card, which these
 * machines lack. It simulates a card for src/BfVoiceDemo.cs and holds only the functions that
 * the form calls. The build compiles it with gcc into libBfVoice.so beside BfVoiceDemo.exe,
 * where Mono loads it for [DllImport("BfVoice.dll")]. A char* of the form is a uint16_t* here:
 * UTF-16 code units ended by a 0.
 *
 * BF_InitializeSystem reads its settings from the environment:
 *   BFVOICE_CHANNELS  the card's channel types, comma-separated (0 none, 1 user, 2 trunk,
 *                     3 record, 4 special), e.g. 1,0,2; unset or empty means no card
 *   BFVOICE_EVENTS    a text file of what happens on the lines, one event a line, read as
 *                     BF_CheckMessage is called:
 *                       CHANNEL DTMF KEY
 *                       CHANNEL CID_DTMF TELNO
 *                       CHANNEL CID_FSK DATETIME TELNO NAME
 *   BFVOICE_LOG       where set, each call is appended to this file as one line
 */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define BF_OK 0
#define BF_ERROR 0xffff
#define BF_ERROR_NO_INITIALIZE_CARD 0xfffe
#define BF_ERROR_CHANNEL_NO_ERROR 0xfffd
#define BF_ERROR_NO_OPEN_CHANNEL 0xfffc

#define MAX_CHANNEL_NUM 128
#define MAX_DTMF_NUM 64
#define MAX_CID_NUM 128

#define CHANNEL_TYPE_NONE 0

#define MESSAGE_HAVE_CID_FSK 0
#define MESSAGE_HAVE_CID_DTMF 1
#define MESSAGE_HAVE_DTMF 2

typedef struct
{
    uint16_t Type, Open, DetectDtmf, DetectDtmfCallerID, DetectCallerID;
    char Keys[MAX_DTMF_NUM]; /* the keys waiting, ended by a 0 */
    char DtmfTelNo[MAX_CID_NUM];
    char FskDateTime[MAX_CID_NUM], FskTelNo[MAX_CID_NUM], FskName[MAX_CID_NUM];
} Channel;

static Channel Channels[MAX_CHANNEL_NUM];
static uint16_t TotalChannel;
static char EventsPath[4096], LogPath[4096];
static FILE *Events;
static long EventsOffset;

/* Appends "Name(arg, ...) = RetVal" to the log and returns RetVal. */
static uint16_t Log(uint16_t RetVal, const char *Name, int Count, ...)
{
    FILE *File;
    va_list Args;
    int i;

    if (!LogPath[0] || !(File = fopen(LogPath, "a")))
        return RetVal;
    fprintf(File, "%s(", Name);
    va_start(Args, Count);
    for (i = 0; i < Count; i++)
        fprintf(File, i ? ", %d" : "%d", va_arg(Args, int));
    va_end(Args);
    fprintf(File, ") = %d\n", RetVal);
    fclose(File);
    return RetVal;
}

static void ReadSetting(char *Value, size_t Size, const char *Name)
{
    const char *Setting = getenv(Name);
    snprintf(Value, Size, "%s", Setting ? Setting : "");
}

static uint16_t CheckOpen(uint16_t ChannelNo)
{
    if (ChannelNo >= TotalChannel)
        return BF_ERROR_CHANNEL_NO_ERROR;
    return Channels[ChannelNo].Open ? BF_OK : BF_ERROR_NO_OPEN_CHANNEL;
}

static void CopyOut(uint16_t *Target, const char *Source)
{
    while ((*Target++ = (unsigned char)*Source++))
        ;
}

uint16_t BF_InitializeSystem(void)
{
    const char *Types = getenv("BFVOICE_CHANNELS");
    char *End;

    if (Events)
        fclose(Events);
    Events = NULL;
    EventsOffset = 0;
    memset(Channels, 0, sizeof Channels);
    TotalChannel = 0;
    ReadSetting(EventsPath, sizeof EventsPath, "BFVOICE_EVENTS");
    ReadSetting(LogPath, sizeof LogPath, "BFVOICE_LOG");
    while (Types && *Types && TotalChannel < MAX_CHANNEL_NUM)
    {
        Channels[TotalChannel++].Type = (uint16_t)strtoul(Types, &End, 10);
        Types = *End == ',' ? End + 1 : NULL;
    }
    return Log(TotalChannel ? BF_OK : BF_ERROR_NO_INITIALIZE_CARD, "BF_InitializeSystem", 0);
}

uint16_t BF_CloseSystem(void)
{
    uint16_t i;

    for (i = 0; i < TotalChannel; i++)
        Channels[i] = (Channel){ .Type = Channels[i].Type };
    if (Events)
        fclose(Events);
    Events = NULL;
    EventsPath[0] = 0;
    return Log(BF_OK, "BF_CloseSystem", 0);
}

uint16_t BF_GetTotalChannel(void)
{
    return Log(TotalChannel, "BF_GetTotalChannel", 0);
}

uint16_t BF_GetChannelType(uint16_t ChannelNo)
{
    return Log(ChannelNo < TotalChannel ? Channels[ChannelNo].Type : BF_ERROR_CHANNEL_NO_ERROR,
               "BF_GetChannelType", 1, ChannelNo);
}

uint16_t BF_OpenChannel(uint16_t ChannelNo)
{
    uint16_t RetVal = BF_ERROR_CHANNEL_NO_ERROR;

    if (ChannelNo < TotalChannel && Channels[ChannelNo].Type != CHANNEL_TYPE_NONE)
    {
        Channels[ChannelNo].Open = 1;
        RetVal = BF_OK;
    }
    return Log(RetVal, "BF_OpenChannel", 1, ChannelNo);
}

uint16_t BF_StartDetectDTMF(uint16_t ChannelNo, uint16_t SmartLevel)
{
    uint16_t RetVal = CheckOpen(ChannelNo);

    if (RetVal == BF_OK)
        Channels[ChannelNo].DetectDtmf = 1;
    return Log(RetVal, "BF_StartDetectDTMF", 2, ChannelNo, SmartLevel);
}

uint16_t BF_StartDetectDtmfCallerID(uint16_t ChannelNo)
{
    uint16_t RetVal = CheckOpen(ChannelNo);

    if (RetVal == BF_OK)
        Channels[ChannelNo].DetectDtmfCallerID = 1;
    return Log(RetVal, "BF_StartDetectDtmfCallerID", 1, ChannelNo);
}

uint16_t BF_SetDtmfCallerIDType(uint16_t ChannelNo, uint16_t DtmfCallerIDType, uint16_t DtmfCallerIDRingCount)
{
    return Log(CheckOpen(ChannelNo), "BF_SetDtmfCallerIDType", 3, ChannelNo, DtmfCallerIDType, DtmfCallerIDRingCount);
}

uint16_t BF_StartDetectCallerID(uint16_t ChannelNo)
{
    uint16_t RetVal = CheckOpen(ChannelNo);

    if (RetVal == BF_OK)
        Channels[ChannelNo].DetectCallerID = 1;
    return Log(RetVal, "BF_StartDetectCallerID", 1, ChannelNo);
}

/* Reads the events file on from where the last call stopped, up to the first event that the
 * card was set to detect; a line not yet ended by a newline waits for the next call. */
uint16_t BF_CheckMessage(uint16_t WaitTime, uint16_t *MessageBuffer)
{
    char Line[1024], Kind[16], First[MAX_CID_NUM], Second[MAX_CID_NUM], Third[MAX_CID_NUM];
    unsigned ChannelNo;
    uint16_t Message;
    size_t KeyCount;
    Channel *Ch;
    int Fields;

    if (!Events && EventsPath[0])
        Events = fopen(EventsPath, "r");
    if (Events)
        fseek(Events, EventsOffset, SEEK_SET);
    while (Events && fgets(Line, sizeof Line, Events) && strchr(Line, '\n'))
    {
        EventsOffset = ftell(Events);
        Fields = sscanf(Line, "%u %15s %127s %127s %127[^\r\n]", &ChannelNo, Kind, First, Second, Third);
        if (Fields < 3 || ChannelNo >= TotalChannel || !Channels[ChannelNo].Open)
            continue;
        Ch = &Channels[ChannelNo];
        if (!strcmp(Kind, "DTMF") && Ch->DetectDtmf)
        {
            KeyCount = strlen(Ch->Keys);
            if (KeyCount < MAX_DTMF_NUM - 1)
            {
                Ch->Keys[KeyCount] = First[0];
                Ch->Keys[KeyCount + 1] = 0;
            }
            Message = MESSAGE_HAVE_DTMF;
        }
        else if (!strcmp(Kind, "CID_DTMF") && Ch->DetectDtmfCallerID)
        {
            strcpy(Ch->DtmfTelNo, First);
            Message = MESSAGE_HAVE_CID_DTMF;
        }
        else if (!strcmp(Kind, "CID_FSK") && Fields == 5 && Ch->DetectCallerID)
        {
            strcpy(Ch->FskDateTime, First);
            strcpy(Ch->FskTelNo, Second);
            strcpy(Ch->FskName, Third);
            Message = MESSAGE_HAVE_CID_FSK;
        }
        else
            continue;
        MessageBuffer[0] = (uint16_t)ChannelNo;
        MessageBuffer[1] = Message;
        return Log(BF_OK, "BF_CheckMessage", 1, WaitTime);
    }
    return Log(BF_ERROR, "BF_CheckMessage", 1, WaitTime);
}

uint16_t BF_GetDTMFKey(uint16_t ChannelNo, uint16_t DTMFCount, uint16_t *DTMFKey)
{
    uint16_t RetVal = CheckOpen(ChannelNo), i = 0;
    char *Keys;

    if (RetVal == BF_OK)
    {
        Keys = Channels[ChannelNo].Keys;
        for (; i < DTMFCount && Keys[i]; i++)
            DTMFKey[i] = (unsigned char)Keys[i];
        DTMFKey[i] = 0;
        memmove(Keys, Keys + i, strlen(Keys + i) + 1);
    }
    return Log(RetVal, "BF_GetDTMFKey", 2, ChannelNo, DTMFCount);
}

uint16_t BF_GetDtmfCallerID(uint16_t ChannelNo, uint16_t *TelNo)
{
    uint16_t RetVal = CheckOpen(ChannelNo);

    if (RetVal == BF_OK)
        CopyOut(TelNo, Channels[ChannelNo].DtmfTelNo);
    return Log(RetVal, "BF_GetDtmfCallerID", 1, ChannelNo);
}

uint16_t BF_GetFskCallerID(uint16_t ChannelNo, uint16_t *DateTime, uint16_t *TelNo, uint16_t *Name)
{
    uint16_t RetVal = CheckOpen(ChannelNo);

    if (RetVal == BF_OK)
    {
        CopyOut(DateTime, Channels[ChannelNo].FskDateTime);
        CopyOut(TelNo, Channels[ChannelNo].FskTelNo);
        CopyOut(Name, Channels[ChannelNo].FskName);
    }
    return Log(RetVal, "BF_GetFskCallerID", 1, ChannelNo);
}
