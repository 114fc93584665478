namespace Com.Pelrerio.Gist.iPlugin
{
    using System;

    /// <summary>
    /// Provides list of lists supported by the iPlugin Script and the corresponding FontInstallerCLSIDs and Extension Controls Values
    /// </summary>
    public class iPluginInfo
    {
        //Constant attribute values representing the Element number reference from the array whose content is Lang Name 
        // i.e 0th element of a row of a two dimensional ipluginData array is the Lang Name.
        
        private const int LANGINDEX = 0;

        //Constant attribute values representing the Element number reference from the array whose content is Font Installer Exe Name 
        // i.e 1th element of a row of a two dimensional ipluginData array is the Font Installer Name.
        
        private const int FONTINSTALLEXEINDEX = 1;

        //Constant attribute values representing the Element number reference from the array whose content is Font Name 
        // i.e 2nd element of a row of a two dimensional ipluginData array is the Font Name.
        
        private const int FONTINDEX  = 2;

        //Constant attribute values representing the Element number reference from the array whose content is Font Installer CLS ID 
        // i.e 3rd element of a row of a two dimensional ipluginData array is the Font Installer CLS ID.
        
        private const int FONTINSTALLCLSIDINDEX  = 3;

        //Constant attribute values representing the Element number reference from the array whose content is Font Installer Extension Control Handle 
        // i.e 4th element of a row of a two dimensional ipluginData array is the CAB Name
        
        private const int CABINDEX = 4;
        
        //Keeps Count of how many languages are supported by iplugin
        private const int MAX_LANG_COUNT=17;

        //Two dimensional array keeping the Details of Language to be used in the Script, the Tools to be used to effect the language change,
        //the FontName, Font Installer CLSID and CAB Name for each of the Languages 
        private string[,] iPluginData ; 

        /// <summary>
        /// Default Constructor	
        /// </summary>
        public iPluginInfo()
        {
                    // Row order follows enmLANGUAGE values for 0 to 9 only; rows 10 to 12 hold
                    // DevanagariBI, GujaratiBI and Telugu01 while the enum numbers them
                    // DEVANAGARIBI, TELUGU01, GUJARATIBI, so look up by name, never by enum value.
                    // Every row needs five columns and the table needs MAX_LANG_COUNT rows.
                    string[ , ] sTemp = {
                        { "Assamese" , "ASPlugin.exe" , "ASBW-TTDurgaEN" , "E642EDE4-9C1A-42A3-9CBB-A77974FBEB3D" , "ASData.Cab"} , 
                        { "Bengali"  , "BNPlugin.exe" , "BNBW-TTDurgaEN" , "92F844A3-A752-493B-9A87-946FBB1DEA85" , "BNData.Cab"} , 
                        { "Devanagari" , "DvPlugin.exe" , "DVBW-TTYogeshEn" , "0188E17F-B180-48A6-B199-055C219601B5" , "DVData.Cab"},                         
                        { "Gujarati" , "GjPlugin.exe" , "GJBW-TTAvantikaEN" , "3B76DED5-B79F-4E79-AD6A-DC658A3CEEEC" , "GJData.Cab" } ,
                        { "Kannada" , "KNPlugin.exe" , "KNBW-TTUmaEN" , "DFFA9DEE-9DE8-4E09-88D6-6EBD096BE988" , "KNData.Cab"},                          
                        { "Malayalam" ,"MLBW-TTKarthika" , "MLBW-TTKarthika" , "46F99986-1C10-4C81-B44F-96D493F60D29" ,"MLData.Cab"} , 
                        { "Oriya"  , "ORPlugin.exe" , "ORBW-TTMuktaEN" , "8AF88D4D-C554-4F81-8300-DCD3BE696359" , "ORData.Cab"} , 
                        { "Punjabi"  , "PNPlugin.exe" , "PNBW-TTAmarEN" , "3BBB95F8-763B-4948-A995-DFDD29986F2D" , "PNData.Cab"} , 
                        { "Tamil" , "TMPlugin.exe" , "TMBW-TTValluvar" , "BD05D496-E9F0-4776-9180-419E90715E57" ,"TMData.Cab"},
                        { "Telugu" , "TlPlugin.exe" , "TLBW-TTHemalatha" , "55FF7C5B-E99F-4159-A8D2-A443DFECE9F0" , "TLData.Cab"} , 
                        
                        // Following fonts are newer versions
                        // menu driven ,european numbers , require script based plugin 
                        { "DevanagariBI" , "" , "DVBI-TTYogesh" , "AB069B6E-6AF2-4C8C-AD11-7973878BCA5E" , "DVBIData.Cab"} , 
                        { "GujaratiBI" , "TlPlugin.exe" , "GJBI-TTAvantika" , "F311A9E1-BC8C-4537-B685-7E228C983C64" , "GJBIData.cab"} , 
                        // menu driven , requires script based plugin    
                        { "Telugu01" , "TlPlugin.exe" , "TL01-TTHemalatha" , "1855DBAD-F2D9-4D28-92FC-E90CB90BDD91" , "TL01Data.Cab"},
                        // script driven
                        { "Sanskrit" , "" , "SDW-TTYogesh" , "EF91E688-99EC-48F2-9DEC-8C71458DD0AE" , "SDData.Cab"},
                        //script driven
                        { "DevanagariI" , "" , "DVI-TTYogesh" , "E03C022E-1E44-4BEA-8398-14EC9987F608" , "DVIData.Cab"},
                        //script driven
                        { "TeluguI" , "" , "TLI-TTHemalatha" , "6778501E-1F86-49BF-BA30-9A6C54DAA25A" , "TLIData.Cab"},
                        //script driven   
                        { "KannadaI" , "" , "KNI-TTUma" , "74FF4B16-6079-4B05-A69C-F3531959DE3E" , "KNIData.Cab"}
                        };
            
            // All lookups loop to MAX_LANG_COUNT, so the table must have at least 17 rows or they
            // throw IndexOutOfRangeException.
            iPluginData = sTemp;

        }

        /// <summary>
        /// Returns the Font Installer CLSID for a Language Name (inParamInfo 0) or a CAB Name (inParamInfo 1)
        /// </summary>
        /// <returns>
        /// Returns FontInstallerCLSID, ArgumentException, when inParamInfo does not contain 0 or 1
        /// or when the sSearchparam is not found in the database
        /// </returns>
        public string getFontInstallerCLSID(string sSearchParam , int inParamInfo )
        {
            // inParamInfo 0 searches by language name and 1 by CAB name; the first
            // case-insensitive match wins.
            int nIndex = 0 ;   
            
            if(inParamInfo == 0)
            {
                nIndex = LANGINDEX ; 
            }
            else
            {
                if(inParamInfo == 1)
                {
                    nIndex = CABINDEX ; 
                }
                else
                {
                    throw new System.ArgumentException("Invalid value for inParamInfo parameter, two valid values are 0 and 1 " , "inParamInfo") ; 
                }
            }
                
            // A null sSearchParam throws NullReferenceException on ToUpper rather than
            // ArgumentException.
            for(int i = 0 ; i < MAX_LANG_COUNT ; i ++)
            {
                //Searching the string by comparing it with the selected element of the sub array
                if(iPluginData[ i , nIndex ].ToUpper() == sSearchParam.ToUpper())
                {
                   return ( iPluginData[i , FONTINSTALLCLSIDINDEX ] ) ;                                        
                }
                
            }
            
            //The Search Parameter was not found
            throw new System.ArgumentException("iPlugin Does not support " + sSearchParam +" Data" , "sSearchParam");                    
        }

        /// <summary>
        /// The Internal sSearchParam provides the name of the lanugage for which the name of the Font CAB is required
        /// </summary>
        /// <returns>
        /// Returns Font Installer CAB Name, ArgumentException
        /// when the sSearchparam is not found in the database
        /// </returns>
        public string getFontInstallerCABName(string sLanguage)
        
        {
            // A null language throws NullReferenceException at ToUpper, not the ArgumentException
            // below.
            for(int i = 0 ; i < MAX_LANG_COUNT ; i ++)
            {
                //Searching the string by comparing it with the first element of the sub array
                if(iPluginData[ i , LANGINDEX ].ToUpper() == sLanguage.ToUpper())
                {
                   return ( iPluginData[i , CABINDEX ] ) ;                                        
                }
            }
            
            //The Language was not found
            throw new System.ArgumentException("iPlugin Does not support " + sLanguage +" Language check for spelling mistakes" , "sLanguage");                    
        }


        /// <summary>
        /// The Internal sSearchParam provides the name of the CAB File , The ID of the CAB File is known
        /// </summary>
        /// <returns>
        /// Returns Name of the Language , ArgumentException
        /// when the sSearchparam is not found in the database
        /// </returns>
        public string getScriptName(string sCabName)
        
        {
            // Reverse of getFontInstallerCABName; a CAB name is matched case-insensitively, so
            // "gjbidata.CAB" returns "GujaratiBI".
            for(int i = 0 ; i < MAX_LANG_COUNT ; i ++)
            {
                //Searching the string by comparing it with the CAB element of the sub array
                if(iPluginData[ i , CABINDEX ].ToUpper() == sCabName.ToUpper())
                {
                   return ( iPluginData[i , LANGINDEX ] ) ;                                        
                }
            }
            
            //The CAB Name was not found
            throw new System.ArgumentException("iPlugin Does not support " + sCabName +" as CAB Name, check for spelling mistakes" , "sCabName");                    
        }

        /// <summary>
        /// Returns the Font Name against which the Language would be called.
        /// </summary>
        /// <returns>
        /// Returns Font Name, ArgumentException, when inParamInfo does not contain 0 or 1
        /// or when the sSearchparam is not found in the database
        /// </returns>
        public string getFontToApply(string sSearchParam , int inParamInfo)
        {
            // Same selector as getFontInstallerCLSID, but the font name column is returned.
            int nIndex = 0 ;   
            
            if(inParamInfo == 0)
            {
                nIndex = LANGINDEX ; 
            }
            else
            {
                if(inParamInfo == 1)
                {
                    nIndex = CABINDEX ; 
                }
                else
                {
                    throw new System.ArgumentException("Invalid value for inParamInfo parameter, two valid values are 0 and 1 " , "inParamInfo") ; 
                }
            }
                
            for(int i = 0 ; i < MAX_LANG_COUNT ; i ++)
            {
                //Searching the string by comparing it with the selected element of the sub array
                if(iPluginData[ i , nIndex ].ToUpper() == sSearchParam.ToUpper())
                {
                   return ( iPluginData[i , FONTINDEX ] ) ;                                        
                }
                
            }
            
            //The Search Parameter was not found
            throw new System.ArgumentException("iPlugin Does not support " + sSearchParam +" Data" , "sSearchParam");                    
        }        
    
        /// <summary>
        /// Function determines whether the CAB or LPK File exist. Notes Each of these attributes is stored in iPluginData2DArray[][]
        /// </summary>
        /// <returns>True/False</returns>
        public bool CheckForExistanceOfEntity(string sSearchParam , int inParamInfo)
        {
            // Accepts 0 for the language column and 1 for the CAB column, plus 2 and 3 as direct
            // column numbers for font name and CLSID; anything else throws, unlike the other
            // lookups' false return on no match.
            int nIndex = 0 ;   
            
            if(inParamInfo == 0)
            {
                nIndex = LANGINDEX ; 
            }
            else
            {
                if(inParamInfo == 1)
                {
                    nIndex = CABINDEX ; 
                }
                else
                {
                    if(inParamInfo == FONTINDEX)
                    {
                        nIndex = FONTINDEX ; 
                    }
                    else
                    {
                        if(inParamInfo == FONTINSTALLCLSIDINDEX)
                        {
                            nIndex = FONTINSTALLCLSIDINDEX;
                        }
                        else
                        {
                            throw new System.ArgumentException("Invalid value for inParamInfo parameter, two valid values are 0 and 1 " , "inParamInfo") ; 
                        }                        
                    }                    
                }
            }
                
            for(int i = 0 ; i < MAX_LANG_COUNT ; i ++)
            {
                //Searching the string by comparing it with the selected element of the sub array
                if(iPluginData[ i , nIndex ].ToUpper() == sSearchParam.ToUpper())
                {
                    return true ; 
                }
            }
            
            // An unmatched value gives false, not an exception, so callers must test the result.
            return false ;
        }
    
    }
}
