namespace Com.Pelrerio.Gist.iPlugin
{
    /// <summary>
    /// Keyboard Layouts supported by the iPlugin Control
    /// </summary>
    public enum enmKEYBOARD
    {
        /// <summary>
        /// The editor dialog selects and parses layouts by member name, so renaming a member breaks
        /// saved values and the combo box lookup.
        /// </summary>
        INSCRIPT = 0,
        PHONETIC = 1,
        TYPEWRITER = 2,
        EASYPHONETIC = 3,
    }

    /// <summary>
    /// Indian Languages supported by the iPlugin Control
    /// </summary>
    public enum enmLANGUAGE
    {
        /// <summary>
        /// Language names are looked up case-insensitively against the first column of the
        /// iPluginInfo table, so each member must match a row there or rendering reports an
        /// unsupported language.
        /// </summary>
        ASSAMESE = 0,
        BENGALI = 1,
        DEVANAGARI = 2,
        GUJARATI = 3,
        KANNADA = 4,
        MALAYALAM = 5,
        ORIYA = 6,
        PUNJABI = 7,
        TAMIL = 8,
        TELUGU = 9,
        DEVANAGARIBI = 10,
        TELUGU01 = 11,
        GUJARATIBI = 12,
        SANSKRIT = 13,
        DEVANAGARII = 14,
        TELUGUI = 15,
        KANNADAI = 16,
    }

    /// <summary>
    /// Keys which may be used to Toggle between English and Indian Language
    /// </summary>
    public enum enmSCRIPTKEY
    {
        /// <summary>
        /// Only these three names can be parsed back from the editor's script key combo box.
        /// </summary>
        CAPSLOCK = 0,
        NUMLOCK = 1,
        SCROLLLOCK = 2,
    }
}
