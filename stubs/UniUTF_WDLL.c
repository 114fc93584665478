/*
 * Stand-in for UniUTF_WDLL.dll, the ISM engine's UTF-16 and UTF-8 converter (see README).
 * The UTF-8 side is a byte string, each byte one ANSI char (ansi.h).
 */
#include "ansi.h"

/* [nStart, nEnd) of the UTF-16 input as UTF-8 bytes; positive, 0 on failure. */
int UnicodeToUTF8(const unsigned short *inputUnicode, int nStart, int nEnd, char *pOutBuffer, int buf_size,
                  int *nNoOfCharsConverted)
{
    unsigned char bytes[4096 * 4];
    int i, len = 0;
    if (nStart < 0 || nEnd < nStart || nEnd > 4096)
        return 0;
    for (i = nStart; i < nEnd; i++) {
        unsigned int cp = inputUnicode[i];
        if (cp >= 0xD800 && cp < 0xDC00 && i + 1 < nEnd && inputUnicode[i + 1] >= 0xDC00 && inputUnicode[i + 1] < 0xE000)
            cp = 0x10000 + ((cp - 0xD800) << 10) + (inputUnicode[++i] - 0xDC00);
        if (cp < 0x80)
            bytes[len++] = (unsigned char)cp;
        else if (cp < 0x800) {
            bytes[len++] = (unsigned char)(0xC0 | (cp >> 6));
            bytes[len++] = (unsigned char)(0x80 | (cp & 0x3F));
        } else if (cp < 0x10000) {
            bytes[len++] = (unsigned char)(0xE0 | (cp >> 12));
            bytes[len++] = (unsigned char)(0x80 | ((cp >> 6) & 0x3F));
            bytes[len++] = (unsigned char)(0x80 | (cp & 0x3F));
        } else {
            bytes[len++] = (unsigned char)(0xF0 | (cp >> 18));
            bytes[len++] = (unsigned char)(0x80 | ((cp >> 12) & 0x3F));
            bytes[len++] = (unsigned char)(0x80 | ((cp >> 6) & 0x3F));
            bytes[len++] = (unsigned char)(0x80 | (cp & 0x3F));
        }
    }
    if (ansi_to_utf8(bytes, len, pOutBuffer, buf_size) < 0)
        return 0;
    *nNoOfCharsConverted = len;
    return 1;
}

/* [nStart, nEnd) of a UTF-8 byte string decoded to UTF-16; positive, 0 on failure. */
int UTF8ToUnicode(const char *inputUTF, int nStart, int nEnd, unsigned short *pOutBuffer, int buf_size,
                  int *nNoOfCharsConverted)
{
    unsigned char bytes[4096 + 1];
    const unsigned char *p;
    int n, len = 0;
    if ((n = utf8_to_ansi(inputUTF, bytes, 4096)) < 0 || nStart < 0 || nEnd < nStart || nEnd > n)
        return 0;
    bytes[nEnd] = 0;
    for (p = bytes + nStart; *p;) {
        unsigned int cp;
        if ((*p & 0xC0) == 0x80)
            return 0;
        cp = utf8_next(&p);
        if (len + (cp >= 0x10000 ? 2 : 1) > buf_size)
            return 0;
        if (cp >= 0x10000) {
            pOutBuffer[len++] = (unsigned short)(0xD800 + ((cp - 0x10000) >> 10));
            pOutBuffer[len++] = (unsigned short)(0xDC00 + ((cp - 0x10000) & 0x3FF));
        } else
            pOutBuffer[len++] = (unsigned short)cp;
    }
    pOutBuffer[len] = 0;
    *nNoOfCharsConverted = len;
    return 1;
}
