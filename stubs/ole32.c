/* Stand-in for Windows' ole32 and an installed ASIO driver: CoCreateInstance makes a driver
   for the CLSID {0000a510-IIII-OOOO-0000-000000000000}, with IIII inputs and OOOO outputs. */
#include <stdlib.h>
#include <string.h>

typedef struct { unsigned int data1; unsigned short data2, data3; unsigned char data4[8]; } GUID;
typedef struct { int channel, isInput, isActive, channelGroup, type; char name[32]; } Info;
typedef struct { void **vtable; int inputs, outputs; double rate; } Driver;

static int notPresent(Driver *d) { return -1000; }
static int ok(Driver *d) { return 0; }
static int release(Driver *d) { free(d); return 0; }
static int init(Driver *d, void *sysHandle) { return 1; }
static void getName(Driver *d, char *name) { strcpy(name, "ASIO stand-in"); }
static int getChannels(Driver *d, int *in, int *out) { *in = d->inputs; *out = d->outputs; return 0; }

static int getBufferSize(Driver *d, int *min, int *max, int *preferred, int *granularity)
{
    *min = 64; *max = 1024; *preferred = 256; *granularity = -1;
    return 0;
}

static int canSampleRate(Driver *d, double rate) { return rate == 44100 || rate == 48000 ? 0 : -995; }
static int getSampleRate(Driver *d, double *rate) { *rate = d->rate; return 0; }

static int setSampleRate(Driver *d, double rate)
{
    if (canSampleRate(d, rate))
        return -995;
    d->rate = rate;
    return 0;
}

static int getChannelInfo(Driver *d, Info *info)
{
    if (info->channel >= (info->isInput ? d->inputs : d->outputs))
        return -998;
    info->type = 18; /* Int32LSB */
    return 0;
}

static void *vtable[24] = { notPresent, notPresent, release, init, getName, notPresent, notPresent, notPresent,
    notPresent, getChannels, notPresent, getBufferSize, canSampleRate, getSampleRate, setSampleRate,
    notPresent, notPresent, notPresent, getChannelInfo, ok, ok, notPresent, notPresent, notPresent };

int CoCreateInstance(const GUID *clsid, void *outer, unsigned context, const GUID *iid, void **object)
{
    static const unsigned char zeros[8];
    if (clsid->data1 != 0xa510 || memcmp(clsid->data4, zeros, 8))
        return 0x80040154; /* REGDB_E_CLASSNOTREG */
    Driver *d = malloc(sizeof *d);
    *d = (Driver) { vtable, clsid->data2, clsid->data3, 44100 };
    *object = d;
    return 0;
}
