using System;
using System.Drawing;
using System.Text;
using Com.Pelrerio.Gist.Converters;

namespace Com.Pelrerio.Gist.Utils
{
    public class Utility
    {
        public const char ATR = 'ï';
        public const char INV = 'ë';

        public Font[] fontArr = new Font[FontInit.m_noOfScripts];

        private char m_defScriptChar;
        private string[] m_scriptAvailableArr;
        private string m_defScriptName = FontInit.defDefScript;

        /// <summary>
        /// m_defScriptChar is still its default while this lookup runs, so a default name missing
        /// from the table would give that value back.
        /// </summary>
        public Utility()
        {
            m_defScriptChar = findScriptChar(m_defScriptName);
            m_scriptAvailableArr = new Converter().getScripts();
        }

        string[] getScriptsAvailable() { return m_scriptAvailableArr; }

        public bool isScriptAvailable(string script)
        {
            for (int i = 0; i < m_scriptAvailableArr.GetLength(0); i++)
                if (m_scriptAvailableArr[i].Equals(script)) return true;
            return false;
        }

        /* this function returns corresponding 'scrAtr' for 'scrName' */
        public char findScriptChar(string script)
        {
            if (script == null) return FontInit.chScrAtrWhenNoScript;
            for (int i = 0; i < FontInit.m_noOfScripts; i++)
                if (script.Equals(FontInit.strScr[i])) return FontInit.strScrAtr[i];
            // Unknown names fall back to the default script's attribute, not the no-script one.
            return m_defScriptChar;
        }

        /* this function returns corresponding 'scrName' for 'scrAtr' */
        public string getScript(char chAtr)
        {
            if (chAtr == FontInit.chScrAtrWhenNoScript) return null;
            for(int i=0; i<FontInit.m_noOfScripts; i++)
                if (chAtr == FontInit.strScrAtr[i]) return FontInit.strScr[i];
            // Unknown attributes fall back to the default script name.
            return m_defScriptName;
        }

        void setDefaultScript(string defScr)    { m_defScriptName = defScr;    }

        string getFontFileName(string scriptName)
        {
            for(int i=0; i<FontInit.m_noOfScripts; i++)
                if (scriptName == FontInit.strScr[i]) return FontInit.strFontFile[i];
            return null;
        }

        /// <summary>
        /// Returns the first block index whose start is not below iUpto, or the last index if none
        /// is; e.g. blocks {0,5,9} with iUpto 6 give 2. An empty array throws.
        /// </summary>
        int getCorrectISCIIIndex(int iUpto, int[] isciiBlockArray)
        {
            int i = 0;
            for(; isciiBlockArray[i] < iUpto; ++i)
            {
                if (i >= isciiBlockArray.GetLength(0) - 1) break;
            }
            return i;
        }

        int getCorrectISFOCIndex(int iUpto,int[] isfocBlockArray)
        {
            int i = 0;
            for (; isfocBlockArray[i] < iUpto; ++i)
            {
                if (i >= isfocBlockArray.GetLength(0) - 1) break;
            }
            return i;
        }

        public static string getVersion() { return Ver.getVersion(); }

        string getPlainIsciiText(string text)
        {
            string strReturn = text;
            StringBuilder sb = new StringBuilder(strReturn);
            int iIndex = -1;
            // The ATR char, the attribute after it and, when any INV is left in the text, one more
            // char are removed together.
            while ((iIndex = strReturn.IndexOf(ATR)) >= 0)
            {
                sb.Remove(iIndex, 1);
                if (strReturn.Length >= (iIndex + 2)) sb.Remove(iIndex, 1);
                if (strReturn.Length >= (iIndex + 3) && (strReturn.IndexOf(INV) >= 0))
                    sb.Remove(iIndex, 1);
                strReturn = sb.ToString();
            }
            return strReturn;
        }

        bool isWhiteSpace(char c)   {
            char[] whiteSpace = { '\r', '\n', ' ' };
            for(int i=0; i<whiteSpace.GetLength(0); i++)
                if(c==whiteSpace[i]) return true;
            return false;
        }

        int nextNonWhiteSpace(string text, int isciiPos)    {
            // Only CR, LF and space count as white space; -1 means nothing but white space
            // remains.
            for (; (text.Length > isciiPos) && (isWhiteSpace(text[isciiPos])); ++isciiPos) ;
            if (isciiPos >= text.Length) isciiPos = -1;
            return isciiPos;
        }



        void makeFontsFromSystem(int fontSize)  {
            for (int i = 0; i < FontInit.m_noOfScripts; i++)
                fontArr[i] = new Font(FontInit.strFontName[i] + " Normal", fontSize);
        }

