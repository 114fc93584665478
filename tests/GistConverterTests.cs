using System;
using Com.Pelrerio.Gist.Converters;
using Com.Pelrerio.Gist.Utils;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Com.Pelrerio.Gist: ISCII to ISFOC through FontInit and DevBSc, the transforms and the script
    /// look-ups. Glyph codes are those of DevBSc's own table: ISCII 0xA1.. from 0x81, 0x8E and 0x9E
    /// passed over; half forms from 0xD7; the reph 0xFD.
    /// </summary>
    public class GistConverterTests
    {
        const string Ka = "\u00b3", Ma = "\u00cc", Ra = "\u00cf", Sha = "\u00d5", Halant = "\u00e8", Ee_m = "\u00db", Anuswar = "\u00a2";

        [Fact]
        public void ConjunctShortIAndRephComeInTheOrderOfTheRules()
        {
            Converter cv = new Converter();
            Assert.Null(cv.ToString());
            // sha+halant+ra+short i, ra+halant+ma+short i+anusvara, ka+halant at the word's end
            string isfoc = cv.ConvertToIsfoc(Sha + Halant + Ra + Ee_m + " " + Ra + Halant + Ma + Ee_m + Anuswar + " " + Ka + Halant, "Devanagari");
            // short i before its cluster, half sha, ra; short i, ma, anusvara, then the reph; ka, visible halant
            Assert.Equal("\u00bd\u00f9\u00b1 \u00bd\u00ae\u0082\u00fd \u0094\u00ca", isfoc);
            // ToString keeps what the converter wrote, before revTransform: 0x82 as U+201A, 0x94 as U+201D
            Assert.Equal("\u00bd\u00f9\u00b1 \u00bd\u00ae\u201a\u00fd \u201d\u00ca", cv.ToString());
            Assert.Equal(cv.ToString(), cv.IsciiToIsfoc(Sha + Halant + Ra + Ee_m + " " + Ra + Halant + Ma + Ee_m + Anuswar + " " + Ka + Halant, "Devanagari"));
        }

        [Fact]
        public void AtrSwitchesToNoScriptAndBackAndInvIsSqueezedOut()
        {
            string atr = Utility.ATR.ToString();
            string isfoc = new Converter().ConvertToIsfoc("ab" + Ka + atr + "A" + Ka + "xy" + atr + "B" + Ka + atr + "B" + Utility.INV, "Devanagari");
            // The stretch in no script has no converter and adds nothing
            Assert.Equal("ab\u0094\u0094", isfoc);
            Assert.Equal("ab", new Converter().ConvertToIsfoc("a" + Utility.INV + Utility.INV + "b", "Devanagari"));
        }

        [Fact]
        public void UnknownScriptNameThrowsAndGetScriptsListsDevanagari()
        {
            Converter cv = new Converter();
            Assert.Equal(new[] { "Devanagari" }, cv.getScripts());
            Assert.Throws<ArgumentException>(() => cv.ConvertToIsfoc(Ka, "Tamil"));
            Assert.Throws<ArgumentException>(() => cv.IsciiToIsfoc(Ka, null));
        }

        [Fact]
        public void DevBScFillsOneIndexEntryASyllableAcrossStretches()
        {
            IConverter devBSc = FontInit.strClassnames[0];
            Assert.True(devBSc.isLToR());
            returnStructure rs = new returnStructure();
            // half ka, ma, space, ra, the digit zero
            Assert.Equal(5, devBSc.iscii2foc(Ka + Halant + Ma + " " + Ra + "\u00f1", rs, 0));
            // Second stretch starts at ISCII position 10: a vowel, then a consonant with nukta
            Assert.Equal(3, devBSc.iscii2foc("\u00a4" + Ka + "\u00e9", rs, 10));
            // aa and ka are the glyph codes 0x84 and 0x94, written as Windows-1252 shows them
            Assert.Equal("\u00d7\u00ae \u00b1\u00cd\u201e\u201d\u00cb", rs.strConverted);
            Assert.Equal(new[] { 0, 4, 10, 11 }, rs.indexToIsciiBlocks);
            Assert.Equal(new[] { 0, 3, 5, 6 }, rs.indexToIsfocBlocks);
            Assert.Equal(new[] { 0, 0, 0, 0 }, rs.indexToScripts);
            Assert.Equal(4, rs.nSyllablesPresent);
            Assert.Equal(9, rs.nISCIICharsConverted);
            Assert.Equal(8, rs.nISFOCCharsConverted);
        }

        [Fact]
        public void RevTransformAndWin9xTransformMapTheWindows1252Characters()
        {
            Converter cv = new Converter();
            Assert.Equal("\u0082\u0083a\u008c\u009f", cv.revTransform("\u201a\u0192a\u0152\u0178"));
            Assert.Equal("\u0590\u059e\u059fa", cv.win9xTransform("\u201a\u2122\u203aa"));
        }

        [Fact]
        public void ScriptLookupsAndTheirFallBacks()
        {
            Utility u = new Utility();
            Assert.Equal('B', u.findScriptChar("Devanagari"));
            Assert.Equal('A', u.findScriptChar(null));
            Assert.Equal('B', u.findScriptChar("Klingon"));
            Assert.Equal("Devanagari", u.getScript('B'));
            Assert.Null(u.getScript('A'));
            Assert.Equal("Devanagari", u.getScript('r'));
            Assert.True(u.isLToR("Devanagari"));
            Assert.True(u.isLToR(null));
            Assert.True(u.isScriptAvailable("Devanagari"));
            Assert.False(u.isScriptAvailable("Tamil"));
            string[] saved = (string[])FontInit.strScr.Clone();
            char[] savedAtr = (char[])FontInit.strScrAtr.Clone();
            try
            {
                FontInit.strScr[1] = "Urdu";
                FontInit.strScrAtr[1] = 'q';
                Assert.False(u.isLToR("Urdu"));
                FontInit.strScrAtr[1] = 'w';
                Assert.True(u.isLToR("Urdu"));
            }
            finally
            {
                FontInit.strScr[1] = saved[1];
                FontInit.strScrAtr[1] = savedAtr[1];
            }
            Assert.Equal("cba", Utility.Reverse("abc"));
            Assert.Equal("1.0.0.1", Utility.getVersion());
        }
    }
}
