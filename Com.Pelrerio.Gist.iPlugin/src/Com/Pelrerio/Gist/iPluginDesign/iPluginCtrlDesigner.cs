namespace Com.Pelrerio.Gist.iPluginDesign
{
    using System  ;
    using System.IO  ;
    using System.ComponentModel ;
    using System.ComponentModel.Design ;
    using System.Web.UI.WebControls ;
    using System.Web.UI.Design ;
    using System.Drawing ;

    using Com.Pelrerio.Gist.iPlugin;

    /// <summary>
    /// Class File for iPluginCtrlDesigner
    /// used to Render the iPlugin Control at Design Time
    /// </summary>
    class iPluginCtrlDesigner : ControlDesigner
    {
        /// <summary>
        /// Reads project properties from the development environment; its FullPath value is the
        /// root for every relative path checked here.
        /// </summary>
        private ControlDesignerHelper objCtrlDTEProps;
        
        //LANG_NAME would be the 0th Element of iPluginData Array.
        private const int LANG_NAME = 0 ;

        //CAB_NAME would be the 1th Element of iPluginData Array
        private const int CAB_NAME   = 1 ;

        // FirstiPluginCtrlInstanceID stores the First Instance of the iPluginCtrl Type Instance on the Page
        // Keep the Value static, as only one instance for this value may be available per page
        public static string objFirstiPluginCtrlInstanceID = null;

        /// <summary>
        /// Filled on each render from the FullPath project property; an empty value stops directory
        /// checks.
        /// </summary>
        private string strServerPath = null;
        
        /// <summary>
        /// Class Default Constructor
        /// </summary>
        private iPluginCtrlDesigner()
        {
          // The helper is built once per designer and reused on every render.
          objCtrlDTEProps = new ControlDesignerHelper() ; 
        }

        /// <summary>
        /// Validates the Control Configuration and builds the HTML shown at Design Time
        /// </summary>
        /// <returns>
        /// HTML to be displayed in the design area
        /// </returns>
        public override string GetDesignTimeHtml()
        {
            // Builds the design-surface HTML and stops at the first failure, in this order:
            // duplicate instance, empty project path, CABPATH form and existence, LPKPATH form,
            // existence and iPlugin.lpk, then iPlugin.Cab and the language's font CAB.
            iPluginCtrl objiPluginCtrl  ;
            iPluginInfo objiPluginInfo ;
            string strCabPath;
            string strLPKPath;
            string strLanguage     ;
            
            string strDir ;
                
            string strBasePath = null ; 

            //Error/success message which will be displayed in the design area
            string strMessage = null;

            //Get the control on which the designer is being called
            objiPluginCtrl = (iPluginCtrl)Component;

            //Ge the site object from control on which the designer is being called
            System.ComponentModel.ISite objCtrlSite = Component.Site ;
            
            //Get the Container of the control on which the designer is being called
            IContainer objContainer;

            //Components on the Container of the control on which the designer is being called
            ComponentCollection objComponentCollection;

            //Number of iPluginControl instances present on the Container
            int intCtrlInstance = 0;

            //Checking if the control is really being called at design time or is it being hosted at run time
            if(objCtrlSite.DesignMode == true )
            {
                //Get the Container on Which the Designer is being called
                objContainer = objCtrlSite.Container ;	

                //Get the Components on the Container
                objComponentCollection =  objContainer.Components ;

                /* Code to find out if there are more instances of iPluginControls on on page
                 * Because that can cause conflict
                 */
                foreach(IComponent cSingleComponent in objComponentCollection)
                {
                    //if the GetType() method from the cSingleComponent and objiPluginCtrl match then, the designer is being called on this object
                    if(cSingleComponent.GetType() == objiPluginCtrl.GetType())
                    {
                        // Counts every component of exactly this control type, the one being
                        // rendered included, so a page with one control gives 1.
                        intCtrlInstance ++ ;
                    }
                }

                //Displaying Errors associated with more than one instances of iPluginControl
                if(intCtrlInstance > 1)
                {
                    //The First instance of the iPluginControl is not the same as the one on which the designer is being called
                    if(objFirstiPluginCtrlInstanceID != objiPluginCtrl.ID)
                    {
                        // Only instances whose ID differs from the remembered first ID get this
                        // error; the first one keeps rendering normally.
                        strMessage = "<Font color='red' size=4>ERROR : An instance of iPluginControl is already present on the Page <BR> You can not create two instance of iPluginControl on the same Page <BR>This WebPage will not be enabled for Indian Languages untill you <BR> remove one of the two instances and then refresh the WebForm.</Font>";
                        return (strMessage) ;
                    }

                }
                else
                {
                    // Remembered only while a single instance exists, so whichever control was
                    // alone first stays the accepted one once a second is added.
                    objFirstiPluginCtrlInstanceID = objiPluginCtrl.ID;
                }               
            }//End of If Statement comparing the Site.DesignMode property

            //Get the value of the CabPath Property
            strCabPath        = objiPluginCtrl.CABPATH ;    
            //Get the value of the LPK Path Property
            strLPKPath        = objiPluginCtrl.LPKPATH ;    

            // Failures below are turned into message text rather than thrown, so the designer
            // always shows something.
            try
            {
                //Changes to make the Render Process work for multiple instances of iPlugin on One Page
                strMessage = "<Font color='blue' size=4> iPluginControl ID -: " + objiPluginCtrl.ID + " </Font>";

                //Adding language attribute
                strMessage = strMessage + "<br>Current Configuration : <Font size=3> " 
                    + objiPluginCtrl.GetIPluginLanguage().ToUpper() 
                    + ",  " + objiPluginCtrl.GetIPluginKeyboard()
                    + ",  " + objiPluginCtrl.GetIPluginScriptKey()
                    ; 

                //Get the Server Path - Incase of Debugging IIS the Path in the Windows Directory 
                strServerPath = objCtrlDTEProps.ProjectProperties("FullPath");
                // With no project path the relative paths cannot be resolved, so only the
                // configuration line is shown.
                if(strServerPath == "")
                {
                    //Message to be displayed if the Server Path returned from the DTE is empty
                    strMessage += "<br>Directories not Validated" ; 
                    return (strMessage) ;
                }

                #region DirectoryValidation
                //CabPath should always start with a .
                if(strCabPath.StartsWith("."))
                {
                    // The leading '.' is dropped and the rest is appended to the project path; for
                    // example ".\Cabs\" on "C:\Site" gives "C:\Site\Cabs\".
                    strCabPath = strCabPath.Remove(0 , 1) ;
                }
                else
                {
                    strMessage += "<br>Directories not Validated (CABPATH should start with '.')" ; 
                    return (strMessage) ;
                }

                //Message returned if the specified Cab Path Does not Exist
                //Formulate the relative path of the Cabs directory with respect to the Server Path    
                strBasePath = strServerPath + strCabPath ;
                // strBasePath is reused below for the CAB listing, so it must stay the resolved
                // CAB directory.
                DirectoryInfo objCab = new DirectoryInfo(strBasePath) ;
                if(objCab.Exists == false)
                {
                    // The configuration text is discarded and rebuilt so the error replaces it
                    // instead of following it.
                    strMessage = "<Font color='blue' size=4> iPluginControl ID -: " + objiPluginCtrl.ID + " </Font>";
                    strMessage += "<BR><Font color='red' size=4>ERROR : CABPATH is not a valid relative path.<BR> Server : " + strServerPath + "</Font><BR>" ;
                    return (strMessage) ;
                }

                //LPKPath should always start with a .
                if(strLPKPath.StartsWith("."))
                {
                    // Same rule as CABPATH: the '.' is removed and the remainder appended to the
                    // project path.
                    strLPKPath = strLPKPath.Remove(0 , 1) ;
                }
                else
                {
                    strMessage += "<br>Directories not Validated (LPKPATH should start with '.')" ; 
                    return (strMessage) ;
                }                    

                //Message returned if the specified LPK Path Does not Exist
                strDir = strServerPath + strLPKPath ;
                DirectoryInfo objLpk = new DirectoryInfo(strDir) ;
                if(objLpk.Exists == false)
                {
                    strMessage = "<Font color='blue' size=4> iPluginControl ID -: " + objiPluginCtrl.ID + " </Font>";
                    strMessage += "<BR><Font color='red' size=4>ERROR : LPKPATH is not a valid relative path. <BR> Server : " + strServerPath + "</Font>" ;
                    return (strMessage) ;
                }
                //LPK File Not Present
                FileInfo lpkPluginFile =  new FileInfo(strDir + "iPlugin.lpk");                
                // The file name is appended without a separator, so LPKPATH must end with a path
                // separator for this check to find the file.
                if(lpkPluginFile.Exists == false)
                {
                    strMessage = "<Font color='blue' size=4> iPluginControl ID -: " + objiPluginCtrl.ID + " </Font>";
                    strMessage += "<BR><Font color='red' size=4>iPlugin.lpk file is not present at the path specified by LPKPATH property</Font>" ;
                    return (strMessage) ;
                }

                string strCABName = null ;              

                //Language Information as configured on the control
                strLanguage = objiPluginCtrl.iPlugin.LANGUAGE.ToString() ;

                //iPlugin Interop Information Class
                objiPluginInfo = new iPluginInfo();
                
                //ArgumentException thrown when the strLanguage is not supported
                strCABName = objiPluginInfo.getFontInstallerCABName(strLanguage) ;

                /* CAB Existence Check */
                DirectoryInfo objDir = new DirectoryInfo(strBasePath) ;
                // Both loops compare names case-insensitively; the font CAB only counts once
                // iPlugin.Cab has been found in the same directory.
                foreach( FileInfo objFile in objDir.GetFiles())
                {
                    string strFileName = objFile.Name  ;
                    if(strFileName.ToUpper() == "iPlugin.Cab".ToUpper())
                    {
                        foreach(FileInfo objFontFile in objDir.GetFiles())
                        {
                            String strFontFile = objFontFile.Name ;

                            // Check if the Font CAB is present and supported 
                            if (strFontFile.ToUpper() == strCABName.ToUpper() && objiPluginInfo.CheckForExistanceOfEntity(strFontFile , CAB_NAME) == true) 
                            {
                                return (strMessage) ;
                            }
                        } //End of Inner For 

                        //iPlugin.Cab is present but the Font CAB for the Language is not
                        strMessage = "<Font color='blue' size=4> iPluginControl ID -: " + objiPluginCtrl.ID + " </Font>";
                        strMessage += "<BR><Font color='red' size=4>ERROR : CAB File for the " + strLanguage +" is not present at the path specified by CABPATH.</Font>" ;
                        return (strMessage) ;

                    }//End of the outer If
                }//End of the outer ForEach 
                
                //Outer loop loops through all the cab files present in the path, if iPlugin.Cab is not found then, control will come here 
                //and this string will be displayed
                strMessage = "<Font color='blue' size=4> iPluginControl ID -: " + objiPluginCtrl.ID + " </Font>";
                // Reached only when no file in the CAB directory is named iPlugin.Cab, including
                // an empty directory.
                strMessage += "<BR><Font color='red' size=4>ERROR : CAB File for the iPlugin(<B>iPlugin.Cab</B>) is not present at the path specified by CABPATH.</Font>" ;
                return (strMessage) ; 

                #endregion  //End of Directory Validation
            }
            catch (ArgumentNullException objANExp)
            {
                //Used to catch errors while accessing properties
                strMessage += "<BR>" + objANExp.Message ;
                return (strMessage) ;
            }
            catch (ArgumentException objAExp)
            {
                // Unsupported language names from getFontInstallerCABName arrive here and are
                // appended to the configuration message.
                strMessage += "<BR>" + objAExp.Message ;
                return (strMessage) ;
            }
            catch (IndexOutOfRangeException objIExp)
            {
                strMessage += "<BR><Font size=2 color='DarkBlue'>" + objIExp.Message +"</Font>" ;
                return (strMessage) ;
            }
            catch (Exception objExp)
            {
                strMessage += "<BR><Font size=2 color='DarkBlue'>Internal Error  :-" + objExp.Message +"</Font>" ;
                return (strMessage) ;
            }
        }

        /// <summary>
        /// Displays the contents of the control in case of an error
        /// </summary>
        /// <param name="objExp">An Exception</param>
        /// <returns>A String Containing Error Details</returns>
        protected override string GetErrorDesignTimeHtml(Exception objExp)
        {
            // The exception is not shown; the same generic placeholder appears for every rendering
            // error.
            return CreatePlaceHolderDesignTimeHtml("<Font size=4 color='red'>iPluginControl Error :  Problem in rendering the control at design time</Font><br> Make sure all properties are valid");
        }

        /// <summary>
        /// Displays the contents of the control when it has nothing to render
        /// </summary>
        /// <returns>A String Containing the Empty Design Time HTML</returns>
        protected override string GetEmptyDesignTimeHtml()
        {
            return base.GetEmptyDesignTimeHtml();
        }

        /// <summary>
        /// Overriden to support Automatic Resizing of the Control
        /// </summary>
        protected override void OnControlResize()
        {
            base.OnControlResize();
        }

        /// <summary>
        /// Allows resizing of the Web Control
        /// </summary>
        public override bool AllowResize
        {
            get {return base.AllowResize;}
        }
    

    }
}
