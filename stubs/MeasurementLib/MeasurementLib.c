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
