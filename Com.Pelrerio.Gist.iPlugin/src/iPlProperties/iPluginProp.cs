namespace iPlProperties   
{
    using System;  
    using System.Drawing.Design; 
    using System.ComponentModel ; 
    using Com.Pelrerio.Gist.iPlugin ; 

    /// <summary>
    /// Structure to Capture Properties of type iPluginProp
    /// </summary>
    [EditorAttribute(typeof(iPluginEditor) , typeof(System.Drawing.Design.UITypeEditor) ) ,
    TypeConverter(typeof(iPluginConverter))
    ] 
    public struct iPluginProp
    {
        //Provides the Keyboard Layout
        enmKEYBOARD keyboardTyp;
        
        //Provides the Language Preferences
        enmLANGUAGE language;
        
        //Provides the Script Key
        enmSCRIPTKEY scriptKey;
        
        /// <summary>
        /// iPluginProp holds three attributes which are keyboardtype  language  and scriptkey
        /// </summary>
        /// <param name="lang">iPlugin Language </param>
        /// <param name="kbd">iPlugin Keyboard Layout</param>
        /// <param name="scrKey">iPlugin Script Key</param>
        public iPluginProp(enmLANGUAGE lang , enmKEYBOARD kbd , enmSCRIPTKEY scrKey  )
        {
            // All three enum fields are set because struct constructors must assign every field
            // before returning.
            keyboardTyp = kbd;
            language    = lang;
            scriptKey   = scrKey;
        }
        
        ///<summary>
        /// Passes back the Type of the Keyboard, as specified by the user and used while drop down menu selection is being done by the user
        ///</summary>
        ///<returns>Returns the Type of the Keyboard to the Caller.</returns>
        [DescriptionAttribute("Specifies the Type of Keyboard Layout")]
        public enmKEYBOARD KEYBOARD
        {
            // The editor reads this to preselect the keyboard combo box by member name.
            get {
                    return keyboardTyp ; 
                } 
            set 
                {
                    keyboardTyp = value ; 
                } 

        }
        
        ///<summary>
        /// Passes back the Indian Language which is going to be turned on or off
        ///</summary>
        ///<returns>Indian Language to the Caller.</returns>
        [DescriptionAttribute("Specifies the Language to be used on the Web Page")]
        public enmLANGUAGE LANGUAGE
        {
            // Its member name is the key passed to iPluginInfo lookups, so it must match a table
            // row's language name.
            get {
                    return language ; 
                } 
            set 
                {
                    language = value ; 
                } 
        }
        
        ///<summary>
        /// Passes back the Type of the Script Key which may be used to toggle between English and Indian Language
        ///</summary>
        ///<returns>The Script Key Type to the Caller.</returns>
        [DescriptionAttribute("Specifies the Script Key to be used to Toggle between English and Indian Language")]
        public enmSCRIPTKEY SCRIPT_KEY
        {
            // Defaults to CAPSLOCK in a default-constructed struct because that member is zero.
            get {
                    return scriptKey ; 
                } 
            set 
                {
                    scriptKey = value ; 
                } 
        }
        


    }
    
}
