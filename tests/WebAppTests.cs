/*
 * Drives both sites end to end through Site, starting one site process per test. Each test fetches
 * the data entry page for a keyboard and a script, checks the rendered objects, the script and the
 * font, and then calls EnterAndConvert. That helper posts the form, follows the redirect to
 * ConvertPage and presses its button twice, going from ISCII to ISFOC and back. Requests for other
 * parameters are made in between, so each response is checked against the choices of its own
 * request.
 */
using Xunit;

namespace Tests
{
    /// <summary>
    /// DotNet11 and iPluginUsrCtrlSample end to end over HTTP, each site started on loopback behind
    /// nginx with mono-fastcgi-server4, and the ISM stand-in.
    /// </summary>
    public class WebAppTests
    {
        /// <summary>
        /// Data entry with ISFOC glyphs of the stand-in's table, then ConvertPage: ISCII, ISFOC and
        /// back; a box left empty stays empty, an '&' stays in its box, and another user's
        /// ConvertPage in between changes nothing.
        /// </summary>
        static void EnterAndConvert(Site site, string page, string font)
        {
            // The Address box is posted empty, and the '&' in the name has to survive the
            // redirect's query string.
            string location = site.Submit(page, "Button1", "txtName", "ab & \u00da\u00d4", "txtAddress", "", "txtTaluka", "\u00d9");
            // The location is compared as raw text: lowercase %c3 escapes for UTF-8, '+' for
            // spaces, %26 for '&', with the font passed on as the last parameter.
            Assert.Equal("/ConvertPage.aspx?txtName=ab+%26+%c3%9a%c3%94&txtAddress=&txtTaluka=%c3%99&font=" + font, location);
            string convert = site.Get(Site.Follow(location));
            // The '&' comes back HTML-encoded, and the two glyph codes have become the same ISCII
            // codes as in the converter tests.
            Assert.Contains("value=\"ab &amp; \u00c6\u00cc\" name=\"TextBox1\"", convert);
            // The empty box renders with name right after type, with no value attribute between
            // them, so it stays empty.
            Assert.Contains("<input type=\"text\" name=\"TextBox2\"", convert);
            Assert.Contains("value=\"\u00c7\" name=\"TextBox3\"", convert);
            // This request for another font comes in between; the next post must still render this
            // test's font.
            site.Get("ConvertPage.aspx?txtName=x&font=KNI-TTUma");
            // Only Button1 is given, so the converted values travel in the scraped fields. The
            // label and the button text switch with each direction.
            string isfoc = site.Submit(convert, "Button1");
            Assert.Contains("value=\"ab &amp; \u00da\u00d4\" name=\"TextBox1\" id=\"TextBox1\" style=\"font-family:" + font + ";\"", isfoc);
            Assert.Contains("<span id=\"Label1\">ISFOC Data</span>", isfoc);
            Assert.Contains("value=\"Convert To ISCII\"", isfoc);
            Assert.Contains("<input type=\"text\" name=\"TextBox2\"", isfoc);
            string iscii = site.Submit(isfoc, "Button1");
            Assert.Contains("value=\"ab &amp; \u00c6\u00cc\" name=\"TextBox1\"", iscii);
            Assert.Contains("<span id=\"Label1\">ISCII Data</span>", iscii);
            Assert.Contains("value=\"Convert To ISFOC\"", iscii);
        }

        [Fact]
        public void DotNet11DataEntryWithTheControlThenConvertPage()
        {
            using (Site site = new Site("DotNet11/src"))
            {
                // The keyboard and the script come from the query string and show up again in the
                // rendered control, its CAB and the box font.
                string page = site.Get("iPlDataEntry.aspx?kbdType=PHONETIC&Scripts=DevanagariI");
                Assert.Contains("<OBJECT id=\"IPluginCtrl2\" codeBase=\"./IE/CAB/iPlugin.Cab\"", page);
                Assert.Contains("codeBase=\"./IE/CAB/DVIData.Cab\" height=\"0\" width=\"0\" classid=\"CLSID:E03C022E-1E44-4BEA-8398-14EC9987F608\"", page);
                Assert.Contains("IPluginCtrl2.KeyBoard = 'PHONETIC';", page);
                Assert.Contains("document.getElementById('txtTaluka').onfocus", page);
                Assert.Contains("name=\"txtName\" id=\"txtName\" style=\"font-family:DVI-TTYogesh;font-size:16pt;\"", page);
                EnterAndConvert(site, page, "DVI-TTYogesh");
                // An unknown font gives a mnemonic that the converter rejects, and the exception
                // message appears in the page.
                Assert.Contains("NetISMConverter : Incorrect Script Mnemonic", site.Get("ConvertPage.aspx?txtName=ab&font=AB"));
            }
        }

        [Fact]
        public void UsrCtrlSampleDataEntrySampleAndGlobal()
        {
            using (Site site = new Site("iPluginUsrCtrlSample/src"))
            {
                string page = site.Get("iPlDataEntry.aspx?kbdType=PHONETIC&Scripts=Tamil");
                Assert.Contains("codeBase=\"./IE/CAB/TMData.Cab\"", page);
                Assert.Contains("classid=\"CLSID:BD05D496-E9F0-4776-9180-419E90715E57\"", page);
                Assert.Contains("IPlugin1.Script\t= 'Tamil';", page);
                Assert.Contains("IPlugin1.KeyBoard\t=  'PHONETIC';", page);
                Assert.Contains("onfocus=\"iPluginEnable()\"", page);
                // another user's page before this user's post
                Assert.Contains("Urdu is not supported by this sample", site.Get("iPlDataEntry.aspx?kbdType=INSCRIPT&Scripts=Urdu"));
                // The Tamil page uses its own font name, so the same conversions are checked under
                // TMBW.
                EnterAndConvert(site, page, "TMBW-TTValluvar");
                // Telugu01 maps to the same font as in the iPluginInfo lookups.
                Assert.Contains("font-family:TL01-TTHemalatha;", site.Get("iPlDataEntry.aspx?kbdType=INSCRIPT&Scripts=Telugu01"));
                int status;
                // Only the status of Sample.aspx is checked, not its content.
                site.Get("Sample.aspx", out status);
                Assert.Equal(200, status);
            }
        }
    }
}
