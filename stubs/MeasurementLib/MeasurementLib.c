/* Stand-in for the device software's MeasurementLib.dll, used only by the tests on Linux: it keeps what the program sets and answers from it. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar16;

/* A BSTR as Mono allocates and frees it off Windows: a byte length before UTF-16 text. */
static wchar16 *make_bstr(const wchar16 *text)
{
    size_t length = 0;
    while (text && text[length])
        length++;
    char *block = malloc(4 + (length + 1) * sizeof(wchar16));
    *(uint32_t *)block = (uint32_t)(length * sizeof(wchar16));
    wchar16 *bstr = (wchar16 *)(block + 4);
    if (length)
        memcpy(bstr, text, length * sizeof(wchar16));
    bstr[length] = 0;
    return bstr;
}

static wchar16 *copy_text(const wchar16 *text)
{
    size_t length = 0;
    while (text && text[length])
        length++;
    wchar16 *copy = calloc(length + 1, sizeof(wchar16));
    if (length)
        memcpy(copy, text, length * sizeof(wchar16));
    return copy;
}

/* Vehicle properties, by property id; the stand-in keeps one vehicle for every session. */
#define VEHICLE_PROPERTY_COUNT 64
static wchar16 *vehicle_strings[VEHICLE_PROPERTY_COUNT];
static uint32_t vehicle_numbers[VEHICLE_PROPERTY_COUNT];
static float vehicle_floats[VEHICLE_PROPERTY_COUNT];
static uint32_t vehicle_request_session;

void VMMController_Vehicle_SetStringProperty(uint32_t id, const wchar16 *value)
{
    if (id >= VEHICLE_PROPERTY_COUNT)
        return;
    free(vehicle_strings[id]);
    vehicle_strings[id] = copy_text(value);
}

void VMMController_Vehicle_GetStringProperty(uint32_t session, uint32_t id, wchar16 **value)
{
    vehicle_request_session = session;
    *value = make_bstr(id < VEHICLE_PROPERTY_COUNT ? vehicle_strings[id] : NULL);
}

void VMMController_Vehicle_SetEnumProperty(uint32_t id, uint32_t value)
{
    if (id < VEHICLE_PROPERTY_COUNT)
        vehicle_numbers[id] = value;
}

void VMMController_Vehicle_GetEnumProperty(uint32_t session, uint32_t id, uint32_t *value)
{
    vehicle_request_session = session;
    *value = id < VEHICLE_PROPERTY_COUNT ? vehicle_numbers[id] : 0;
}

void VMMController_Vehicle_SetFloatProperty(uint32_t id, float value)
{
    if (id < VEHICLE_PROPERTY_COUNT)
        vehicle_floats[id] = value;
}

void VMMController_Vehicle_GetFloatProperty(uint32_t session, uint32_t id, float *value)
{
    vehicle_request_session = session;
    *value = id < VEHICLE_PROPERTY_COUNT ? vehicle_floats[id] : 0;
}

/* Every property set is kept already. */
void VMMController_Vehicle_SaveState(void)
{
}

/* The status of the last property request: 0 (success) for a known session, 1 for another. */
void VMMController_Vehicle_GetStatus(uint32_t *status)
{
    *status = vehicle_request_session == 0 ? 0 : 1;
}

/* Record settings per owner tool, and the owner recording now (0 for none). */
#define OWNER_COUNT 8
static struct
{
    uint32_t type, precision;
    double start, length;
    int32_t auto_save, beep;
} record_settings[OWNER_COUNT];
static int32_t recording_owner;
static void *record_status_callback;

void VMMController_SetRecordSettings(uint32_t owner, uint32_t type, double start, double length, uint32_t precision, int32_t auto_save, int32_t beep)
{
    if (owner >= OWNER_COUNT)
        return;
    record_settings[owner].type = type;
    record_settings[owner].start = start;
    record_settings[owner].length = length;
    record_settings[owner].precision = precision;
    record_settings[owner].auto_save = auto_save;
    record_settings[owner].beep = beep;
}

void VMMController_GetRecordSettings(uint32_t owner, uint32_t *type, double *start, double *length, uint32_t *precision, int32_t *auto_save, int32_t *beep)
{
    if (owner >= OWNER_COUNT)
        return;
    *type = record_settings[owner].type;
    *start = record_settings[owner].start;
    *length = record_settings[owner].length;
    *precision = record_settings[owner].precision;
    *auto_save = record_settings[owner].auto_save;
    *beep = record_settings[owner].beep;
}

void VMMController_InstallRecordStatusEventCallback(void *callback)
{
    record_status_callback = callback;
}

/* One recording at a time. */
void VMMController_CanRecordingStart(uint32_t owner, int32_t *can_start)
{
    *can_start = recording_owner == 0;
}

void VMMController_RecordOn(int32_t owner)
{
    recording_owner = owner;
}

void VMMController_RecordOff(int32_t owner)
{
    if (recording_owner == owner)
        recording_owner = 0;
}

/* Playback: the block-loaded callback of each session; positioning loads a window of blocks. */
#define SESSION_COUNT 16
#define LOADED_BLOCK_WINDOW 16
typedef void (*data_block_loaded_callback)(uint32_t result, uint64_t requested, uint64_t response, uint64_t timestamp_us, uint32_t session);
static data_block_loaded_callback block_loaded_callbacks[SESSION_COUNT];

void VMMPlaybackController_InstallDataBlockLoadedCallback(uint32_t session, data_block_loaded_callback callback)
{
    if (session < SESSION_COUNT)
        block_loaded_callbacks[session] = callback;
}

void VMMPlaybackController_PositionToBlockId(uint32_t session, uint64_t block, uint32_t clear_cache)
{
    if (session >= SESSION_COUNT || !block_loaded_callbacks[session])
        return;
    for (uint64_t loaded = block; loaded < block + LOADED_BLOCK_WINDOW; loaded++)
        block_loaded_callbacks[session](0, block, loaded, loaded * 1000, session);
}

/* A block's data: its timestamp and status; the stand-in holds no samples. Only the leading
   parameters are declared; the rest are left as the caller set them. */
void VMMPlaybackController_GetDataBlockById(uint32_t mask, uint32_t session, uint64_t block, uint64_t *timestamp_us,
                                            uint32_t desired, uint32_t zoom_start, uint32_t zoom_end, uint32_t *status)
{
    *timestamp_us = block * 1000;
    *status = session < SESSION_COUNT && block_loaded_callbacks[session] ? 0 : 17;
}
