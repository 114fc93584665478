/*
 * Removes a named tab from the Visual Studio toolbox through automation. Main checks the registry
 * for the setup key, creates a DTE object from its ProgID, walks the toolbox tabs, deletes each
 * one whose name matches and reports the result on the console. The exit code stays 0 on success,
 * on a missing tab or on an unregistered ProgID, and is set to 1 when the setup key is absent or
 * any step throws.
 */
using System;
using EnvDTE;
using Microsoft.Win32;

namespace ControlUnInstall
{
    class ControlUnInstall
    {
        [STAThread()]
        static void Main(string[] args)            
        {
            Type objTypeOfProgID;
            object objVs;
            DTE objDTE; 
            Window VSToolBoxWindow;             
            ToolBoxTabs objToolBoxTabs;
            ToolBoxTab objToolBoxTab ;
            RegistryKey key;
            // Set when at least one matching tab is deleted, so the "not present" message prints
            // only when none matched.
            Boolean TabFound = false;
             
            try
            {
                key = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\VisualStudio\\7.1\\Setup");
                // Automation is attempted only when the setup key of Visual Studio .NET 2003, of
                // any edition and language, exists; otherwise the tool says so.
                if (key != null)
                {
                    // A null type means the ProgID is not registered; the program then ends
                    // without output beyond this point, with exit code 0.
                    objTypeOfProgID = Type.GetTypeFromProgID("VisualStudio.DTE.7.1");                                                        
                    if (objTypeOfProgID != null)
                    {
                        Console.WriteLine("UnInstalling 'SELLAZA GIST Controls' from ASP.Net ToolBox \nPlease Wait .........");                                                                        
                        objVs = Activator.CreateInstance(objTypeOfProgID, true);                                                                        
                        objDTE = (DTE)objVs;
                        VSToolBoxWindow = objDTE.Windows.Item("{B1E99781-AB81-11D0-B683-00AA00A3EE26}");                        
                        // The window found by this kind GUID is cast to ToolBox; a different
                        // window object would throw here and land in the catch block.
                        objToolBoxTabs = ((ToolBox)VSToolBoxWindow.Object).ToolBoxTabs;                        
                        // Tab collections are 1-based, and Count is read again on each pass, so it
                        // reflects any deletions.
                        for (int i = 1; i <= objToolBoxTabs.Count; i++)
                        {
                            // The == comparison is exact and case-sensitive.
                            if (objToolBoxTabs.Item(i).Name == "SELLAZA Gist Controls")
                            {
                                objToolBoxTab = objToolBoxTabs.Item(i);
                                objToolBoxTab.Delete();
                                objToolBoxTab = null;   
                                TabFound = true;                                
                                Console.WriteLine("'SELLAZA Gist Controls' Removed from the ToolBox.");
                                
                            }
                            
                        }
                        if (!(TabFound))
                        {
                            Console.WriteLine("'SELLAZA Gist Controls' Tab is not present in the ToolBox");                        
                        }                                                
                    }
                       
                }
                else
                {
                    Console.WriteLine("Visual Studio .NET 2003 is not installed : Unable to UnInstall SELLAZA Gist Controls");
                    Environment.ExitCode = 1;
                }
            }
            catch (Exception e)
            {
                // Any COM or cast failure ends here, reporting only the exception message, with
                // exit code 1.
                Console.WriteLine("An Exception occured : Unable to UnInstall SELLAZA Gist Controls " + e.Message);
                Environment.ExitCode = 1;
            }
        }
    }
}
