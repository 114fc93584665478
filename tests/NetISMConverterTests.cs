/*
 * Checks the converter through a Converter field. The tests cover round trips between ISCII,
 * ISFOC, ISCII7, Unicode, UTF-8 and roman text, engine failures that surface as
 * NetISMConverterException with fixed messages, and which folder each mode appends to the
 * process's Path variable. Script mnemonics such as DVBW, TMBW and SDW are passed as they stand.
 * The last test changes process environment variables and HKLM keys. The environment changes stay
 * for the rest of the process, while the registry tree is deleted in finally.
 */
using System;
using Com.Pelrerio.Gist.NetISMConverter;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Com.Pelrerio.Gist.NetISMConverter through the wrapper and the stand-in engine in stubs/ (on
    /// LD_LIBRARY_PATH).
    /// </summary>
    public class NetISMConverterTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so no two tests share this
        /// Converter.
        /// </summary>
        Converter cv = new Converter();

        [Fact]
        public void UnicodeToIsciiAndBackForTwoScripts()
        {
            // Only the non-ASCII chars are mapped; the trailing " ab" passes through unchanged in
            // both directions.
            Assert.Equal("\u00c6\u00cc\u00d7\u00e8\u00c2\u00e1 ab", cv.UnicodeToISCII("\u0928\u092e\u0938\u094d\u0924\u0947 ab"));
            // The ISCII codes carry no script of their own, so the mnemonic chooses the Unicode
            // block they land in.
            Assert.Equal("\u0928\u092e\u0938\u094d\u0924\u0947 ab", cv.ISCII_To_Unicode("\u00c6\u00cc\u00d7\u00e8\u00c2\u00e1 ab", "DVBW"));
            // Tamil: the same ISCII codes in the Tamil block
            Assert.Equal("\u00c2\u00cc\u00db\u00d3\u00e8", cv.UnicodeToISCII("\u0ba4\u0bae\u0bbf\u0bb4\u0bcd"));
            Assert.Equal("\u0ba4\u0bae\u0bbf\u0bb4\u0bcd", cv.ISCII_To_Unicode("\u00c2\u00cc\u00db\u00d3\u00e8", "TMBW"));
            // a nukta letter takes two ISCII codes, ja and nukta
            Assert.Equal("\u00ba\u00e9\u00cf\u00da ab", cv.UnicodeToISCII("\u095b\u0930\u093e ab"));
        }

        [Fact]
        public void IsciiToIsfocAndBackAndTheIscii7Pair()
        {
            // Two ISCII codes become two glyph codes, and the ASCII prefix "ab " is kept as it is.
            string isfoc = cv.IsciiToIsfoc("ab \u00c6\u00cc", "DVBW");
            Assert.Equal("ab \u00da\u00d4", isfoc);
            Assert.Equal("ab \u00c6\u00cc", cv.IsfocToIscii(isfoc, "DVBW"));
            // Only the round trip is checked; the intermediate ISFOC string for SDW is not
            // compared.
            Assert.Equal("\u0928\u092e", cv.ISFOC_To_Unicode(cv.Unicode_To_ISFOC("\u0928\u092e", "SDW"), "SDW"));
            // ISCII7: the upper half as low seven bits between SO and SI
            string iscii7 = cv.Isfoc_To_Iscii7(isfoc, "DVBW");
            // Worked trace: the glyph codes DA D4 go back to ISCII C6 CC, as the line above shows.
            // Dropping the top bit gives 0x46 and 0x4C, and SO (0x0E) and SI (0x0F) wrap them.
            Assert.Equal("ab \u000e\u0046\u004c\u000f", iscii7);
            Assert.Equal(isfoc, cv.Iscii7_To_Isfoc(iscii7, "DVBW"));
        }

        [Fact]
        public void RomanInSmallLettersAndInInternationalCapitals()
        {
            // na ma sa+halant ta+e, space, Ta o pa ii
            string iscii = "\u00c6\u00cc\u00d7\u00e8\u00c2\u00e1 \u00bd\u00e5\u00c8\u00dc";
            // With the trailing arguments 0,0,0 the output is plain lowercase roman. With 0,1,1 it
            // is uppercase, and the capital Ta and the long ii carry an acute accent and a
            // circumflex.
            Assert.Equal("namaste topii", cv.Iscii2RomanIsfoc(iscii, 0, 0, 0));
            Assert.Equal("NAMASTE T\u00b4OP\u00ce", cv.Iscii2RomanIsfoc(iscii, 0, 1, 1));
        }

        [Fact]
        public void Utf8BothWaysAndTheTwoCompositions()
        {
            // Worked example: é is the UTF-8 bytes C3 A9 and U+0915 is E0 A4 95. The byte 0x95
            // shows as U+2022, which is its Windows-1252 char.
            string utf8 = cv.ConvertUnicodeToUTF8("caf\u00e9 \u0915");
            // each UTF-8 byte one Windows-1252 char
            Assert.Equal("caf\u00c3\u00a9 \u00e0\u00a4\u2022", utf8);
            Assert.Equal("caf\u00e9 \u0915", cv.ConvertUTF8ToUnicode(utf8));
            // The UTF-8 helpers chain with the ISFOC conversions and give the same glyph codes as
            // IsciiToIsfoc gives from the matching ISCII.
            string isfoc = cv.UTF8ToIsfoc(cv.ConvertUnicodeToUTF8("ab \u0928\u092e"), "DVBW");
            Assert.Equal("ab \u00da\u00d4", isfoc);
            Assert.Equal("ab \u0928\u092e", cv.ConvertUTF8ToUnicode(cv.IsfocToUTF8(isfoc, "DVBW")));
        }

        [Fact]
        public void EngineErrorsBecomeNetISMConverterExceptions()
        {
            // Every engine failure arrives as the same exception type, so only the message text
            // tells the failures apart.
            Assert.Equal("NetISMConverter : Incorrect Script Mnemonic", Assert.Throws<NetISMConverterException>(() => cv.IsciiToIsfoc("ab", "XXXX")).Message);
            // A two-letter mnemonic is rejected in the same way as an unknown four-letter one.
            Assert.Equal("NetISMConverter : Incorrect Script Mnemonic", Assert.Throws<NetISMConverterException>(() => cv.Isfoc_To_Iscii7("ab", "DV")).Message);
            // a glyph code that has no ISCII code
            Assert.Equal("NetISMConverter : Unable To Convert", Assert.Throws<NetISMConverterException>(() => cv.IsfocToIscii("\u00a0", "DVBW")).Message);
            // The same bad mnemonic passed to ISCII_To_Unicode reports "Unable To Convert", not
            // the mnemonic message.
            Assert.Equal("NetISMConverter : Unable To Convert", Assert.Throws<NetISMConverterException>(() => cv.ISCII_To_Unicode("ab", "XXXX")).Message);
            // a lone UTF-8 continuation byte
            Assert.Equal("NetISMConverter : UTF8ToUnicode Conversion Failed ", Assert.Throws<NetISMConverterException>(() => cv.ConvertUTF8ToUnicode("\u00a4")).Message);
            // The executable runs in a child process with LD_LIBRARY_PATH removed, so its native
            // library cannot be found. Contains is used because only this message is checked, not
            // the whole output.
            Assert.Contains("NetISMConverter : Main Conversion Assembly(ismapi) not found", Mono.Run("NetISMConverter.exe", "ab", "LD_LIBRARY_PATH"));
        }

        [Fact]
        public void IsmModeAndRegistryApiPathAddTheirFolderToPathOnce()
        {
            // WINDIR is set first because the ISM mode's folder is WINDIR plus \IsmFiles\. Path is
            // reset to a known value so the appended text can be compared exactly.
            Environment.SetEnvironmentVariable("WINDIR", "/tmp/win");
            Environment.SetEnvironmentVariable("Path", "/usr/bin");
            Converter ism = new Converter(ConvertMode.ISM);
            ism.IsciiToIsfoc("ab", "DVBW");
            ism.UnicodeToISCII("ab");
            // Two conversions on one converter leave a single copy of the folder after ';', so a
            // later call does not append it again.
            Assert.Equal("/usr/bin;/tmp/win\\IsmFiles\\", Environment.GetEnvironmentVariable("Path"));

            // With this key present, both the default mode and IPLUGIN mode take their folder from
            // ApiPath. dllpath is set as well, but only ApiPath shows up in Path below.
            RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\C-DAC\\iPlugin\\ServerComponents");
            key.SetValue("ApiPath", "/opt/ism/");
            key.SetValue("dllpath", "/opt/ism/conv/");
            key.Close();
            try
            {
                // Path is reset so this expectation does not depend on the ISM part above.
                Environment.SetEnvironmentVariable("Path", "/usr/bin");
                Assert.Equal("ab", new Converter().IsfocToIscii("ab", "DVBW"));
                Assert.Equal("ab", new Converter(ConvertMode.IPLUGIN).ISCII_To_Unicode("ab", "DVBW"));
                // Two converters created after the key exists still add /opt/ism/ only once.
                Assert.Equal("/usr/bin;/opt/ism/", Environment.GetEnvironmentVariable("Path"));
                // a key without ApiPath: no folder to add
                key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\C-DAC\\iPlugin\\ServerComponents", true);
                key.DeleteValue("ApiPath");
                key.Close();
                // Once ApiPath is deleted, the conversion still has to succeed; Path is not
                // checked here.
                Assert.Equal("ab", new Converter().IsfocToIscii("ab", "DVBW"));
            }
            finally
            {
                // The whole tree from the vendor level is deleted, so later runs start without the
                // key.
                Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\C-DAC");
            }
        }
    }
}
