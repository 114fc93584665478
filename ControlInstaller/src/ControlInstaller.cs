/*
 * Adds each assembly path given on the command line to a dedicated toolbox tab of Visual Studio
 * .NET 2003 through its DTE automation object. It checks the setup registry key, creates the DTE
 * instance from its ProgID, deletes any tab of the same name, adds a fresh tab and adds every
 * argument to it as a .NET component. With no arguments it prints usage; a missing install or any
 * exception prints a message and sets exit code 1.
 */
using System;
using EnvDTE;
using Microsoft.Win32;

namespace ControlInstaller
{
	class ControlInstaller
	{
		[STAThread]
		static void Main(string[] args)
		{
			Type objType=null;
			object obj=null;
			DTE objDTE=null;
			EnvDTE.Window objWindow=null;
			ToolBoxTabs objTbxTabs =null;
			ToolBoxTab objTbxTab=null;
			RegistryKey RKey=null;
			if(args.Length < 1)
			{
				Console.WriteLine("Specify the path of the Control Assembly as a parameter to this executable");
				return;
			}
			try
			{
				// The setup key of Visual Studio .NET 2003, which holds a key for each edition and
				// language installed; without it nothing is installed, and the tool says so.
				RKey=Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\VisualStudio\7.1\Setup");
				if(RKey!=null)
				{
					objType=Type.GetTypeFromProgID("VisualStudio.DTE.7.1");
					if(objType!=null)
					{
						Console.WriteLine("Installing 'SELLAZA GIST Controls' for ASP.Net \nPlease Wait .........");
						// The true argument lets Activator use a non-public constructor as well;
						// the result is then cast to DTE.
						obj=Activator.CreateInstance(objType,true);
						objDTE= (DTE)obj;
						// The window fetched by this identifier must expose a ToolBox object, or
						// the cast below throws and ends in the catch.
						objWindow=objDTE.Windows.Item("{B1E99781-AB81-11D0-B683-00AA00A3EE26}") ;
						objTbxTabs = ((ToolBox)objWindow.Object).ToolBoxTabs;
						// Toolbox tabs are indexed from 1, so the loop runs from 1 to Count
						// inclusive.
						for(int i=1;i <= objTbxTabs.Count;i++)
						{
							if(objTbxTabs.Item(i).Name=="SELLAZA Gist Controls")
							{
								objTbxTab=objTbxTabs.Item(i) ;
								objTbxTab.Delete();
								objTbxTab=null;
							}
						}
						// A matching tab is deleted and the variable reset, so a new tab is added
						// both when one existed and when none did.
						if(objTbxTab==null)
						{
							objTbxTab=objTbxTabs.Add("SELLAZA Gist Controls");
						}
						objWindow.Visible=true;
						objWindow.DTE.ExecuteCommand("View.PropertiesWindow","");
						objTbxTab.Activate();
						objTbxTab.ToolBoxItems.Item(1).Select();
						// Every argument is added, so several assemblies can go into the tab in
						// one run.
						for(int i=0;i < args.Length;i++)
						{
							objTbxTab.ToolBoxItems.Add("SELLAZA Gist Controls",args[i],vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
							Console.WriteLine(args[i]+ " -- added to 'SELLAZA Gist Controls' Tab");
						}
					}
				}
				else
				{
					Console.WriteLine("Visual Studio .NET 2003 is not installed : Unable to install SELLAZA Gist Controls");
					Environment.ExitCode = 1;
				}
			}
			catch(Exception e)
			{
				Console.WriteLine("An Exception occured : Unable to install SELLAZA Gist Controls " + e.Message);
				Environment.ExitCode = 1;
			}
		}
	}
}
