using System;
using System.Text;
using Com.Pelrerio.Gist.Utils;
namespace Com.Pelrerio.Gist.Converters
{
    /// <summary>
    /// Class provides functions for converting between unicode encoded Indian language 
    /// strings and Iscii strings
    /// </summary>
    public partial class Converter
    {

        const char INV = Utility.INV;

        static IConverter i2fObj;

        /*
  * string stores isfoc converted characters
  */

    private string strIsfoc;

        /*
  * string used to store name of the convertion required in isfoc
  */

        private string strScript;

        private string[] strScriptNames = new String[FontInit.m_noOfScripts];

        //interface between script names and corresponding classes

        static Utility utility = new Utility();

        /// <summary>
        /// strScriptNames first holds 11 slots, one per FontInit entry; a slot with no converter
        /// class gets "" so that scriptsAvailable can drop it.
        /// </summary>
        public Converter()
        {
            for (int i = 0; i < FontInit.m_noOfScripts; i++)
            {
                if (FontInit.strClassnames[i] != null)
                    strScriptNames[i] = FontInit.strScr[i];
                else
                    strScriptNames[i] = "";
            }
            // Must run after the loop above, because it compacts the array and removes the empty
            // slots.
            scriptsAvailable();
        }

        /// <summary>
        /// Two passes: the first sizes the new array, the second copies the names in their original
        /// order, e.g. slots {"A","","B"} become {"A","B"}.
        /// </summary>
        private void scriptsAvailable()
        {
            int i = 0;
            int count = 0;
            for (; i < FontInit.m_noOfScripts; i++)
                if (!strScriptNames[i].Equals(""))
                    count++;
            string[] strTemp = new string[count];
            int pos = 0;
            i = 0;
            for (; i < FontInit.m_noOfScripts; i++)
                if (!strScriptNames[i].Equals(""))
                    strTemp[pos++] = strScriptNames[i];
            // After this the array has no empty entries, and its length is the count of scripts
            // that have a converter class.
            strScriptNames = strTemp;
        }

        /// <summary>
        /// Removes occurrences of ch in place and returns the same StringBuilder that was passed
        /// in.
        /// </summary>
        private StringBuilder squeeze(StringBuilder stringBuf, char ch)
        {
            int size = stringBuf.Length;
            int i = 0;
            for (i = 0; i < size; i++)
            {
                if (stringBuf[i] == ch)
                {
                    stringBuf.Remove(i--, 1);
                    size = stringBuf.Length;
                }
            }
            return stringBuf;
        }

        /// <param name="strIscii">A string containing Iscii-11 data to convert</param>
        /// <returns> Returns string containing the ISFOC converted text</returns>
        /// <exception cref="System.ArgumentException"> Throws ArgumentException if mentioned script 
        /// is not recognized</exception>
        /// <seealso cref="getScripts()"> for details on recognized scripts</seealso>
        /// <remarks>
        /// Convert the passed in Iscii-11 encoded string into ISFOC format consistent
        /// with the mentioned script.<para/>
        /// The converted text is mapped back to the pre-Unicode character positions
        /// by revTransform before it is returned.<para/>
        /// The script is a unique name given to each type of convertion.<para/>
        /// </remarks>
        public string ConvertToIsfoc(string strIscii, string scriptName)
        {
            // The name must match one of the compacted script names exactly; an unknown or null
            // name ends with the ArgumentException below before any conversion runs.
            bool flag = false;
            int i;
            for (i = 0; i < strScriptNames.Length; i++)
                if (strScriptNames[i].Equals(scriptName))
                {
                    flag = true;
                    break;
                }
            if (!flag)
                throw new ArgumentException("improper script:" + scriptName);
            // The overload fills rs.strConverted, which is then mapped back through revTransform,
            // unlike IsciiToIsfoc, which applies win9xTransform only on Win32Windows.
            returnStructure rs = new returnStructure();
            IsciiToIsfoc(strIscii, rs, scriptName);
            return revTransform(rs.strConverted);
            //Convert back to pre-Unicode mappings
        }
        /// <param name="strIscii">A string containing Iscii-11 data to convert</param>
        /// <returns> Returns string containing the ISFOC converted text</returns>
        /// <exception cref="System.ArgumentException"> Throws ArgumentException if mentioned script 
        /// is not recognized</exception>
        /// <seealso cref="getScripts()"> for details on recognized scripts</seealso>
        /// <remarks>
        /// Convert the passed in Iscii-11 encoded string into ISFOC format consistent
        /// with the mentioned script.<para/>
        /// On Win 95/98/Me the converted text is passed through win9xTransform
        /// before it is returned.<para/>
        /// The script is a unique name given to each type of convertion.<para/>
        /// </remarks>        
        public string IsciiToIsfoc(string strIscii, string scriptName)
        {
            // Same script check as ConvertToIsfoc, so both public entry points reject the same
            // names.
            bool flag = false;
            int i;
            for (i = 0; i < this.strScriptNames.Length; i++)
                if (this.strScriptNames[i].Equals(scriptName))
                {
                    flag = true;
                    break;
                }

            if (!flag)
                throw new ArgumentException("improper script:" + scriptName);

            returnStructure rs = new returnStructure();
            
            IsciiToIsfoc(strIscii, rs, scriptName);
            // Only the Win 95/98/Me platform family reports Win32Windows, so on every other
            // platform the converted text is returned unchanged.
            if(Environment.OSVersion.Platform==PlatformID.Win32Windows)
                return win9xTransform(rs.strConverted);
            else
                return rs.strConverted;
        }

