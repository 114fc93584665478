/*
 * Stand-in for ismapi32.dll, the native ISM conversion engine that
 * Com.Pelrerio.Gist.NetISMConverter calls; the engine itself can't be had here (see README).
 * ISCII to Unicode follows the ISCII-91 table; for ISFOC it uses one plain one-to-one glyph table
 * of its own, the same for every script, where the engine has one for each font.
 * Strings come and go as ANSI text (ansi.h); LPWStr as UTF-16.
 */
#include <string.h>
#include <ctype.h>
#include "ansi.h"

#define SO 0x0E
#define SI 0x0F
#define ISC_FIRST 0xA1
#define ISC_LAST 0xFA
#define ISC_INV 0xD9
#define ISC_HALANT 0xE8
#define ISC_NUKTA 0xE9
#define ISC_DANDA 0xEA

static char dll_path[1024];

/* ISCII 0xA1..0xFA onto the Devanagari block; the other scripts' blocks lie at the same offsets.
   0 where ISCII has no letter (INV and 0xEB..0xF0). */
static const unsigned short dev[ISC_LAST - ISC_FIRST + 1] = {
    0x901, 0x902, 0x903,
    0x905, 0x906, 0x907, 0x908, 0x909, 0x90A, 0x90B, 0x90E, 0x90F, 0x910, 0x90D, 0x912, 0x913, 0x914, 0x911,
    0x915, 0x916, 0x917, 0x918, 0x919, 0x91A, 0x91B, 0x91C, 0x91D, 0x91E, 0x91F, 0x920, 0x921, 0x922,
    0x923, 0x924, 0x925, 0x926, 0x927, 0x928, 0x929, 0x92A, 0x92B, 0x92C, 0x92D, 0x92E, 0x92F, 0x95F,
    0x930, 0x931, 0x932, 0x933, 0x934, 0x935, 0x936, 0x937, 0x938, 0x939, 0,
    0x93E, 0x93F, 0x940, 0x941, 0x942, 0x943, 0x946, 0x947, 0x948, 0x945, 0x94A, 0x94B, 0x94C, 0x949,
    0x94D, 0x93C, 0x964, 0, 0, 0, 0, 0, 0,
    0x966, 0x967, 0x968, 0x969, 0x96A, 0x96B, 0x96C, 0x96D, 0x96E, 0x96F};

/* The script mnemonics the pages pass; their first two letters name the script. */
static const char *mnemonics[] = {"SDW", "DVI", "TLI", "KNI", "DVBW", "ASBW", "BNBW", "GJBW", "KNBW",
    "MLBW", "ORBW", "PNBW", "TMBW", "TLBW", "DVBI", "GJBI", "TL01", 0};
static const struct { const char *key; unsigned int block; } scripts[] = {
    {"DV", 0x900}, {"SD", 0x900}, {"AS", 0x980}, {"BN", 0x980}, {"PN", 0xA00}, {"GJ", 0xA80},
    {"OR", 0xB00}, {"TM", 0xB80}, {"TL", 0xC00}, {"KN", 0xC80}, {"ML", 0xD00}, {0, 0}};

/* The Unicode block of a mnemonic, 0 for an unknown one. */
static unsigned int script_block(const char *script)
{
    int i;
    for (i = 0; script && mnemonics[i]; i++)
        if (strcmp(script, mnemonics[i]) == 0)
            break;
    if (!script || !mnemonics[i])
        return 0;
    for (i = 0; scripts[i].key; i++)
        if (strncmp(script, scripts[i].key, 2) == 0)
            return scripts[i].block;
    return 0;
}

/* The glyph table: the ISCII codes in order take the codes 0xFF downwards. */
static int iscii_to_glyph(unsigned char c)
{
    int k;
    if (c < 0x80)
        return c;
    if (c < ISC_FIRST || c > ISC_LAST || (c > ISC_DANDA && c < 0xF1))
        return -1;
    k = c <= ISC_DANDA ? c - ISC_FIRST : c - 0xF1 + (ISC_DANDA - ISC_FIRST + 1);
    return 0xFF - k;
}

static int glyph_to_iscii(unsigned char g)
{
    int k = 0xFF - g, nLetters = ISC_DANDA - ISC_FIRST + 1;
    if (g < 0x80)
        return g;
    if (k >= nLetters + 10)
        return -1;
    return k < nLetters ? ISC_FIRST + k : 0xF1 + k - nLetters;
}

/* Maps ANSI text through one of the two tables into out; 1, 5 for an unknown mnemonic, 0 where a
   code has no mapping or the result does not fit. */
