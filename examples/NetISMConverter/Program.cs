using System;
using Com.Pelrerio.Gist.NetISMConverter;

namespace NetISMConverter
{
    /// <summary>
    /// Example: mono NetISMConverter.exe TEXT prints a line of Devanagari in ISCII, in ISFOC for
    /// the DVBW font, back in ISCII and back in Unicode, each as hexadecimal codes.
    /// </summary>
    class Program
    {
        static void Print(string name, string text)
        {
            Console.Write(name.PadRight(18));
            foreach (char ch in text)
                Console.Write(((int)ch).ToString("X2") + " ");
            Console.WriteLine();
        }

        static void Main(string[] args)
        {
            Converter cv = new Converter();
            string strIscii = cv.UnicodeToISCII(args[0]);
            Print("UnicodeToISCII", strIscii);
            string strIsfoc = cv.IsciiToIsfoc(strIscii, "DVBW");
            Print("IsciiToIsfoc", strIsfoc);
            strIscii = cv.IsfocToIscii(strIsfoc, "DVBW");
            Print("IsfocToIscii", strIscii);
            Print("ISCII_To_Unicode", cv.ISCII_To_Unicode(strIscii, "DVBW"));
        }
    }
}