        /// <summary>
        /// This private method sets the class object associated with each type of conversion
        /// </summary>

        private void setObject()
        {
            // A null script clears the shared converter object; i2fObj is static, so the choice is
            // shared across all Converter instances.
            if (strScript == null)
                i2fObj = null;
            else
            {
                int i = 0;
                for (i = 0; i < FontInit.m_noOfScripts; i++)
                    if (strScript == FontInit.strScr[i])
                    {
                        i2fObj = FontInit.strClassnames[i];
                        break;
                    }

                // The loop leaves i at m_noOfScripts only when no entry in FontInit.strScr matched,
                // so an unmatched script falls back to the Devanagari converter class.
                if (i >= FontInit.m_noOfScripts)
                {
                    for (i = 0; i < FontInit.m_noOfScripts; i++)
                        if ("Devanagari" == FontInit.strScr[i])
                        {
                            i2fObj = FontInit.strClassnames[i];
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// With no script set, nothing is appended to rs; otherwise i2fObj must already have been
        /// chosen by setObject for this script.
        /// </summary>
        private void callConverter(string strIscii, returnStructure rs, int pos)
        {
            if (strScript == null)
                return;
            i2fObj.iscii2foc(strIscii, rs, pos);
        }

        private void setScript(char chAtr)
        {
            // Script names come from the shared Utility instance, keyed by the attribute
            // character.
            strScript = utility.getScript(chAtr);
        }

        /// <summary>
        /// Returns array of names of scripts supported, and are listed in FontInit.strScr and used 
        /// to convert iscii to isfoc
        /// </summary>
        /// <returns>String[] containing a list array of script names supported</returns>
        /// <remarks>This returns names of scripts which may be used to convert Iscii
        ///	  		to isfoc.
        ///	</remarks>
        public String[] getScripts()
        {
            // The internal array itself is returned, so a change a caller makes to it changes
            // which names ConvertToIsfoc and IsciiToIsfoc accept.
            return strScriptNames;
        }

        /// <summary>
        /// Only occurrences of ch followed by a character in 'A'..'K' or 'q'..'v' are counted; a ch
        /// at the end of the string is paired with '\0' and so is never counted.
        /// </summary>
        private int occurrencesOf(char ch, string strTemp)
        {
            int count = 0;
            int i = 0;
            while ((i = strTemp.IndexOf(ch, i)) >= 0)
            {
                char next = i + 1 < strTemp.Length ? strTemp[i + 1] : '\0';
                if ((next >= 'A' && next <= 'K') ||
                    (next >= 'q' && next <= 'v'))
                    count++;
                // The search resumes one past the match, so overlapping runs such as two adjacent
                // ch are each examined.
                i++;
            }
            return count;
        }
        /// <summary>
        /// Records the positions of the same occurrences that occurrencesOf counts, so arrScr must
        /// hold at least occurrencesOf(ch, strTemp) entries or the store throws
        /// IndexOutOfRangeException.
        /// </summary>
        private int fillAtrs(char ch, string strTemp, int[] arrScr)
        {
            int count = 0;
            int i = 0;
            while ((i = strTemp.IndexOf(ch, i)) >= 0)
            {
                char next = i + 1 < strTemp.Length ? strTemp[i + 1] : '\0';
                if ((next >= 'A' && next <= 'K') ||
                    (next >= 'q' && next <= 'v'))
                {
                    // Positions are stored in ascending order, starting at arrScr[0].
                    arrScr[count] = i;
                    count++;
                }
                i++;
            }
            return count;
        }

        /// <summary>
        /// Call this function to transform ISFOC text to handle issues which occur on Win 95/98/Me.<para/>
        /// In case your text does not consist of any special characters
        /// (that is, your language does not require a font-specific
        /// transformation), then you do not need to call this function.
        /// </summary>
        /// <param name="strInput">The string containing the text which needs to be transformed</param>
        /// <returns>A transformed string which can be displayed correctly.
        /// </returns>
        public string win9xTransform(string strInput)
        {
            StringBuilder strBuffer;
            string strTemp = strInput;
            // chIn[k] is replaced by chOut[k]; the two arrays must stay index-aligned and the same
            // length.
            char[] chOut = new char[16];
            char[] chIn = new char[16];
            chIn[0] = '\u201A';
            chOut[0] = '\u0590';
            chIn[1] = '\u201E';
            chOut[1] = '֑';
            chIn[2] = '\u2026';
            chOut[2] = '֒';
            chIn[3] = '\u2020';
            chOut[3] = '֓';
            chIn[4] = '\u2021';
            chOut[4] = '֔';
            chIn[5] = '\u2030';
            chOut[5] = '֕';
            chIn[6] = '\u2039';
            chOut[6] = '֖';
            chIn[7] = '\u2018';
            chOut[7] = '֗';
            chIn[8] = '\u2019';
            chOut[8] = '֘';
            chIn[9] = '\u201C';
            chOut[9] = '֙';
            chIn[10] = '\u201D';
            chOut[10] = '֚';
            chIn[11] = '\u2022';
            chOut[11] = '֛';
            chIn[12] = '\u2013';
            chOut[12] = '֜';
            chIn[13] = '\u2014';
            chOut[13] = '֝';
            chIn[14] = '\u2122';
            chOut[14] = '֞';
            chIn[15] = '\u203A';
            chOut[15] = '֟';
            int i;
            int j = 0;
            // The lookup string is built from chIn so that IndexOf gives the index of the matching
            // pair in chOut.
            string str1 = new String(chIn);
            for (; j < strTemp.Length; j++)
            {
                char ch = strTemp[j];
                i = str1.IndexOf(ch);
                if (i > -1)
                {
                    // Each match replaces exactly one character with one character, so the length
                    // and the positions of later characters never change and j stays valid.
                    strBuffer = new StringBuilder(strTemp);
                    strBuffer.Remove(j, 1);
                    strBuffer.Insert(j, chOut[i]);
                    strTemp = strBuffer.ToString();
                }
            }
            // A string with none of the chIn characters comes back unchanged; an empty string
            // returns at once.
            return strTemp;
        }

        /// <summary>
        /// Call this function to map ISFOC text back to the pre-Unicode character positions.
        /// </summary>
        /// <param name="strInput">Target string we wish to transform.
        /// </param>
        /// <returns>Transformed String.
        /// </returns>
        public String revTransform(String strInput)
        {
            StringBuilder strBuffer;
            String strTemp = strInput;
            // Runs in the opposite direction to win9xTransform: a character found in chOut is
            // replaced by the chIn character at the same index.
            char[] chOut = new char[24];
            char[] chIn = new char[24];
            chIn[0] = '\u0082';
            chOut[0] = '\u201A';
            chIn[1] = '\u0083';
            chOut[1] = '\u0192';
            chIn[2] = '\u0084';
            chOut[2] = '\u201E';
            chIn[3] = '\u0085';
            chOut[3] = '\u2026';
            chIn[4] = '\u0086';
            chOut[4] = '\u2020';
            chIn[5] = '\u0087';
            chOut[5] = '\u2021';
            chIn[6] = '\u0088';
            chOut[6] = '\u02C6';
            chIn[7] = '\u0089';
            chOut[7] = '\u2030';
            chIn[8] = '\u008a';
            chOut[8] = '\u0160';
            chIn[9] = '\u008b';
            chOut[9] = '\u2039';
            chIn[10] = '\u008c';
            chOut[10] = '\u0152';
            chIn[11] = '\u0091';
            chOut[11] = '\u2018';
            chIn[12] = '\u0092';
            chOut[12] = '\u2019';
            chIn[13] = '\u0093';
            chOut[13] = '\u201C';
            chIn[14] = '\u0094';
            chOut[14] = '\u201D';
            chIn[15] = '\u0095';
            chOut[15] = '\u2022';
            chIn[16] = '\u0096';
            chOut[16] = '\u2013';
            chIn[17] = '\u0097';
            chOut[17] = '\u2014';
            chIn[18] = '\u0098';
            chOut[18] = '\u02DC';
            chIn[19] = '\u0099';
            chOut[19] = '\u2122';
            chIn[20] = '\u009a';
            chOut[20] = '\u0161';
            chIn[21] = '\u009b';
            chOut[21] = '\u203A';
            chIn[22] = '\u009c';
            chOut[22] = '\u0153';
            chIn[23] = '\u009f';
            chOut[23] = '\u0178';
            int i;
            int j = 0;
            // The search string is built from chOut, not chIn, because chOut holds the characters
            // being looked for.
            String str1 = new String(chOut);
            for (; j < strTemp.Length; j++)
            {
                char ch = strTemp[j];
                i = str1.IndexOf(ch);
                if (i > -1)
                {
                    // As in win9xTransform, a one-for-one swap keeps the string length fixed, so
                    // each position is examined once and a substituted character is not looked up
                    // again.
                    strBuffer = new StringBuilder(strTemp);
                    strBuffer.Remove(j, 1);
                    strBuffer.Insert(j, chIn[i]);
                    strTemp = strBuffer.ToString();
                }
            }
            return strTemp;
        }
        /// <returns> Returns string containing isfoc formatted text
        /// </returns>
        /// <remarks>Returns the ISFOC converted string if available. It returns null if
        ///	ConvertToIsfoc(strIscii,scriptName) is not first called.
        /// </remarks>
        public override string ToString()
        {
            return strIsfoc;
        }
    }
}