        string rectifyString(string isciiText, bool bFirstTime)
        {
            StringBuilder sb = new StringBuilder(isciiText);
            int iPos = 0;

            // A lone CR gets an LF inserted after it, so every line break ends as CRLF.
            for (; (iPos = isciiText.IndexOf('\r', iPos)) >= 0; iPos++)
            {
                if (isciiText.Length > iPos + 1 && isciiText[iPos + 1] != '\n')
                {
                    sb.Insert(++iPos, '\n');
                    isciiText = sb.ToString();
                }
            }

            /* search for the ATR char and work on that string from ATR char to the next ATR char */
            iPos = -1;
            // Each ATR pair followed by text is moved past any leading white space, so the marker
            // sits directly before the first visible char; an INV right after the pair leaves it
            // in place.
            while ((iPos = isciiText.IndexOf(ATR, iPos + 1)) > -1)
            {
                int len = isciiText.Length;
                int newIsciiPos = -1;

                /* work in ISCII Block only if the char after ATR is not INV  and is not the last char*/
                if (len > ((iPos + 2)) && (isciiText[iPos + 2] != INV))
                {
                    if (isWhiteSpace(isciiText[iPos + 2])) newIsciiPos = nextNonWhiteSpace(isciiText, (iPos + 2));
                    else newIsciiPos = (iPos + 2);
                    // All-white-space tail: the pair goes to the end.
                    if (newIsciiPos < 0) newIsciiPos = len; // if the ISCII text is the last thing in the file
                    sb.Insert(newIsciiPos, ATR);
                    sb.Insert((newIsciiPos + 1), isciiText[iPos + 1]);
                    sb.Remove(iPos, 2);
                    isciiText = sb.ToString();
                }
            }

            /* if the text ends with ATR and its attribute, add INV */
            if (isciiText.Length >= 2 && isciiText[isciiText.Length - 2] == ATR)
            {
                sb.Append(INV);
                isciiText = sb.ToString();
            }

            /* remove all the INV chars except the last(the one at the end of block) */
            iPos = -1;
            // Only an INV that is the very last char survives.
            while ((iPos = isciiText.IndexOf(INV, iPos + 1)) > -1)
                if (iPos < isciiText.Length - 1)
                {
                    sb.Remove(iPos--, 1);
                    isciiText = sb.ToString();
                }

            // Only on a later pass is a default-script marker added at the start, or appended with
            // INV when the text is all white space.
            if (bFirstTime == false)
            {

                int len = isciiText.Length;

                /* add the default Attribute and INV if not already present */
                if (len > 0)
                {
                    int nextNonWpsp = nextNonWhiteSpace(isciiText, 0);
                    if (nextNonWpsp == -1 || nextNonWpsp >= isciiText.Length)
                    {
                        sb.Append(ATR);
                        sb.Append(findScriptChar(m_defScriptName));
                        sb.Append(INV);
                        isciiText = sb.ToString();
                    }
                    else if (isciiText[nextNonWpsp] != ATR)
                    {
                        sb.Insert(nextNonWpsp, ATR);
                        sb.Insert((nextNonWpsp + 1), findScriptChar(m_defScriptName));
                        isciiText = sb.ToString();
                    }
                }
            }

            // Pairs whose attribute lies outside 'A'..'K' and 'q'..'v' are dropped.
            iPos = -1;
            while ((iPos = isciiText.IndexOf(ATR, iPos + 1)) > -1)
            {
                int len = isciiText.Length;
                if (len > (iPos + 1))
                {
                    char ch = isciiText[iPos + 1];
                    // 'q'..'v' are the attributes isLToR treats as right-to-left.
                    if ((ch < FontInit.chScrAtrWhenNoScript) || (ch > 'K'))
                        if ((ch < 'q') || (ch > 'v')) 
                    {
                        sb.Remove(iPos, 2);
                        isciiText = sb.ToString();
                    }
                }
            }

            // Of two adjacent ATR pairs, the second is dropped so the first one wins.
            iPos = -1;
            while ((iPos = isciiText.IndexOf(ATR, iPos + 1)) > -1)
            {
                int len = isciiText.Length;
                if (len > (iPos + 2))
                {
                    if (isciiText[iPos + 2] == ATR)
                        sb.Remove(iPos + 2, 2);
                    isciiText = sb.ToString();
                }
            }

            /* sometimes a ATR may come with a script attrib which is not present
             * in the filewe are in
             * so in this case we will replace that with the default attrib
             */
            iPos = -1;
            // Attributes of scripts not listed as available are swapped for the default script's
            // attribute; a trailing ATR has none and is left as it is.
            while((iPos = isciiText.IndexOf(ATR,iPos+1)) > -1 && iPos + 1 < isciiText.Length)
            {
                char ch = isciiText[iPos+1];
                if(isScriptAvailable( getScript(ch) ) == false)
                {
                    sb.Remove(iPos+1,1);

                    ch = findScriptChar(m_defScriptName);

                    sb.Insert(iPos+1,ch);
                    isciiText = sb.ToString();
                }
            }

            return isciiText;
        }

        public bool isLToR (string strScript)
        {
            char AtrScript = findScriptChar(strScript);

            // Attributes 'q'..'v' mark right-to-left scripts; all others, the no-script value
            // included, read left to right.
            if ((AtrScript >= 'q') && (AtrScript <= 'v')) return false;
            else return true;
        }

        public static string Reverse(string str)
        {
            // Recursion depth and copying grow with length, one level per char.
            if (str.Length <= 1) return str;
            else return Reverse(str.Substring(1)) + str.Substring(0, 1);
        }
    }
}
