/*
 * Result holder passed to IConverter.iscii2foc as its rs argument; its arrays and string stay null
 * until assigned.
 */
namespace Com.Pelrerio.Gist.Converters
{
    public class returnStructure
    {
        public string strConverted = null;
        public int[] indexToIsciiBlocks = null;
        public int[] indexToIsfocBlocks = null;
        public int nISCIICharsConverted;
        public int nISFOCCharsConverted;
        public int nSyllablesPresent;

        public int[] indexToScripts = null;

        public returnStructure() { }
    }
}
