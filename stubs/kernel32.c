/*
 * Stand-in for the two kernel32.dll calls of Com.Pelrerio.Gist.NetISMConverter (see README).
 * Mono passes the strings as UTF-8; the Windows directory is the setting WINDIR.
 */
#include <stdlib.h>
#include <string.h>

int SetEnvironmentVariable(const char *lpName, const char *lpValue)
{
    if (lpValue)
        return setenv(lpName, lpValue, 1) == 0;
    return unsetenv(lpName) == 0;
}

int GetWindowsDirectory(char *lpBuffer, int uSize)
{
    const char *dir = getenv("WINDIR");
    int len = dir ? (int)strlen(dir) : 0;
    if (!dir || len >= uSize)
        return len ? len + 1 : 0;
    memcpy(lpBuffer, dir, len + 1);
    return len;
}