static int isfoc_map(const char *in, char *out, int len, const char *script, int (*map)(unsigned char))
{
    unsigned char buf[4096];
    int n, i, c;
    if (!script_block(script))
        return 5;
    if ((n = utf8_to_ansi(in, buf, sizeof buf)) < 0)
        return 0;
    for (i = 0; i < n; i++) {
        if ((c = map(buf[i])) < 0)
            return 0;
        buf[i] = (unsigned char)c;
    }
    return ansi_to_utf8(buf, n, out, len) < 0 ? 0 : 1;
}

int Iscii2Isfoc(const char *InputIscii, char *pOutBuffer, int nOutputLen, const char *Script)
{
    return isfoc_map(InputIscii, pOutBuffer, nOutputLen, Script, iscii_to_glyph);
}

int Isfoc2Iscii(const char *InputIsfoc, char *pOutBuffer, int nOutputLen, const char *Script)
{
    return isfoc_map(InputIsfoc, pOutBuffer, nOutputLen, Script, glyph_to_iscii);
}

/* ISCII7: the upper-half codes written as their low seven bits between SO and SI. */
int Iscii7_2_Isfoc(const char *strIscii7, char *pOutBuffer, int nIsciiLen, const char *Script)
{
    unsigned char buf[4096];
    int n, i, len = 0, shift = 0, c;
    if (!script_block(Script))
        return 5;
    if ((n = utf8_to_ansi(strIscii7, buf, sizeof buf)) < 0)
        return 0;
    for (i = 0; i < n; i++) {
        if (buf[i] == SO || buf[i] == SI) {
            shift = buf[i] == SO;
            continue;
        }
        if (buf[i] >= 0x80 || (c = iscii_to_glyph(shift ? buf[i] | 0x80 : buf[i])) < 0)
            return 0;
        buf[len++] = (unsigned char)c;
    }
    return ansi_to_utf8(buf, len, pOutBuffer, nIsciiLen) < 0 ? 0 : 1;
}

int Isfoc_2_Iscii7(const char *strsIsfoc, char *pOutBuffer, int nIsciiLen, const char *Script)
{
    unsigned char in[4096], out[4096 * 3];
    int n, i, len = 0, shift = 0, c;
    if (!script_block(Script))
        return 5;
    if ((n = utf8_to_ansi(strsIsfoc, in, sizeof in)) < 0)
        return 0;
    for (i = 0; i < n; i++) {
        if ((c = glyph_to_iscii(in[i])) < 0)
            return 0;
        if ((c >= 0x80) != shift) {
            shift = !shift;
            out[len++] = shift ? SO : SI;
        }
        out[len++] = (unsigned char)(c & 0x7F);
    }
    if (shift)
        out[len++] = SI;
    return ansi_to_utf8(out, len, pOutBuffer, nIsciiLen) < 0 ? 0 : 1;
}

/* ISCII to Unicode in the script's block; the count written, negative on failure. */
int Iscii2Unicode(const char *InputIscii, unsigned short *nUnicode, int nUnicodelen, const char *Script)
{
    unsigned char buf[4096];
    unsigned int block = script_block(Script), cp;
    int n, i, len = 0;
    if (!block || (n = utf8_to_ansi(InputIscii, buf, sizeof buf)) < 0)
        return -1;
    for (i = 0; i < n; i++) {
        if (buf[i] == ISC_INV)
            continue;
        if (buf[i] < 0x80)
            cp = buf[i];
        else if (buf[i] >= ISC_FIRST && buf[i] <= ISC_LAST && dev[buf[i] - ISC_FIRST])
            cp = dev[buf[i] - ISC_FIRST];
        else
            return -1;
        if (cp != 0x964 && cp > 0x900)
            cp = cp - 0x900 + block;
        if (len >= nUnicodelen - 1)
            return -1;
        nUnicode[len++] = (unsigned short)cp;
    }
    nUnicode[len] = 0;
    return len;
}

/* Unicode to ISCII, the script taken from each code point. isciiLen is the size of the output
   buffer, as on Windows; under Mono it holds UTF-8, two bytes for each ISCII code from 0x80. */
int Unicode2Iscii(const unsigned short *inputUnicode, char *pOutBuffer, int isciiLen)
{
    /* The consonants of the nukta letters U+0958..U+095E, which ISCII writes as consonant, nukta */
    static const unsigned short nukta_cons[] = {0x915, 0x916, 0x917, 0x91C, 0x921, 0x922, 0x92B};
    unsigned char buf[4096];
    int len = 0, k, c, nukta;
    for (; *inputUnicode; inputUnicode++) {
        unsigned int cp = *inputUnicode, off = (cp - 0x900) % 0x80 + 0x900;
        c = -1;
        nukta = 0;
        if (cp < 0x80)
            c = (int)cp;
        else if (cp == 0x964)
            c = ISC_DANDA;
        else if (cp >= 0x900 && cp < 0xD80) {
            if (off >= 0x958 && off <= 0x95E) {
                off = nukta_cons[off - 0x958];
                nukta = 1;
            }
            for (k = 0; k <= ISC_LAST - ISC_FIRST && c < 0; k++)
                if (dev[k] == off)
                    c = ISC_FIRST + k;
        }
        if (c < 0 || len + nukta >= isciiLen || len + nukta >= (int)sizeof buf)
            return -1;
        buf[len++] = (unsigned char)c;
        if (nukta)
            buf[len++] = ISC_NUKTA;
    }
    if (ansi_to_utf8(buf, len, pOutBuffer, isciiLen) < 0)
        return -1;
    return len;
}

