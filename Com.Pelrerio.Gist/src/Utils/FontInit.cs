/*
 * Parallel static arrays hold per-script settings at a shared index: script name, attribute char,
 * font file, font name, key and converter. The static constructor sizes them for 11 scripts but
 * fills only index 0 (Devanagari), so the other slots hold null or '\0'. Utility scans these
 * arrays by name or attribute.
 */
using System;

namespace Com.Pelrerio.Gist.Utils
{
    public class FontInit
    {
        public const int m_noOfScripts = 11;
        public const string defDefScript = "Devanagari";
        public const char chScrAtrWhenNoScript = 'A';

        public static string[] strScr;
        public static char[] strScrAtr;
        public static string[] strFontFile;
        public static string[] strFontName;
        public static string[] strKeys;
        public static IConverter[] strClassnames;

        static FontInit()
        {
            int c = -1;

            strScr          = new string[m_noOfScripts];
            strScrAtr       = new char[m_noOfScripts];
            strFontFile     = new string[m_noOfScripts];
            strFontName     = new string[m_noOfScripts];
            strKeys         = new string[m_noOfScripts];
            strClassnames   = new IConverter[m_noOfScripts];

            c += 1;
            strScr[c] = defDefScript;
            strScrAtr[c] = 'B';
            strFontFile[c] = "dvbwyg0n.ttf";
            strFontName[c] = "DVBW-TTYogesh";
            strKeys[c] = "DV";
            // A TypeLoadException leaves this converter slot null instead of failing the type
            // initializer.
            try { strClassnames[c] = new Com.Pelrerio.Gist.Converters.DevBSc(); } catch (TypeLoadException) { }
        }
    }
}
