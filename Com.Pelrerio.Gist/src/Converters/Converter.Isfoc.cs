using System;
using System.Text;
using Com.Pelrerio.Gist.Utils;
namespace Com.Pelrerio.Gist.Converters
{
    public partial class Converter
    {
        /// <summary>
        /// The text starts in scriptName; each ATR char followed by a script attribute switches
        /// the script, and each stretch between the switches goes, with its position, to the
        /// converter of its script. The result lands in rs.strConverted, INV squeezed out, and is
        /// kept for ToString.
        /// </summary>
        private void IsciiToIsfoc(string strIscii, returnStructure rs, string scriptName)
        {
            strScript = scriptName;
            setObject();
            int[] arrAtrs = new int[occurrencesOf(Utility.ATR, strIscii)];
            fillAtrs(Utility.ATR, strIscii, arrAtrs);
            rs.strConverted = "";
            int start = 0;
            for (int i = 0; i <= arrAtrs.Length; i++)
            {
                int end = i < arrAtrs.Length ? arrAtrs[i] : strIscii.Length;
                if (end > start)
                    callConverter(strIscii.Substring(start, end - start), rs, start);
                if (i < arrAtrs.Length)
                {
                    setScript(strIscii[end + 1]);
                    setObject();
                    start = end + 2;
                }
            }
            rs.strConverted = squeeze(new StringBuilder(rs.strConverted), INV).ToString();
            strIsfoc = rs.strConverted;
        }
    }
}