/* Roman letters of ISCII 0xA1..0xEA: plain ASCII, and international, where long vowels and
   retroflex letters carry Latin-1 accents (circumflex; the acute accent 0xB4 after the letter). */
static const char *roman[][2] = {
    {"n", "n"}, {"m", "m"}, {"h", "h"},
    {"a", "a"}, {"aa", "\xE2"}, {"i", "i"}, {"ii", "\xEE"}, {"u", "u"}, {"uu", "\xFB"}, {"ri", "ri"},
    {"e", "e"}, {"e", "e"}, {"ai", "ai"}, {"e", "e"}, {"o", "o"}, {"o", "o"}, {"au", "au"}, {"o", "o"},
    {"k", "k"}, {"kh", "kh"}, {"g", "g"}, {"gh", "gh"}, {"ng", "ng"}, {"ch", "ch"}, {"chh", "chh"},
    {"j", "j"}, {"jh", "jh"}, {"ny", "ny"}, {"t", "t\xB4"}, {"th", "t\xB4h"}, {"d", "d\xB4"},
    {"dh", "d\xB4h"}, {"n", "n\xB4"}, {"t", "t"}, {"th", "th"}, {"d", "d"}, {"dh", "dh"}, {"n", "n"},
    {"n", "n"}, {"p", "p"}, {"ph", "ph"}, {"b", "b"}, {"bh", "bh"}, {"m", "m"}, {"y", "y"},
    {"y", "y"}, {"r", "r"}, {"r", "r"}, {"l", "l"}, {"l", "l\xB4"}, {"l", "l"}, {"v", "v"},
    {"sh", "sh"}, {"sh", "s\xB4h"}, {"s", "s"}, {"h", "h"}, {"", ""},
    {"aa", "\xE2"}, {"i", "i"}, {"ii", "\xEE"}, {"u", "u"}, {"uu", "\xFB"}, {"ri", "ri"}, {"e", "e"},
    {"e", "e"}, {"ai", "ai"}, {"e", "e"}, {"o", "o"}, {"o", "o"}, {"au", "au"}, {"o", "o"},
    {"", ""}, {"", ""}, {".", "."}};

int Iscii2RomanIsfoc(const char *InputRomanIsfoc, char *pOutBuffer, int nOutputLen, short nRomanCase,
                     short nRomanInternational)
{
    unsigned char in[4096], out[4096 * 4];
    int n, i, j, len = 0;
    if ((n = utf8_to_ansi(InputRomanIsfoc, in, sizeof in)) < 0)
        return 0;
    for (i = 0; i < n; i++) {
        const char *s;
        if (in[i] < 0x80) {
            out[len++] = in[i];
            continue;
        }
        if (in[i] >= 0xF1 && in[i] <= ISC_LAST) {
            out[len++] = (unsigned char)('0' + in[i] - 0xF1);
            continue;
        }
        if (in[i] < ISC_FIRST || in[i] > ISC_DANDA)
            return 0;
        s = roman[in[i] - ISC_FIRST][nRomanInternational == 1];
        if (len + strlen(s) + 1 > sizeof out)
            return 0;
        while (*s)
            out[len++] = (unsigned char)*s++;
        /* a consonant's inherent a, dropped before a vowel sign or halant */
        if (in[i] >= 0xB3 && in[i] < ISC_INV) {
            j = (i + 1 < n && in[i + 1] == ISC_NUKTA) ? i + 2 : i + 1;
            if (j >= n || in[j] < 0xDA || in[j] > ISC_HALANT)
                out[len++] = 'a';
        }
    }
    if (nRomanCase == 1)
        for (i = 0; i < len; i++)
            if (islower(out[i]) || (out[i] >= 0xE0 && out[i] != 0xF7 && out[i] != 0xFF))
                out[i] = (unsigned char)(out[i] - 0x20);
    return ansi_to_utf8(out, len, pOutBuffer, nOutputLen) < 0 ? 0 : 1;
}

int SetDllPath(const char *newPath)
{
    dll_path[0] = 0;
    if (newPath)
        strncat(dll_path, newPath, sizeof dll_path - 1);
    return 1;
}
