/*
 * Stand-in helper for the native ISM engine (see README): under Mono a plain string or
 * StringBuilder reaches C as UTF-8, where Windows passed ANSI text. These two functions read and
 * write that text as Windows did, one Windows-1252 byte a char.
 */
#ifndef ANSI_H
#define ANSI_H

/* The Windows-1252 characters of the bytes 0x80..0x9F. */
static const unsigned int cp1252_80[32] = {
    0x20AC, 0x81, 0x201A, 0x192, 0x201E, 0x2026, 0x2020, 0x2021, 0x2C6, 0x2030, 0x160, 0x2039,
    0x152, 0x8D, 0x17D, 0x8F, 0x90, 0x2018, 0x2019, 0x201C, 0x201D, 0x2022, 0x2013, 0x2014,
    0x2DC, 0x2122, 0x161, 0x203A, 0x153, 0x9D, 0x17E, 0x178};

/* Reads one UTF-8 code point at *p and moves p past it. */
static unsigned int utf8_next(const unsigned char **p)
{
    const unsigned char *s = *p;
    unsigned int cp;
    int extra;
    if (s[0] < 0x80) { cp = s[0]; extra = 0; }
    else if ((s[0] & 0xE0) == 0xC0) { cp = s[0] & 0x1F; extra = 1; }
    else if ((s[0] & 0xF0) == 0xE0) { cp = s[0] & 0x0F; extra = 2; }
    else { cp = s[0] & 0x07; extra = 3; }
    s++;
    for (; extra > 0 && (*s & 0xC0) == 0x80; extra--, s++)
        cp = (cp << 6) | (*s & 0x3F);
    *p = s;
    return cp;
}

/* UTF-8 text to ANSI bytes, at most max; returns the count, or -1 where a char has no byte. */
static int utf8_to_ansi(const char *in, unsigned char *out, int max)
{
    const unsigned char *p = (const unsigned char *)in;
    int n = 0;
    while (*p) {
        unsigned int cp = utf8_next(&p);
        int b = -1, i;
        if (cp < 0x100)
            b = (int)cp;
        for (i = 0; i < 32 && b < 0; i++)
            if (cp1252_80[i] == cp)
                b = 0x80 + i;
        if (b < 0 || n >= max)
            return -1;
        out[n++] = (unsigned char)b;
    }
    return n;
}

/* n ANSI bytes to UTF-8 in out, at most max bytes and the NUL after them; returns the bytes
   written, or -1 where they don't fit. */
static int ansi_to_utf8(const unsigned char *in, int n, char *out, int max)
{
    int len = 0, i;
    for (i = 0; i < n; i++) {
        unsigned int cp = (in[i] >= 0x80 && in[i] < 0xA0) ? cp1252_80[in[i] - 0x80] : in[i];
        int need = cp < 0x80 ? 1 : cp < 0x800 ? 2 : 3;
        if (len + need > max)
            return -1;
        if (need == 1)
            out[len++] = (char)cp;
        else if (need == 2) {
            out[len++] = (char)(0xC0 | (cp >> 6));
            out[len++] = (char)(0x80 | (cp & 0x3F));
        } else {
            out[len++] = (char)(0xE0 | (cp >> 12));
            out[len++] = (char)(0x80 | ((cp >> 6) & 0x3F));
            out[len++] = (char)(0x80 | (cp & 0x3F));
        }
    }
    out[len] = 0;
    return len;
}

#endif
