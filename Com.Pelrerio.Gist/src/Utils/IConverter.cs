/*
 * Contract for script converters: ISCII conversion into a returnStructure, plus text direction.
 */
namespace Com.Pelrerio.Gist.Utils
{
	public interface IConverter
	{
		int iscii2foc(string strIscii, Com.Pelrerio.Gist.Converters.returnStructure rs, int cnv_fn);
		bool isLToR();
	}
}
