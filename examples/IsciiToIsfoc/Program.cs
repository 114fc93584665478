using System;
using System.IO;
using System.Text;
using Com.Pelrerio.Gist.Converters;

namespace IsciiToIsfoc
{
    /// <summary>
    /// Example: mono IsciiToIsfoc.exe FILE SCRIPT prints ConvertToIsfoc's result for the ISCII
    /// text of FILE (one byte a char) as hexadecimal codes.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string strIscii = File.ReadAllText(args[0], Encoding.GetEncoding("ISO-8859-1"));
            string strIsfoc = new Converter().ConvertToIsfoc(strIscii, args[1]);
            foreach (char ch in strIsfoc)
                Console.Write(((int)ch).ToString("X2") + " ");
            Console.WriteLine();
        }
    }
}
