/*
 * Stand-in for ole32.dll, the COM running object table that ControlDesignerHelper searches for
 * the running Visual Studio (see README). No Visual Studio runs here, so the table holds no
 * entries: its object answers IUnknown and EnumRunning, and the enumerator's Next finds nothing.
 * Mono calls these C vtables through its COM interop.
 */
#include <string.h>

#define S_OK 0
#define S_FALSE 1
#define E_NOTIMPL ((int)0x80004001)
#define E_NOINTERFACE ((int)0x80004002)

typedef struct { unsigned int d1; unsigned short d2, d3; unsigned char d4[8]; } GUID;
typedef struct { void **vtbl; } Object;

/* IUnknown, IRunningObjectTable and IEnumMoniker: {000000xx-0000-0000-C000-000000000046} */
static int is_iid(const GUID *iid, unsigned int d1)
{
    static const unsigned char com[8] = {0xC0, 0, 0, 0, 0, 0, 0, 0x46};
    return iid->d1 == d1 && iid->d2 == 0 && iid->d3 == 0 && memcmp(iid->d4, com, 8) == 0;
}

static Object table, enumerator;

static int QueryInterface(Object *self, const GUID *iid, void **ppv)
{
    if (is_iid(iid, 0) || is_iid(iid, self == &table ? 0x10 : 0x102)) {
        *ppv = self;
        return S_OK;
    }
    *ppv = 0;
    return E_NOINTERFACE;
}

static unsigned int AddRef(Object *self) { return 1; }
static unsigned int Release(Object *self) { return 1; }
static int NotImpl(void) { return E_NOTIMPL; }

static int EnumRunning(Object *self, Object **ppenumMoniker)
{
    *ppenumMoniker = &enumerator;
    return S_OK;
}

static int Next(Object *self, unsigned int celt, void **rgelt, unsigned int *pceltFetched)
{
    if (pceltFetched)
        *pceltFetched = 0;
    return S_FALSE;
}

static int Reset(Object *self) { return S_OK; }

/* IRunningObjectTable: Register, Revoke, IsRunning, GetObject, NoteChangeTime,
   GetTimeOfLastChange, then EnumRunning. */
static void *table_vtbl[] = {QueryInterface, AddRef, Release, NotImpl, NotImpl, NotImpl, NotImpl,
                             NotImpl, NotImpl, EnumRunning};
/* IEnumMoniker: Next, Skip, Reset, Clone. */
static void *enumerator_vtbl[] = {QueryInterface, AddRef, Release, Next, NotImpl, Reset, NotImpl};

static Object table = {table_vtbl}, enumerator = {enumerator_vtbl};

int GetRunningObjectTable(unsigned int reserved, Object **pprot)
{
    *pprot = &table;
    return S_OK;
}
