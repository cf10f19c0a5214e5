/*
 * Stand-in for the native telemetry engine TelemetryDotNetStatic, which cannot be had here.
 * It is built into libTelemetryDotNetStatic.so and exports only the entry points of the
 * C# binding (Telemetry) that the installer's path takes: a SQLite store that keeps the
 * upload opt-in and the pushed install and exception records, the global data provider, and
 * telemetry itself. Nothing is uploaded: there is no server. Strings cross as UTF-16.
 */
#include <sqlite3.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar16;

static size_t wlen(const wchar16 *s)
{
    size_t n = 0;
    while (s[n] != 0) n++;
    return n;
}

static wchar16 *wdup(const wchar16 *s)
{
    if (s == NULL) return NULL;
    size_t bytes = (wlen(s) + 1) * sizeof(wchar16);
    wchar16 *copy = malloc(bytes);
    memcpy(copy, s, bytes);
    return copy;
}

/* ---- Common module ---- */

typedef struct { int present; wchar16 *value; } OptionalString;
typedef struct { size_t count; wchar16 **items; } StringVector;

OptionalString *CSharp_Common_optionalString_makeOptional(const wchar16 *value)
{
    OptionalString *o = calloc(1, sizeof *o);
    o->present = 1;
    o->value = wdup(value);
    return o;
}

OptionalString *CSharp_Common_optionalString_none(void) { return calloc(1, sizeof(OptionalString)); }

void CSharp_Common_delete_optionalString(OptionalString *o)
{
    if (o == NULL) return;
    free(o->value);
    free(o);
}

StringVector *CSharp_Common_new_String_Vector(void) { return calloc(1, sizeof(StringVector)); }

void CSharp_Common_String_Vector_Add(StringVector *v, const wchar16 *value)
{
    v->items = realloc(v->items, (v->count + 1) * sizeof *v->items);
    v->items[v->count++] = wdup(value);
}

void CSharp_Common_delete_String_Vector(StringVector *v)
{
    if (v == NULL) return;
    for (size_t i = 0; i < v->count; i++) free(v->items[i]);
    free(v->items);
    free(v);
}

/* ---- The SQLite store (database and record buffer provider) ---- */

typedef struct { sqlite3 *db; int refs; } Store;

static void storeRelease(Store *store)
{
    if (store != NULL && --store->refs == 0)
    {
        sqlite3_close(store->db);
        free(store);
    }
}

Store *CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_create__SWIG_0(const wchar16 *databaseName, OptionalString *optSystemId, int defaultOptIn)
{
    sqlite3 *db = NULL;
    if (databaseName == NULL || sqlite3_open16(databaseName, &db) != SQLITE_OK)
    {
        sqlite3_close(db);
        return NULL;
    }
    sqlite3_busy_timeout(db, 5000);
    if (sqlite3_exec(db,
            "CREATE TABLE IF NOT EXISTS settings(key TEXT PRIMARY KEY, value TEXT);"
            "CREATE TABLE IF NOT EXISTS records(id INTEGER PRIMARY KEY AUTOINCREMENT, record_type TEXT NOT NULL,"
            " type TEXT, event TEXT, description TEXT, message TEXT, source TEXT, stack_trace TEXT, data TEXT,"
            " details TEXT, utc_time TEXT NOT NULL DEFAULT (strftime('%Y-%m-%dT%H:%M:%fZ', 'now')));",
            NULL, NULL, NULL) != SQLITE_OK)
    {
        sqlite3_close(db);
        return NULL;
    }

    /* A new store starts with the default opt-in; an existing one keeps what was set. */
    sqlite3_stmt *stmt;
    sqlite3_prepare_v2(db, "INSERT OR IGNORE INTO settings(key, value) VALUES('data_upload_enabled', ?1)", -1, &stmt, NULL);
    sqlite3_bind_int(stmt, 1, defaultOptIn != 0);
    sqlite3_step(stmt);
    sqlite3_finalize(stmt);
    if (optSystemId != NULL && optSystemId->present)
    {
        sqlite3_prepare_v2(db, "INSERT OR IGNORE INTO settings(key, value) VALUES('system_id', ?1)", -1, &stmt, NULL);
        sqlite3_bind_text16(stmt, 1, optSystemId->value, -1, SQLITE_TRANSIENT);
        sqlite3_step(stmt);
        sqlite3_finalize(stmt);
    }

    Store *store = calloc(1, sizeof *store);
    store->db = db;
    store->refs = 1;
    return store;
}

int CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_setDataUploadEnabled(Store *store, int dataUploadEnabled)
{
    sqlite3_stmt *stmt;
    if (store == NULL || sqlite3_prepare_v2(store->db, "INSERT OR REPLACE INTO settings(key, value) VALUES('data_upload_enabled', ?1)", -1, &stmt, NULL) != SQLITE_OK)
    {
        return 0;
    }
    sqlite3_bind_int(stmt, 1, dataUploadEnabled != 0);
    int ok = sqlite3_step(stmt) == SQLITE_DONE;
    sqlite3_finalize(stmt);
    return ok;
}

/* The store serves as both interfaces, so either interface pointer is the store itself. */
Store *CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_IDatabaseProvider_GetInterfaceCPtr(Store *store) { return store; }

Store *CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_IRecordBufferProvider_GetInterfaceCPtr(Store *store) { return store; }

void CSharp_Telemetry_delete_SQLiteDatabaseAndRecordBufferProvider(Store *store) { storeRelease(store); }

/* ---- Global data provider ---- */

typedef struct { Store *store; } GlobalDataProvider;

GlobalDataProvider *CSharp_Telemetry_DefaultGlobalDataProvider_create(Store *databaseProvider)
{
    GlobalDataProvider *provider = calloc(1, sizeof *provider);
    provider->store = databaseProvider;
    if (databaseProvider != NULL) databaseProvider->refs++;
    return provider;
}

GlobalDataProvider *CSharp_Telemetry_DefaultGlobalDataProvider_IGlobalDataProvider_GetInterfaceCPtr(GlobalDataProvider *provider) { return provider; }

void CSharp_Telemetry_delete_DefaultGlobalDataProvider(GlobalDataProvider *provider)
{
    if (provider == NULL) return;
    storeRelease(provider->store);
    free(provider);
}

/* ---- Records ---- */

typedef struct { wchar16 *type; wchar16 *evt; wchar16 *description; } InstallUninstall;

typedef struct { wchar16 *message; wchar16 *source; wchar16 *stackTrace; wchar16 *data; wchar16 *details; } ExceptionRecord;

static wchar16 *optionalValue(OptionalString *o) { return (o != NULL && o->present) ? wdup(o->value) : NULL; }

InstallUninstall *CSharp_Telemetry_new_InstallUninstall(const wchar16 *type, const wchar16 *evt, OptionalString *description)
{
    InstallUninstall *record = calloc(1, sizeof *record);
    record->type = wdup(type);
    record->evt = wdup(evt);
    record->description = optionalValue(description);
    return record;
}

void CSharp_Telemetry_delete_InstallUninstall(InstallUninstall *record)
{
    if (record == NULL) return;
    free(record->type);
    free(record->evt);
    free(record->description);
    free(record);
}

/* The stack trace is kept as its lines joined with newlines. */
static wchar16 *joinLines(StringVector *lines)
{
    if (lines == NULL) return NULL;
    size_t total = 1;
    for (size_t i = 0; i < lines->count; i++) total += wlen(lines->items[i]) + 1;
    wchar16 *joined = calloc(total, sizeof(wchar16));
    size_t at = 0;
    for (size_t i = 0; i < lines->count; i++)
    {
        if (i > 0) joined[at++] = '\n';
        size_t n = wlen(lines->items[i]);
        memcpy(joined + at, lines->items[i], n * sizeof(wchar16));
        at += n;
    }
    return joined;
}

