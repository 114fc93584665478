/*
 * Holds a fixed version string, which Utility.getVersion returns unchanged.
 */
namespace Com.Pelrerio.Gist.Utils
{
	public class Ver
	{
		public Ver() { }
        public static string getVersion() { return strVer; }
        private static string strVer = "1.0.0.1";
	}
}
