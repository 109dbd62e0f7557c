/*
 * Stand-in for Windows' oleaut32 (liboleaut32.so / libOleaut32.so) and for DATEV's telephony,
 * neither of which exists here.
 *
 * - RegisterActiveObject, GetActiveObject and RevokeActiveObject keep a real running object table
 *   by class id, holding a reference on each registered COM object.
 * - When loaded, the library registers its own IDatevCtiNotification object under DATEV's class id.
 *   Each NewCall and CallStateChanged it receives is read through IDatevCtiData and printed as one
 *   line on standard error and to every client of the loopback port that DATEV_STUB_PORT gives.
 * - A client's line "dial <number> [<call id>]" or "drop <call id>" is passed to the object
 *   registered under the connector's BuddyAdapter class id, through IDatevCtiControl.
 */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

typedef int32_t HRESULT;
typedef uint32_t ULONG;
typedef uint16_t WCHAR;
typedef WCHAR *BSTR;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define MK_E_UNAVAILABLE ((HRESULT)0x800401E3)

static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IDispatch = {0x00020400, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IDatevCtiNotification = {0x2C706C43, 0xA0E8, 0x4B18, {0x98, 0xC2, 0xBF, 0x16, 0x29, 0xAA, 0xD7, 0xC4}};
static const GUID IID_IDatevCtiData = {0xA4F23D58, 0x64A0, 0x412B, {0x8A, 0x9A, 0x00, 0x88, 0x02, 0x6D, 0xC9, 0x67}};
static const GUID IID_IDatevCtiControl = {0x867665AF, 0x5040, 0x4134, {0x8D, 0x8D, 0x3B, 0x7E, 0x90, 0x13, 0xEA, 0x12}};
static const GUID CLSID_Datev = {0xA299D197, 0xE7C3, 0x43E2, {0x8A, 0xCC, 0xC6, 0x08, 0xFC, 0x2A, 0x78, 0x06}};
static const GUID CLSID_BuddyAdapter = {0xD8CA0C15, 0x8585, 0x494A, {0x93, 0xDF, 0x07, 0xD7, 0x06, 0x62, 0x97, 0x93}};

/* A COM object is a pointer to its vtable; SLOT(o, i) is the i-th method of o. */
#define SLOT(o, i) ((*(void ***)(o))[i])
typedef HRESULT (*qi_fn)(void *, const GUID *, void **);
typedef ULONG (*ref_fn)(void *);
typedef HRESULT (*bstr_getter)(void *, BSTR *);
typedef HRESULT (*int_getter)(void *, int32_t *);
typedef HRESULT (*call_fn)(void *, void *);

/* ---- running object table ---- */

#define ROT_SIZE 64
static struct { GUID clsid; void *obj; uint32_t id; } rot[ROT_SIZE];
static uint32_t next_id = 1;
static pthread_mutex_t rot_lock = PTHREAD_MUTEX_INITIALIZER;

HRESULT RegisterActiveObject(void *punk, const GUID *clsid, uint32_t flags, uint32_t *reg)
{
    (void)flags;
    HRESULT hr = E_INVALIDARG;
    pthread_mutex_lock(&rot_lock);
    for (int i = 0; i < ROT_SIZE && punk; i++) {
        if (rot[i].obj)
            continue;
        ((ref_fn)SLOT(punk, 1))(punk);
        rot[i].clsid = *clsid;
        rot[i].obj = punk;
        rot[i].id = next_id++;
        *reg = rot[i].id;
        hr = S_OK;
        break;
    }
    pthread_mutex_unlock(&rot_lock);
    return hr;
}

HRESULT GetActiveObject(const GUID *clsid, void *reserved, void **out)
{
    (void)reserved;
    *out = NULL;
    pthread_mutex_lock(&rot_lock);
    for (int i = 0; i < ROT_SIZE; i++) {
        if (rot[i].obj && memcmp(&rot[i].clsid, clsid, sizeof(GUID)) == 0) {
            *out = rot[i].obj;
            ((ref_fn)SLOT(*out, 1))(*out);
            break;
        }
    }
    pthread_mutex_unlock(&rot_lock);
    return *out ? S_OK : MK_E_UNAVAILABLE;
}

HRESULT RevokeActiveObject(uint32_t id, void *reserved)
{
    (void)reserved;
    void *obj = NULL;
    pthread_mutex_lock(&rot_lock);
    for (int i = 0; i < ROT_SIZE; i++) {
        if (rot[i].obj && rot[i].id == id) {
            obj = rot[i].obj;
            rot[i].obj = NULL;
            break;
        }
    }
    pthread_mutex_unlock(&rot_lock);
    if (!obj)
        return E_INVALIDARG;
    ((ref_fn)SLOT(obj, 2))(obj);
    return S_OK;
}

/* ---- strings ---- */

/* A BSTR as Mono allocates and frees it: UTF-16 after a 4-byte byte length. */
static BSTR bstr_from_ascii(const char *s)
{
    if (!s)
        return NULL;
    uint32_t n = (uint32_t)strlen(s);
    char *mem = malloc(4 + 2 * n + 2);
    ((uint32_t *)mem)[0] = 2 * n;
    BSTR b = (BSTR)(mem + 4);
    for (uint32_t i = 0; i <= n; i++)
        b[i] = (unsigned char)s[i];
    return b;
}

/* Appends the UTF-8 form of a BSTR to out (of size cap). */
static void append_bstr(char *out, size_t cap, BSTR b)
{
    size_t len = strlen(out);
    uint32_t n = b ? ((uint32_t *)b)[-1] / 2 : 0;
    for (uint32_t i = 0; i < n && len + 5 < cap; i++) {
        uint32_t c = b[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n)
            c = 0x10000 + ((c - 0xD800) << 10) + (b[++i] - 0xDC00);
        if (c < 0x80) {
            out[len++] = (char)c;
        } else if (c < 0x800) {
            out[len++] = (char)(0xC0 | c >> 6);
            out[len++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[len++] = (char)(0xE0 | c >> 12);
            out[len++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[len++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[len++] = (char)(0xF0 | c >> 18);
            out[len++] = (char)(0x80 | ((c >> 12) & 0x3F));
            out[len++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[len++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[len] = 0;
}

/* ---- clients of the loopback port ---- */

#define MAX_CLIENTS 16
static int clients[MAX_CLIENTS];
static pthread_mutex_t clients_lock = PTHREAD_MUTEX_INITIALIZER;

static void send_line(int fd, const char *line)
{
    if (send(fd, line, strlen(line), MSG_NOSIGNAL) >= 0)
        send(fd, "\n", 1, MSG_NOSIGNAL);
}

/* Prints a line on standard error and to every client. */
static void publish(const char *line)
{
    fprintf(stderr, "%s\n", line);
    pthread_mutex_lock(&clients_lock);
    for (int i = 0; i < MAX_CLIENTS; i++)
        if (clients[i])
            send_line(clients[i], line);
    pthread_mutex_unlock(&clients_lock);
}

/* ---- DATEV's notification object ---- */

static const char *call_states[] = {"eCSAbsence", "eCSOffered", "eCSConnected", "eCSFinished"};
static const char *directions[] = {"eDirUnknown", "eDirIncoming", "eDirOutgoing"};

static void add_field(char *line, size_t cap, void *data, const char *name, int slot)
{
    BSTR value = NULL;
    strncat(line, " ", cap - strlen(line) - 1);
    strncat(line, name, cap - strlen(line) - 1);
    strncat(line, "=", cap - strlen(line) - 1);
    if (((bstr_getter)SLOT(data, slot))(data, &value) == S_OK)
        append_bstr(line, cap, value);
}

static const char *enum_name(void *data, int slot, const char **names, int count)
{
    int32_t value = -1;
    ((int_getter)SLOT(data, slot))(data, &value);
    return value >= 0 && value < count ? names[value] : "?";
}

/* Reads the call through IDatevCtiData: getters from slot 7 on, one per property in order. */
static HRESULT report(const char *what, void *pCallData)
{
    void *data = NULL;
    if (!pCallData || ((qi_fn)SLOT(pCallData, 0))(pCallData, &IID_IDatevCtiData, &data) != S_OK)
        return E_INVALIDARG;
    char line[4096];
    snprintf(line, sizeof line, "%s Direction=%s CallState=%s", what,
             enum_name(data, 11, directions, 3), enum_name(data, 17, call_states, 4));
    add_field(line, sizeof line, data, "CallID", 7);
    add_field(line, sizeof line, data, "CalledNumber", 25);
    add_field(line, sizeof line, data, "AdressatenId", 21);
    add_field(line, sizeof line, data, "Adressatenname", 19);
    add_field(line, sizeof line, data, "DataSource", 23);
    add_field(line, sizeof line, data, "Note", 27);
    ((ref_fn)SLOT(data, 2))(data);
    publish(line);
    return S_OK;
}

static int guid_is(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }

static ULONG static_addref(void *self) { (void)self; return 1; }
static ULONG static_release(void *self) { (void)self; return 1; }
static HRESULT no_typeinfo_count(void *self, uint32_t *n) { (void)self; *n = 0; return S_OK; }
static HRESULT not_implemented(void *self) { (void)self; return E_NOTIMPL; }

static HRESULT notification_qi(void *self, const GUID *iid, void **out)
{
    if (guid_is(iid, &IID_IUnknown) || guid_is(iid, &IID_IDispatch) || guid_is(iid, &IID_IDatevCtiNotification)) {
        *out = self;
        return S_OK;
    }
    *out = NULL;
    return E_NOINTERFACE;
}

static HRESULT new_call(void *self, void *pCallData) { (void)self; return report("NewCall", pCallData); }
static HRESULT call_state_changed(void *self, void *pCallData) { (void)self; return report("CallStateChanged", pCallData); }

static void *notification_vtbl[] = {
    notification_qi, static_addref, static_release, no_typeinfo_count, not_implemented, not_implemented,
    not_implemented, new_call, call_state_changed,
};
static struct { void **vtbl; } notification = {notification_vtbl};

/* ---- the call data handed to the connector with dial and drop ---- */

typedef struct {
    void **vtbl;
    int refs;
    char *call_id;
    char *number;
} CallData;

static HRESULT data_qi(void *self, const GUID *iid, void **out)
{
    if (guid_is(iid, &IID_IUnknown) || guid_is(iid, &IID_IDispatch) || guid_is(iid, &IID_IDatevCtiData)) {
        *out = self;
        __sync_fetch_and_add(&((CallData *)self)->refs, 1);
        return S_OK;
    }
    *out = NULL;
    return E_NOINTERFACE;
}

static ULONG data_addref(void *self) { return __sync_add_and_fetch(&((CallData *)self)->refs, 1); }

static ULONG data_release(void *self)
{
    CallData *d = self;
    int refs = __sync_sub_and_fetch(&d->refs, 1);
    if (refs == 0) {
        free(d->call_id);
        free(d->number);
        free(d);
    }
    return refs;
}

static HRESULT get_call_id(void *self, BSTR *out) { *out = bstr_from_ascii(((CallData *)self)->call_id); return S_OK; }
static HRESULT get_number(void *self, BSTR *out) { *out = bstr_from_ascii(((CallData *)self)->number); return S_OK; }
static HRESULT get_empty(void *self, uint64_t *out) { (void)self; *out = 0; return S_OK; }
static HRESULT get_zero(void *self, int32_t *out) { (void)self; *out = 0; return S_OK; }
static HRESULT set_ignored(void *self, uint64_t value) { (void)self; (void)value; return S_OK; }

/* IDatevCtiData: CallID, SyncID, Direction, Begin, End, CallState, Adressatenname, AdressatenId,
   DataSource, CalledNumber, Note; each a getter, then a setter. Strings other than the call id and
   the number are null, enums 0, dates 0. */
static void *data_vtbl[] = {
    data_qi, data_addref, data_release, no_typeinfo_count, not_implemented, not_implemented, not_implemented,
    get_call_id, set_ignored, get_empty, set_ignored, get_zero, set_ignored, get_empty, set_ignored,
    get_empty, set_ignored, get_zero, set_ignored, get_empty, set_ignored, get_empty, set_ignored,
    get_empty, set_ignored, get_number, set_ignored, get_empty, set_ignored,
};

/* Calls Dial (slot 3) or Drop (slot 4) of the registered adapter. */
static void control(int fd, int slot, const char *number, const char *call_id)
{
    void *adapter = NULL, *ctl = NULL;
    char line[256];
    if (GetActiveObject(&CLSID_BuddyAdapter, NULL, &adapter) != S_OK) {
        send_line(fd, "error: no adapter registered");
        return;
    }
    if (((qi_fn)SLOT(adapter, 0))(adapter, &IID_IDatevCtiControl, &ctl) != S_OK) {
        send_line(fd, "error: adapter is no IDatevCtiControl");
        ((ref_fn)SLOT(adapter, 2))(adapter);
        return;
    }
    CallData *d = calloc(1, sizeof *d);
    d->vtbl = data_vtbl;
    d->refs = 1;
    d->call_id = call_id ? strdup(call_id) : NULL;
    d->number = number ? strdup(number) : NULL;
    HRESULT hr = ((call_fn)SLOT(ctl, slot))(ctl, d);
    data_release(d);
    ((ref_fn)SLOT(ctl, 2))(ctl);
    ((ref_fn)SLOT(adapter, 2))(adapter);
    snprintf(line, sizeof line, "%s: 0x%08X", slot == 3 ? "Dial" : "Drop", (uint32_t)hr);
    send_line(fd, line);
}

static void *client_thread(void *arg)
{
    int fd = (int)(intptr_t)arg;
    char buf[512];
    size_t len = 0;
    ssize_t n;
    while ((n = recv(fd, buf + len, sizeof buf - 1 - len, 0)) > 0) {
        len += (size_t)n;
        buf[len] = 0;
        char *nl;
        while ((nl = strchr(buf, '\n'))) {
            *nl = 0;
            char *save = NULL, *cmd = strtok_r(buf, " \r", &save);
            char *a = strtok_r(NULL, " \r", &save), *b = strtok_r(NULL, " \r", &save);
            if (cmd && a && strcmp(cmd, "dial") == 0)
                control(fd, 3, a, b);
            else if (cmd && a && strcmp(cmd, "drop") == 0)
                control(fd, 4, NULL, a);
            else if (cmd)
                send_line(fd, "usage: dial <number> [<call id>] | drop <call id>");
            len -= (size_t)(nl + 1 - buf);
            memmove(buf, nl + 1, len + 1);
        }
        if (len == sizeof buf - 1)
            len = 0;
    }
    pthread_mutex_lock(&clients_lock);
    for (int i = 0; i < MAX_CLIENTS; i++)
        if (clients[i] == fd)
            clients[i] = 0;
    pthread_mutex_unlock(&clients_lock);
    close(fd);
    return NULL;
}

static void *accept_thread(void *arg)
{
    int server = (int)(intptr_t)arg, fd;
    while ((fd = accept(server, NULL, NULL)) >= 0) {
        pthread_t t;
        pthread_mutex_lock(&clients_lock);
        for (int i = 0; i < MAX_CLIENTS; i++)
            if (!clients[i]) {
                clients[i] = fd;
                break;
            }
        pthread_mutex_unlock(&clients_lock);
        pthread_create(&t, NULL, client_thread, (void *)(intptr_t)fd);
        pthread_detach(t);
    }
    return NULL;
}

__attribute__((constructor)) static void start_datev_stand_in(void)
{
    uint32_t reg;
    RegisterActiveObject(&notification, &CLSID_Datev, 0, &reg);
    const char *port = getenv("DATEV_STUB_PORT");
    if (!port || !*port)
        return;
    int server = socket(AF_INET, SOCK_STREAM, 0), on = 1;
    struct sockaddr_in addr = {0};
    addr.sin_family = AF_INET;
    addr.sin_port = htons((uint16_t)atoi(port));
    addr.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    setsockopt(server, SOL_SOCKET, SO_REUSEADDR, &on, sizeof on);
    if (bind(server, (struct sockaddr *)&addr, sizeof addr) < 0 || listen(server, 4) < 0) {
        fprintf(stderr, "DATEV stand-in: cannot listen on 127.0.0.1:%s\n", port);
        close(server);
        return;
    }
    pthread_t t;
    pthread_create(&t, NULL, accept_thread, (void *)(intptr_t)server);
    pthread_detach(t);
}