ExceptionRecord *CSharp_Telemetry_new_ExceptionRecord(const wchar16 *message, OptionalString *source, StringVector *stackTrace, OptionalString *data, OptionalString *sourceDetails)
{
    ExceptionRecord *record = calloc(1, sizeof *record);
    record->message = wdup(message);
    record->source = optionalValue(source);
    record->stackTrace = joinLines(stackTrace);
    record->data = optionalValue(data);
    record->details = optionalValue(sourceDetails);
    return record;
}

void CSharp_Telemetry_delete_ExceptionRecord(ExceptionRecord *record)
{
    if (record == NULL) return;
    free(record->message);
    free(record->source);
    free(record->stackTrace);
    free(record->data);
    free(record->details);
    free(record);
}

/* ---- Telemetry ---- */

typedef struct { Store *store; int shutDown; } Telemetry;

Telemetry *CSharp_Telemetry_createTelemetry__SWIG_0(void *configuration, void *outOfBandProvider, GlobalDataProvider *globalDataProvider, void *uploadProvider, Store *databaseProvider, Store *recordBufferProvider)
{
    (void)configuration; (void)outOfBandProvider; (void)globalDataProvider; (void)uploadProvider;
    Store *store = recordBufferProvider != NULL ? recordBufferProvider : databaseProvider;
    if (store == NULL) return NULL;
    Telemetry *telemetry = calloc(1, sizeof *telemetry);
    telemetry->store = store;
    store->refs++;
    return telemetry;
}

/* Binds each value (NULL stays NULL) and stores one row; records after shutdown are dropped. */
static void storeRecord(Telemetry *telemetry, const char *recordType, const wchar16 *values[8])
{
    if (telemetry == NULL || telemetry->shutDown) return;
    sqlite3_stmt *stmt;
    if (sqlite3_prepare_v2(telemetry->store->db,
            "INSERT INTO records(record_type, type, event, description, message, source, stack_trace, data, details)"
            " VALUES(?1, ?2, ?3, ?4, ?5, ?6, ?7, ?8, ?9)", -1, &stmt, NULL) != SQLITE_OK)
    {
        return;
    }
    sqlite3_bind_text(stmt, 1, recordType, -1, SQLITE_STATIC);
    for (int i = 0; i < 8; i++)
    {
        if (values[i] != NULL) sqlite3_bind_text16(stmt, i + 2, values[i], -1, SQLITE_TRANSIENT);
    }
    sqlite3_step(stmt);
    sqlite3_finalize(stmt);
}

void CSharp_Telemetry_ITelemetry_pushRecord__SWIG_3(Telemetry *telemetry, ExceptionRecord *record)
{
    if (record == NULL) return;
    const wchar16 *values[8] = { NULL, NULL, NULL, record->message, record->source, record->stackTrace, record->data, record->details };
    storeRecord(telemetry, "exception", values);
}

void CSharp_Telemetry_ITelemetry_pushRecord__SWIG_4(Telemetry *telemetry, InstallUninstall *record)
{
    if (record == NULL) return;
    const wchar16 *values[8] = { record->type, record->evt, record->description, NULL, NULL, NULL, NULL, NULL };
    storeRecord(telemetry, "install_uninstall", values);
}

void CSharp_Telemetry_ITelemetry_shutdown(Telemetry *telemetry)
{
    if (telemetry != NULL) telemetry->shutDown = 1;
}

void CSharp_Telemetry_delete_ITelemetry(Telemetry *telemetry)
{
    if (telemetry == NULL) return;
    storeRelease(telemetry->store);
    free(telemetry);
}

/* Each store closes when its last holder is deleted, so there is nothing global to release. */
void CSharp_Telemetry_fullShutdownTelemetry(void)
{
}
