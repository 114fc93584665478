using System;
using System.Collections;
using System.Text;
using Com.Pelrerio.Gist.Utils;

namespace Com.Pelrerio.Gist.Converters
{
    /// <summary>
    /// Converts ISCII Devanagari text into the glyph codes of the bilingual ISFOC font
    /// DVBW-TTYogesh: chars below 0x80 pass unchanged, the Devanagari glyphs lie in the upper half.
    /// </summary>
    public class DevBSc : IConverter
    {
        /// <summary>
        /// ISCII digits zero to nine; ISCII.cs stops at the viram.
        /// </summary>
        private const char FIRST_DIGIT = '\u00f1';
        private const char LAST_DIGIT = '\u00fa';

        /// <summary>
        /// This converter's own plain glyph table, not the font's real glyph positions, which are
        /// in none of these files. Slots, in order: ISCII 0xA1..0xEA (signs, vowels, consonants,
        /// vowel signs, halant, nukta, viram), the ten digits, a half form for each consonant
        /// 0xB3..0xD8, and the reph. They take the codes 0x81..0xFF in turn, passing over 0x8E and
        /// 0x9E, whose Windows-1252 characters revTransform does not map back.
        /// </summary>
        private static char[] glyph = new char[(ISCII.LAST_ISCII - ISCII.FIRST_ISCII + 1) + 10 + (ISCII.ISC_ha - ISCII.ISC_ka + 1) + 1];
        private const int DIGIT_SLOT = ISCII.LAST_ISCII - ISCII.FIRST_ISCII + 1;
        private const int HALF_SLOT = DIGIT_SLOT + 10;
        private const int REPH_SLOT = HALF_SLOT + (ISCII.ISC_ha - ISCII.ISC_ka + 1);

        static DevBSc()
        {
            // Codes 0x80..0x9F are written as the Windows-1252 characters those bytes show as.
            Encoding ansi = Encoding.GetEncoding(1252);
            int code = 0x81;
            for (int i = 0; i < glyph.Length; i++, code++)
            {
                if (code == 0x8E || code == 0x9E)
                    code++;
                glyph[i] = ansi.GetString(new byte[] { (byte)code })[0];
            }
        }

        public DevBSc() { }

        public bool isLToR()
        {
            return true;
        }

        private static bool isConsonant(char ch)
        {
            return ch >= ISCII.ISC_FIRST_CONS && ch <= ISCII.ISC_LAST_CONS;
        }

        /// <summary>
        /// The full glyph of an ISCII char; ISC_INV has none, it only carries a vowel sign.
        /// </summary>
        private static void full(StringBuilder sb, char ch)
        {
            if (ch != ISCII.ISC_INV)
                sb.Append(glyph[ch - ISCII.FIRST_ISCII]);
        }

        /// <summary>
        /// Converts strIscii and appends the glyphs to rs.strConverted, one index entry a
        /// syllable; cnv_fn is where strIscii starts in the whole ISCII text.
        /// </summary>
        /// <returns>The number of chars written</returns>
        public int iscii2foc(string strIscii, returnStructure rs, int cnv_fn)
        {
            StringBuilder sb = new StringBuilder(rs.strConverted);
            int start = sb.Length;
            ArrayList isciiBlocks = new ArrayList();
            ArrayList isfocBlocks = new ArrayList();
            int n = strIscii.Length;
            int i = 0;
            while (i < n)
            {
                char ch = strIscii[i];
                if (!isConsonant(ch) && (ch < ISCII.ISC_FIRST_VOWEL || ch > ISCII.ISC_LAST_VOWEL))
                {
                    if (ch >= ISCII.FIRST_ISCII && ch <= ISCII.LAST_ISCII)
                        full(sb, ch);
                    else if (ch >= FIRST_DIGIT && ch <= LAST_DIGIT)
                        sb.Append(glyph[DIGIT_SLOT + ch - FIRST_DIGIT]);
                    else
                        sb.Append(ch);
                    i++;
                    continue;
                }
                isciiBlocks.Add(cnv_fn + i);
                isfocBlocks.Add(sb.Length);

                // The syllable: consonants joined by halant, each with its nukta, or a vowel.
                ArrayList cluster = new ArrayList();
                cluster.Add(i++);
                if (isConsonant(ch))
                {
                    while (true)
                    {
                        if (i < n && strIscii[i] == ISCII.ISC_nukta)
                            i++;
                        if (i + 1 < n && strIscii[i] == ISCII.ISC_halant && isConsonant(strIscii[i + 1]))
                        {
                            cluster.Add(i + 1);
                            i += 2;
                        }
                        else
                            break;
                    }
                }
                bool visibleHalant = false;
                char matra = '\0';
                if (isConsonant(ch) && i < n && strIscii[i] >= ISCII.ISC_FIRST_MATRA && strIscii[i] <= ISCII.ISC_LAST_MATRA)
                    matra = strIscii[i++];
                else if (i < n && strIscii[i] == ISCII.ISC_halant && isConsonant(ch))
                {
                    visibleHalant = true;
                    i++;
                }
                int signs = i;
                while (i < n && strIscii[i] >= ISCII.ISC_FIRST_DOT && strIscii[i] <= ISCII.ISC_LAST_DOT)
                    i++;

                // ra + halant at the head of a cluster becomes the reph, written last.
                int first = 0;
                bool reph = cluster.Count > 1 && ch == ISCII.ISC_ra && strIscii[(int)cluster[0] + 1] == ISCII.ISC_halant;
                if (reph)
                    first = 1;
                if (matra == ISCII.ISC_ee_m)
                    full(sb, matra);
                for (int k = first; k < cluster.Count; k++)
                {
                    int at = (int)cluster[k];
                    char cons = strIscii[at];
                    if (k < cluster.Count - 1 && cons != ISCII.ISC_INV)
                        sb.Append(glyph[HALF_SLOT + cons - ISCII.ISC_FIRST_CONS]);
                    else
                        full(sb, cons);
                    if (at + 1 < n && strIscii[at + 1] == ISCII.ISC_nukta)
                        full(sb, ISCII.ISC_nukta);
                }
                if (visibleHalant)
                    full(sb, ISCII.ISC_halant);
                if (matra != '\0' && matra != ISCII.ISC_ee_m)
                    full(sb, matra);
                for (; signs < i; signs++)
                    full(sb, strIscii[signs]);
                if (reph)
                    sb.Append(glyph[REPH_SLOT]);
            }

            rs.strConverted = sb.ToString();
            rs.nISCIICharsConverted += n;
            rs.nISFOCCharsConverted += sb.Length - start;
            rs.nSyllablesPresent += isciiBlocks.Count;
            rs.indexToIsciiBlocks = append(rs.indexToIsciiBlocks, isciiBlocks, false);
            rs.indexToIsfocBlocks = append(rs.indexToIsfocBlocks, isfocBlocks, false);
            rs.indexToScripts = append(rs.indexToScripts, isciiBlocks, true);
            return sb.Length - start;
        }

        /// <summary>
        /// Adds one entry a syllable to an index array of rs, which earlier stretches may have
        /// begun; the script's row in FontInit when bScript is set.
        /// </summary>
        private static int[] append(int[] arr, ArrayList blocks, bool bScript)
        {
            int scriptIndex = Array.IndexOf(FontInit.strScr, "Devanagari");
            int old = arr == null ? 0 : arr.Length;
            int[] result = new int[old + blocks.Count];
            if (arr != null)
                arr.CopyTo(result, 0);
            for (int k = 0; k < blocks.Count; k++)
                result[old + k] = bScript ? scriptIndex : (int)blocks[k];
            return result;
        }
    }
}
