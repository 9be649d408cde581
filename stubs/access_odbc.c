/* Stand-in for the Windows-only ODBC driver "Microsoft Access Driver (*.mdb, *.accdb)".
 * It is not that driver: it hands all the work on to Debian's SQLite ODBC driver, so the
 * databases that it opens are SQLite files, whatever their extension. It is linked against
 * libsqlite3odbc.so, so every ODBC call but this one resolves there. This one turns the key
 * Dbq= into Database= and drops the spaces in front of each key, then calls the SQLite
 * driver's own SQLDriverConnect. */
#include <dlfcn.h>
#include <string.h>
#include <strings.h>

typedef short (*driver_connect)(void *, void *, unsigned char *, short, unsigned char *, short, short *, unsigned short);

short SQLDriverConnect(void *dbc, void *window, unsigned char *in, short in_length,
                       unsigned char *out, short out_max, short *out_length, unsigned short completion)
{
    char conn[4096];
    size_t n = in_length < 0 ? strlen((char *)in) : (size_t)in_length, k = 0;
    for (size_t i = 0; i < n && k < sizeof conn - 10; i++) {
        if (i == 0 || in[i - 1] == ';') {
            while (i < n && in[i] == ' ') i++;
            if (n - i >= 4 && strncasecmp((char *)in + i, "Dbq=", 4) == 0) { memcpy(conn + k, "Database", 8); k += 8; i += 3; }
        }
        if (i < n) conn[k++] = in[i];
    }
    conn[k] = 0;
    driver_connect sqlite = (driver_connect)dlsym(dlopen(SQLITE_ODBC, RTLD_NOW), "SQLDriverConnect");
    return sqlite(dbc, window, (unsigned char *)conn, -3 /* SQL_NTS */, out, out_max, out_length, completion);
}
