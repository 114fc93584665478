/*
 * Wraps native ISCII, ISFOC, Unicode and UTF-8 conversion routines from two unmanaged libraries
 * behind string-in, string-out instance methods. A constructor fills two folder paths, either from
 * a local-machine registry key or from the Windows directory. Each conversion then repeats the
 * same sequence. It appends the API folder to the process PATH if absent, hands the converter
 * folder to SetDllPath when one is set, and calls the native routine into a preallocated
 * StringBuilder. It then maps a failing status or a DllNotFoundException to
 * NetISMConverterException. Conversions with no direct native entry point, such as ISFOC to
 * Unicode or UTF-8 to ISFOC, chain the single-step methods through ISCII or Unicode.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
namespace Com.Pelrerio.Gist.NetISMConverter
{
	/// <summary>
	/// The exception type the converter raises for registry read problems, a failed PATH update, a
	/// missing native library and failing native status codes; it carries only a message.
	/// </summary>
	public class NetISMConverterException : System.ApplicationException 
	{
		public  NetISMConverterException(string  message):base(message)
		{  
		}
	}
	/// <summary>
	/// This class is a .Net version wrapper class that uses C++ ISCII Converters.This class contains methods to convert ISCII to Unicode,Unicode to ISCII ,ISFOC to ISCII,ISCII to ISFOC,ISFOC to Unicode,ISCII7 to ISFOC and ISFOC to ISCII7 these methods using C++ ISCII converter.
	/// </summary>
	public class Converter
	{
		/// <summary>
		/// Input strings for the ismapi32 routines are marshalled as ANSI bytes, and output goes
		/// into a StringBuilder whose capacity the caller also passes as the length limit; the two
		/// short arguments are forwarded unchanged from the public methods.
		/// </summary>
		[DllImport("ismapi32.dll")]
		private static extern int Unicode2RomanIsfoc([MarshalAs(UnmanagedType.LPStr)]string Unicodestring,
			[In,Out]StringBuilder Isfocstring,
			int nOutputLen,short nRomanCase,short nRomanInternational);

		[DllImport("ismapi32.dll")]
		private static extern int Iscii2RomanIsfoc([MarshalAs(UnmanagedType.LPStr)]string InputRomanIsfoc,
			[In,Out]
			StringBuilder pOutBuffer,
			int nOutputLen,   
			short nRomanCase, 
			short nRomanInternational); 
	
		/// <summary>
		/// The Script argument is the script mnemonic string forwarded as given by callers; a
		/// status of 5 from these routines is reported as an incorrect mnemonic.
		/// </summary>
		[DllImport("ismapi32.dll")]
		private static extern int Isfoc2Iscii([MarshalAs(UnmanagedType.LPStr)]string InputIsfoc,
			[In,Out]
			StringBuilder pOutBuffer,
			int nOutputLen,
			[MarshalAs(UnmanagedType.LPStr)]string Script);

		[DllImport("ismapi32.dll")]
		private static extern int Iscii2Isfoc([MarshalAs(UnmanagedType.LPStr)]string InputIscii,
			[In,Out]StringBuilder pOutBuffer,
			int nOutputLen,
			[MarshalAs(UnmanagedType.LPStr)]string Script);

		//Unicode to ISCII
		[DllImport("ismapi32.dll")]
		private static extern int Unicode2Iscii([MarshalAs(UnmanagedType.LPWStr)]string inputUnicode,
			[In,Out]StringBuilder pOutBuffer,int isciiLen);

		//ISCII to unicode conversion
		[DllImport("ismapi32.dll")]
		private static extern int Iscii2Unicode([MarshalAs(UnmanagedType.LPStr)]string  InputIscii,
			[In,Out,MarshalAs(UnmanagedType.LPWStr)]StringBuilder nUnicode,
			int nUnicodelen,
			[MarshalAs(UnmanagedType.LPStr)]string  Script);

		//ISCII7 to ISFOC conversion
		[DllImport("ismapi32.dll")]
		private static extern int Iscii7_2_Isfoc([MarshalAs(UnmanagedType.LPStr)]string  strIscii7,
			[In,Out]StringBuilder pOutBuffer,
			int nIsciiLen,
			[MarshalAs(UnmanagedType.LPStr)]string Script);

		//Isfoc to Iscii7
		[DllImport("ismapi32.dll")]
		private static extern int Isfoc_2_Iscii7([MarshalAs(UnmanagedType.LPStr)]string  strsIsfoc,
			[In,Out]StringBuilder pOutBuffer,
			int nIsciiLen,[MarshalAs(UnmanagedType.LPStr)]string Script);

		/// <summary>
		/// Bound by explicit entry point; it receives strConvDllPath before each conversion, and
		/// its return value is not examined by any caller here.
		/// </summary>
		[DllImport("ismapi32.dll",EntryPoint="SetDllPath")]
		private static extern int SetDllPath([MarshalAs(UnmanagedType.LPStr)]string newPath);

		/// <summary>
		/// The UTF-8 helpers come from a second library, reported as the UNI-UTF assembly when
		/// missing; they convert the range nStart to nEnd of the input and return through the ref
		/// argument how many characters were written, which callers use to cut the buffer.
		/// </summary>
		[DllImport("UniUTF_WDLL.dll")]
		private static extern int UnicodeToUTF8([MarshalAs(UnmanagedType.LPWStr)]string inputUnicode,
			int nStart,int nEnd,
			[In,Out]StringBuilder pOutBuffer,int buf_size,ref int nNoOfCharsConverted);

		/// <summary>
		/// Reverse of UnicodeToUTF8: the input is marshalled as ANSI bytes and the output buffer as
		/// UTF-16 characters.
		/// </summary>
		[DllImport("UniUTF_WDLL.dll")]
		private static extern int UTF8ToUnicode([MarshalAs(UnmanagedType.LPStr)]string inputUTF,
			int nStart,int nEnd,
			[In,Out,MarshalAs(UnmanagedType.LPWStr)]StringBuilder pOutBuffer,int buf_size,ref int nNoOfCharsConverted);

		/// <summary>
		/// Changes the current process's environment; a DllImport library is loaded on the first
		/// call into it, so a PATH entry added before that call lets the loader's search find the
		/// native libraries in the API folder.
		/// </summary>
		[DllImport("kernel32.dll",EntryPoint="SetEnvironmentVariable",CharSet=CharSet.Auto,SetLastError=true)]
		private static extern bool SetEnvironmentVariable(string lpName,string lpValue);

		/// <summary>
		/// Writes the Windows directory into the buffer and returns its length, or zero on failure;
		/// only mode 1 uses it.
		/// </summary>
		[DllImport("Kernel32.dll")]
		private static extern int GetWindowsDirectory([In,Out]StringBuilder lpBuffer,int uSize);

		/// <summary>
		/// Capacity of the Windows-directory buffer, passed as its size limit too.
		/// </summary>
		private const int MAX_PATH = 1024;
	
		/// <summary>
		/// Folder added to the process PATH before native calls, so the libraries resolve from
		/// there.
		/// </summary>
		private	string strApiPath="";
		/// <summary>
		/// Folder passed to the native SetDllPath before each conversion.
		/// </summary>
		private	string strConvDllPath="";
		/// <summary>
		/// Reads both paths from the same registry key as mode 2 of the int constructor; an absent
		/// key leaves both empty.
		/// </summary>
		public Converter()
		{
		
			try
			{
				Microsoft.Win32.RegistryKey rRegKey;
				 
				// Any exception in this block, including an InvalidCastException when a value is
				// not a string, is replaced by the NetISMConverterException below, so callers see
				// one type.
				rRegKey = 
					Registry.LocalMachine.OpenSubKey("SOFTWARE\\C-DAC\\iPlugin\\ServerComponents");
				if(rRegKey !=null)
				{
					// A missing value leaves the field empty, so its later step is skipped.
					strApiPath=(string)rRegKey.GetValue("ApiPath", "");
					strConvDllPath=(string)rRegKey.GetValue("dllpath", "");
					rRegKey.Close();
				}
				else
				{
					strApiPath="";
					strConvDllPath="";
				}
			
			}
			catch(Exception) 
			{
				throw new NetISMConverterException("Unable to initialize the class variables : Problems with the ApiPath");
			}
			
		}
		/// <summary>
		/// Mode 1 sets the API path to the Windows directory plus IsmFiles, e.g. C:\Windows gives
		/// C:\Windows\IsmFiles\, and leaves the DLL path empty; mode 2 reads the registry as the
		/// parameterless constructor does; any other value leaves both paths empty, so conversions
		/// skip both path steps.
		/// </summary>
		public Converter(int Mode)
		{
			if(Mode==1)
			{
				StringBuilder WindowsDirectory=new StringBuilder(MAX_PATH);
				int ret=GetWindowsDirectory(WindowsDirectory,MAX_PATH);
			
				// Zero means the call failed, and the API path then stays empty.
				if(ret>0)
				{
					strApiPath= WindowsDirectory.ToString()+"\\IsmFiles\\";
				}
			}
			else if(Mode==2)
			{
				try
				{
					Microsoft.Win32.RegistryKey rRegKey;
				 
					rRegKey = 
						Registry.LocalMachine.OpenSubKey("SOFTWARE\\C-DAC\\iPlugin\\ServerComponents");
					if(rRegKey !=null)
					{
						strApiPath=(string)rRegKey.GetValue("ApiPath", "");
						strConvDllPath=(string)rRegKey.GetValue("dllpath", "");
						rRegKey.Close();
					}
					else
					{
						strApiPath="";
						strConvDllPath="";
					}
			
				}
				catch(Exception) 
				{
					throw new NetISMConverterException("Unable to initialize the class variables : Problems with the ApiPath");
				}
			}
			
		}
		/// <summary>
		/// Forwards to the int constructor; the enum values 1 and 2 are what that constructor tests
		/// for.
		/// </summary>
		public Converter(ConvertMode Mode):this((int)Mode)
		{
	
		}
		/// <summary>
		/// Converts ISFOC text to ISCII for the given script mnemonic in one native call.
		/// </summary>
		public string IsfocToIscii(string strToConvert,string strScript)
		{
			// Output capacity is four times the input length, e.g. 25 characters give 100, and the
			// same number is passed to the native call as its limit.
			int size=strToConvert.Length*4;
			// The builder starts holding one space, with the computed capacity available to the
			// native writer.
			StringBuilder strIsciiBuf = new StringBuilder(" ",size);
			int retVal=0;
			if(strApiPath!="")
			{
				// The presence test is a substring search, so later calls do not append the folder
				// again; a longer PATH entry containing the folder text also counts as present.
				string szPath = System.Environment.GetEnvironmentVariable("Path");
				if(szPath.IndexOf(strApiPath)==-1)
				{
					szPath=szPath+";"+strApiPath;
					// A failed Win32 call stops the conversion before any native routine is
					// loaded.
					bool retbool = SetEnvironmentVariable("Path", szPath);
					if(!retbool)
					{
						throw new NetISMConverterException("Unable to Load main Conversion Assembly : Problem in Search Path");
					}
				}
			}
			if(strConvDllPath!="")
			{
				// Runs on every conversion, not only the first, so the native side receives the
				// path each time.
				SetDllPath(@strConvDllPath);
			}
			// Status 0, 2, 3, 4 and 5 throw with their messages and any other value returns the
			// buffer text; those NetISMConverterExceptions pass through the DllNotFoundException
			// handler unchanged, and only a missing ismapi32.dll is rewritten.
			try
			{
				retVal=Isfoc2Iscii(strToConvert,strIsciiBuf,size,strScript);
					if(retVal==0)
					{
						throw new NetISMConverterException("NetISMConverter : Unable To Convert");
					}
					if(retVal == 2)
					{
						throw new NetISMConverterException("NetISMConverter : Unable To Find Forward Converter");
					}
					if(retVal == 3)
					{
						throw new NetISMConverterException("NetISMConverter : Unable To Find Reverse Converter");
					}
					if(retVal == 4)
					{
						throw new NetISMConverterException("NetISMConverter : Unable to free Assembly");
					}
					if(retVal == 5)
					{
						throw new NetISMConverterException("NetISMConverter : Incorrect Script Mnemonic");
					}
			}
			catch(DllNotFoundException)
			{
				throw new NetISMConverterException("NetISMConverter : Main Conversion Assembly(ismapi) not found ");
			}
				return strIsciiBuf.ToString();
		}
		/// <summary>
		/// Reverse of IsfocToIscii with the same four-times buffer, path steps and status mapping.
		/// </summary>
		public string IsciiToIsfoc(string strToConvert,string strScript)
		{
		
			int size=strToConvert.Length*4;
			StringBuilder strIsfocBuf = new StringBuilder(" ",size);
			strToConvert.Insert(strToConvert.Length," ");
			int retVal=0;
			if(strApiPath!="")
			{
				string szPath = System.Environment.GetEnvironmentVariable("Path");
				if(szPath.IndexOf(strApiPath)==-1)
				{
					szPath=szPath+";"+strApiPath;
					bool retbool = SetEnvironmentVariable("Path", szPath);
					if(!retbool)
					{
						throw new NetISMConverterException("Unable to Load main Conversion Assembly : Problem in Search Path");
					}
				}
			}
			if(strConvDllPath!="")
			{
				SetDllPath(@strConvDllPath);
			}
			try
			{
				retVal=Iscii2Isfoc(strToConvert,strIsfocBuf,size,strScript);
				if(retVal==0)
				{
					throw new NetISMConverterException("NetISMConverter : Unable To Convert");
				}
				if(retVal == 2)
				{
					throw new NetISMConverterException("NetISMConverter : Unable To Find Forward Converter");
				}
				if(retVal == 3)
				{
					throw new NetISMConverterException("NetISMConverter : Unable To Find Reverse Converter");
				}
				if(retVal == 4)
				{
					throw new NetISMConverterException("NetISMConverter : Unable to free Assembly");
				}
				if(retVal == 5)
				{
					throw new NetISMConverterException("NetISMConverter : Incorrect Script Mnemonic");
				}
			}
			catch(DllNotFoundException)
			{
				throw new NetISMConverterException("NetISMConverter : Main Conversion Assembly(ismapi) not found ");
			}
				return strIsfocBuf.ToString();
		}
		/// <summary>
		/// Public wrapper around the native routine of the same name; the buffer is four times the
		/// input length, e.g. 10 characters give 40, and romancase and romaninternational are
		/// passed through as given.
		/// </summary>
		public string Iscii2RomanIsfoc(string strToConvert,int length,short romancase,short romaninternational)
		{
			int size=strToConvert.Length*4;
			StringBuilder strIsfocBuf = new StringBuilder(" ",size);
			strToConvert.Insert(strToConvert.Length," ");
			int retVal=0;
			if(strApiPath!="")
			{
				string szPath = System.Environment.GetEnvironmentVariable("Path");
				if(szPath.IndexOf(strApiPath)==-1)
				{
					szPath=szPath+";"+strApiPath;
					bool retbool = SetEnvironmentVariable("Path", szPath);
					if(!retbool)
					{
						throw new NetISMConverterException("Unable to Load main Conversion Assembly : Problem in Search Path");
					}
				}
			}
			if(strConvDllPath!="")
			{
				SetDllPath(@strConvDllPath);
			}
			try
			{
				retVal=Iscii2RomanIsfoc(strToConvert,strIsfocBuf,size,romancase,romaninternational);
				if(retVal==0)
				{
					throw new NetISMConverterException("NetISMConverter : Unable To Convert");
				}
				if(retVal == 2)
				{
					throw new NetISMConverterException("NetISMConverter : Unable To Find Forward Converter");
				}
				if(retVal == 3)
				{
					throw new NetISMConverterException("NetISMConverter : Unable To Find Reverse Converter");
				}
				if(retVal == 4)
				{
					throw new NetISMConverterException("NetISMConverter : Unable to free Assembly");
				}
				if(retVal == 5)
				{
					throw new NetISMConverterException("NetISMConverter : Incorrect Script Mnemonic");
				}
			}
			catch(DllNotFoundException)
			{
				throw new NetISMConverterException("NetISMConverter : Main Conversion Assembly(ismapi) not found ");
			}
				return strIsfocBuf.ToString();
		}
		/// <summary>
		/// Works in two steps: UnicodeToISCII first, then Iscii2RomanIsfoc on the resulting ISCII
		/// text, which sizes its own buffer from that text. The PATH and DLL-path steps here repeat
		/// those the callees perform.
		/// </summary>
		public string Unicode2RomanIsfoc(string strToConvert,int length,short romancase,short romaninternational)
		{
		
			int size=strToConvert.Length*4;
			StringBuilder strIsfocBuf = new StringBuilder(" ",size);
			strToConvert.Insert(strToConvert.Length," ");
			string	strIscii="";
			if(strApiPath!="")
			{
				string szPath = System.Environment.GetEnvironmentVariable("Path");
				if(szPath.IndexOf(strApiPath)==-1)
				{
					szPath=szPath+";"+strApiPath;
					bool retbool = SetEnvironmentVariable("Path", szPath);
					if(!retbool)
					{
						throw new NetISMConverterException("Unable to Load main Conversion Assembly : Problem in Search Path");
					}
				}
			}
			if(strConvDllPath!="")
			{
				SetDllPath(@strConvDllPath);
			}
			try
			{
				strIscii=UnicodeToISCII(strToConvert);
			}
			catch(DllNotFoundException)
			{
				throw new NetISMConverterException("NetISMConverter : Main Conversion Assembly(ismapi) not found ");
			}
				return this.Iscii2RomanIsfoc(strIscii,size,romancase,romaninternational);
		}
		public string UnicodeToISCII(string strUniToConvert)
		{
		   
			// The capacity is twice the input length, room for letters that take two ISCII codes
			// (a consonant and nukta), and the native call is given it as the output limit.
			StringBuilder strIscii = new StringBuilder(strUniToConvert.Length*2);
			int retVal=0;
			if(strApiPath!="")
			{
				string szPath = System.Environment.GetEnvironmentVariable("Path");
				if(szPath.IndexOf(strApiPath)==-1)
				{
					szPath=szPath+";"+strApiPath;
					bool retbool = SetEnvironmentVariable("Path", szPath);
					if(!retbool)
					{
						throw new NetISMConverterException("Unable to Load main Conversion Assembly : Problem in Search Path");
					}
				}
			}
			if(strConvDllPath!="")
			{
				SetDllPath(@strConvDllPath);
			}
			try
			{
				// Capacity is read back from the builder and passed as the limit; only a negative
				// status counts as failure, so zero is accepted.
				retVal=Unicode2Iscii(strUniToConvert,strIscii,strIscii.Capacity);
				if(retVal<0)
				{
					throw new NetISMConverterException("NetISMConverter : Unable To Convert");
				}
			}
			catch(DllNotFoundException)
			{
				throw new NetISMConverterException("NetISMConverter : Main Conversion Assembly(ismapi) not found ");
			}
				// Trim drops leading and trailing whitespace from the converted text before it is
				// returned.
				return strIscii.ToString().Trim();
		
		}
		/// <summary>
		/// Converts ISCII to Unicode for the given script mnemonic.
		/// </summary>
		public string ISCII_To_Unicode(string strISCIIToConvert,string strScript)
		{
			// The output holds one character per input character plus one, e.g. 12 input
			// characters give 13, and that count is the native limit.
			StringBuilder strUnicode = new StringBuilder(" ",strISCIIToConvert.Length+1);
			int retVal=0;
			if(strApiPath!="")
			{
				string szPath = System.Environment.GetEnvironmentVariable("Path");
				if(szPath.IndexOf(strApiPath)==-1)
				{
					szPath=szPath+";"+strApiPath;
					bool retbool = SetEnvironmentVariable("Path", szPath);
					if(!retbool)
					{
						throw new NetISMConverterException("Unable to Load main Conversion Assembly : Problem in Search Path");
					}
				}
			}
			if(strConvDllPath!="")
			{
				SetDllPath(@strConvDllPath);
			}
			try
			{
				retVal=Iscii2Unicode(strISCIIToConvert,strUnicode, strISCIIToConvert.Length+1,strScript);
				// Only a negative status fails here; the 2 to 5 codes checked by the ISFOC methods
				// are not tested.
				if(retVal<0)
				{
					throw new NetISMConverterException("NetISMConverter : Unable To Convert");
				}
			}
			catch(DllNotFoundException)
			{
				throw new NetISMConverterException("NetISMConverter : Main Conversion Assembly(ismapi) not found ");
			}
				return strUnicode.ToString();
		}
		/// <summary>
		/// Goes through ISCII: UnicodeToISCII, then IsciiToIsfoc with scriptMn.
		/// </summary>
		public string Unicode_To_ISFOC(string strUniToConvert,string scriptMn)
		{
		    string strNativeScript="";
		
			if(strApiPath!="")
			{
				string szPath = System.Environment.GetEnvironmentVariable("Path");
				if(szPath.IndexOf(strApiPath)==-1)
				{
					szPath=szPath+";"+strApiPath;
					bool retbool = SetEnvironmentVariable("Path", szPath);
					if(!retbool)
					{
						throw new NetISMConverterException("Unable to Load main Conversion Assembly : Problem in Search Path");
					}
				}
			}
			if(strConvDllPath!="")
			{
				SetDllPath(@strConvDllPath);
			}
			try
			{
				strNativeScript=UnicodeToISCII(strUniToConvert);
			}
			catch(DllNotFoundException)
			{
				throw new NetISMConverterException("NetISMConverter : Main Conversion Assembly(ismapi) not found ");
			}
				// The second step sits outside this method's try, so its failures arrive as
				// IsciiToIsfoc's own exceptions.
				return IsciiToIsfoc(strNativeScript,scriptMn);
		}
		/// <summary>
		/// ISFOC to ISCII, then ISCII to Unicode, with the same script mnemonic on both steps.
		/// </summary>
		public string ISFOC_To_Unicode(string strISFOCToConvert,string strScript)
		{
			if(strApiPath!="")
			{
				string szPath = System.Environment.GetEnvironmentVariable("Path");
				if(szPath.IndexOf(strApiPath)==-1)
				{
					szPath=szPath+";"+strApiPath;
					bool retbool = SetEnvironmentVariable("Path", szPath);
					if(!retbool)
					{
						throw new NetISMConverterException("Unable to Load main Conversion Assembly : Problem in Search Path");
					}
				}
			}
			if(strConvDllPath!="")
			{
				SetDllPath(@strConvDllPath);
			}
			string strunicode="";
			// convert to iscii , then convert to unicode
			//Convert To ISCII
			string tempStr=IsfocToIscii(strISFOCToConvert,strScript);
			// IsfocToIscii has already turned a missing library into NetISMConverterException, so
			// this handler covers only the Unicode step.
			try
			{
				strunicode=ISCII_To_Unicode(tempStr,strScript);
			}
			catch(DllNotFoundException)
			{
				throw new NetISMConverterException("NetISMConverter : Main Conversion Assembly(ismapi) not found ");
			}
			return strunicode;
		}
		/// <summary>
		/// Converts ISCII7 text to ISFOC for the given script mnemonic.
		/// </summary>
		public string Iscii7_To_Isfoc(string strIscii7Toconvert,string strScript)
		{
			int retVal=0;
			// The buffer is three times the input length, e.g. 8 characters give 24; status codes
			// 0, 2, 3, 4 and 5 throw as in IsfocToIscii.
			int size=strIscii7Toconvert.Length*3;
			if(strApiPath!="")
			{
				string szPath = System.Environment.GetEnvironmentVariable("Path");
				if(szPath.IndexOf(strApiPath)==-1)
				{
					szPath=szPath+";"+strApiPath;
					bool retbool = SetEnvironmentVariable("Path", szPath);
					if(!retbool)
					{
						throw new NetISMConverterException("Unable to Load main Conversion Assembly : Problem in Search Path");
					}
				}
			}
			if(strConvDllPath!="")
			{
				SetDllPath(@strConvDllPath);
			}
			StringBuilder strIsciiBuf = new StringBuilder(" ",size);
				
			try
			{
				retVal=Iscii7_2_Isfoc(strIscii7Toconvert,strIsciiBuf,size,strScript);
				if(retVal==0)
				{
					throw new NetISMConverterException("NetISMConverter : Unable To Convert");
				}
				if(retVal == 2)
				{
					throw new NetISMConverterException("NetISMConverter : Unable To Find Forward Converter");
				}
				if(retVal == 3)
				{
					throw new NetISMConverterException("NetISMConverter : Unable To Find Reverse Converter");
				}
				if(retVal == 4)
				{
					throw new NetISMConverterException("NetISMConverter : Unable to free Assembly");
				}
				if(retVal == 5)
				{
					throw new NetISMConverterException("NetISMConverter : Incorrect Script Mnemonic");
				}
			}
			catch(DllNotFoundException)
			{
				throw new NetISMConverterException("NetISMConverter : Main Conversion Assembly(ismapi) not found ");
			}
			return strIsciiBuf.ToString();
		}
		/// <summary>
		/// Reverse of Iscii7_To_Isfoc with the same three-times buffer and status mapping.
		/// </summary>
		public string Isfoc_To_Iscii7(string strIsfocToconvert,string strScript)
		{
			int retVal=0;
			int size=strIsfocToconvert.Length*3;
			if(strApiPath!="")
			{
				string szPath = System.Environment.GetEnvironmentVariable("Path");
				if(szPath.IndexOf(strApiPath)==-1)
				{
					szPath=szPath+";"+strApiPath;
					bool retbool = SetEnvironmentVariable("Path", szPath);
					if(!retbool)
					{
						throw new NetISMConverterException("Unable to Load main Conversion Assembly : Problem in Search Path");
					}
				}
			}
			if(strConvDllPath!="")
			{
				SetDllPath(@strConvDllPath);
			}
			StringBuilder strIsciiBuf = new StringBuilder(" ",size);
			
			try
			{
				retVal=Isfoc_2_Iscii7(strIsfocToconvert,strIsciiBuf,size,strScript);
				if(retVal==0)
				{
					throw new NetISMConverterException("NetISMConverter : Unable To Convert");
				}
				if(retVal == 2)
				{
					throw new NetISMConverterException("NetISMConverter : Unable To Find Forward Converter");
				}
				if(retVal == 3)
				{
					throw new NetISMConverterException("NetISMConverter : Unable To Find Reverse Converter");
				}
				if(retVal == 4)
				{
					throw new NetISMConverterException("NetISMConverter : Unable to free Assembly");
				}
				if(retVal == 5)
				{
					throw new NetISMConverterException("NetISMConverter : Incorrect Script Mnemonic");
				}
			}
			catch(DllNotFoundException)
			{
				throw new NetISMConverterException("NetISMConverter : Main Conversion Assembly(ismapi) not found ");
			}
			return strIsciiBuf.ToString();
		}
		/// <summary>
		/// Converts the whole string into UTF-8 through the second native library.
		/// </summary>
		public string ConvertUnicodeToUTF8(string UniToConvert)
		{
			int retVal=0;
		    if(strApiPath!="")
			{
				string szPath = System.Environment.GetEnvironmentVariable("Path");
				if(szPath.IndexOf(strApiPath)==-1)
				{
					szPath=szPath+";"+strApiPath;
					bool retbool = SetEnvironmentVariable("Path", szPath);
					if(!retbool)
					{
						throw new NetISMConverterException("Unable to Load main Conversion Assembly : Problem in Search Path");
					}
				}
			}
		    if(strConvDllPath!="")
			{
				SetDllPath(@strConvDllPath);
			}
			int nNoOfCharsConverted=0;
			int nStart=0,nEnd=UniToConvert.Length;
			// Range 0 to the input length covers the whole string; the buffer is five times that
			// length, e.g. 10 characters give 50.
			int buf_size=nEnd*5;
			// A null initial value leaves the builder empty, with only the capacity set.
			StringBuilder nUTFBuf = new StringBuilder(null,buf_size);
				
			try
			{
				retVal=UnicodeToUTF8(UniToConvert,nStart,nEnd,nUTFBuf,buf_size,ref nNoOfCharsConverted);
				// A status of zero or less is a failure here, unlike the ISCII routines, where
				// zero only fails for some of them.
				if(retVal<=0)
				{
					throw new NetISMConverterException("NetISMConverter : UnicodeToUTF8 Conversion Failed ");
				}
			}
			catch(DllNotFoundException)
			{
				throw new NetISMConverterException("NetISMConverter : Main Conversion Assembly (UNI-UTF) not found ");
			}	
				// Cuts the text to the count the native call reported through nNoOfCharsConverted.
				return nUTFBuf.ToString().Substring(0,nNoOfCharsConverted);
		}
		
		/// <summary>
		/// Reverse of ConvertUnicodeToUTF8, with the same range, status test and truncation.
		/// </summary>
		public string ConvertUTF8ToUnicode(string UTFToConvert)
		{
			int retVal=0;
			if(strApiPath!="")
			{
				string szPath = System.Environment.GetEnvironmentVariable("Path");
				if(szPath.IndexOf(strApiPath)==-1)
				{
					szPath=szPath+";"+strApiPath;
					bool retbool = SetEnvironmentVariable("Path", szPath);
					if(!retbool)
					{
						throw new NetISMConverterException("Unable to Load main Conversion Assembly : Problem in Search Path");
					}
				}
			}
			if(strConvDllPath!="")
			{
				SetDllPath(@strConvDllPath);
			}
			int nNoOfCharsConverted=0;
			int nStart=0,nEnd=UTFToConvert.Length;
			// Capacity equals the input length, e.g. 30 input characters allow at most 30 output
			// characters.
			int buf_size=nEnd;
			StringBuilder nUNIBuf = new StringBuilder(null,buf_size);
				
			try
			{
				retVal=UTF8ToUnicode(UTFToConvert,nStart,nEnd,nUNIBuf,buf_size,ref nNoOfCharsConverted);
				if(retVal<=0)
				{
					throw new NetISMConverterException("NetISMConverter : UTF8ToUnicode Conversion Failed ");
				}
			}
			catch(DllNotFoundException)
			{
				throw new NetISMConverterException("NetISMConverter : Main Conversion Assembly (UNI-UTF) not found ");
			}	
			return nUNIBuf.ToString().Substring(0,nNoOfCharsConverted);
		}
		/// <summary>
		/// UTF-8 to Unicode, then Unicode to ISCII; neither step takes a script mnemonic.
		/// </summary>
		public string UTF8ToIscii(string strUTFToConvert)
		{
			return UnicodeToISCII(ConvertUTF8ToUnicode(strUTFToConvert));
		}
		/// <summary>
		/// ISCII to Unicode using the mnemonic, then Unicode to UTF-8.
		/// </summary>
		public string ISCIIToUTF8(string strISCIIToConvert,string strScriptMn)
		{
			return ConvertUnicodeToUTF8(ISCII_To_Unicode(strISCIIToConvert,strScriptMn));
		}
		/// <summary>
		/// ISFOC to ISCII, then through Unicode to UTF-8, with the same mnemonic for both
		/// script-aware steps.
		/// </summary>
		public string IsfocToUTF8(string strIsfocToConvert,string strScriptMn)
		{
			return ISCIIToUTF8(IsfocToIscii(strIsfocToConvert,strScriptMn),strScriptMn);
		}
		/// <summary>
		/// UTF-8 to Unicode to ISCII, then ISCII to ISFOC with the mnemonic; the trimming in
		/// UnicodeToISCII applies to the middle result.
		/// </summary>
		public string UTF8ToIsfoc(string strUTFToConvert,string strScriptMn)
		{
			return IsciiToIsfoc(UTF8ToIscii(strUTFToConvert),strScriptMn);
		}
	
	} 

	/// <summary>
	/// Names for the int modes of Converter(int): ISM takes the IsmFiles folder under the Windows
	/// directory, and IPLUGIN reads the registry key.
	/// </summary>
	public enum ConvertMode
	{
			ISM=1,
			IPLUGIN=2
	}
}
