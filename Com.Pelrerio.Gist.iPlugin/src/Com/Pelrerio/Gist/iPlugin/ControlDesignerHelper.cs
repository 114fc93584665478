/*
 * Finds the development environment's automation object in the COM running object table, picking
 * the entry registered for the current process, and copies each property of its single active
 * solution project into a table of strings keyed by property name. The constructor calls init,
 * which clears the table, sets _oDTE through GetMSDEVFromROT, and then reads the properties.
 * ProjectProperties only looks in that table afterwards. If no matching object is found, or the
 * selection is not exactly one project, the table stays empty.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Process = System.Diagnostics.Process;
using EnvDTE;

namespace Com.Pelrerio.Gist.iPlugin
{
    class ControlDesignerHelper
    {
        #region Variables

        /// <summary>
        /// Set only by GetMSDEVFromROT. Init does not reset it before a new search, so a repeated
        /// init keeps any earlier match.
        /// </summary>
        private EnvDTE.DTE _oDTE = null;
        /// <summary>
        /// Maps each property name to its value text. Filled only by init.
        /// </summary>
        private Hashtable ProjectPropertiesHashTable = new Hashtable();
        private ArrayList ProjectPropertiesArrayList = new ArrayList();
        public string AllProjectProperties = "";
        #endregion

        #region Constructor

        public ControlDesignerHelper()
        {
            init();
        }

        /// <summary>
        /// Only drops the managed reference to the automation object.
        /// </summary>
        ~ControlDesignerHelper()
        {
            _oDTE = null;
        }
        #endregion

        #region Methods(Private)

        [DllImport("ole32.dll")]
        private static extern int GetRunningObjectTable(int reserved, out UCOMIRunningObjectTable prot);
        [DllImport("ole32.dll")]
        private static extern int CreateBindCtx(int reserved, out UCOMIBindCtx ppbc);

        /// <summary>
        /// Walks every running-object entry, so if several names match, the last one enumerated is
        /// kept.
        /// </summary>
        private void GetMSDEVFromROT(string left, string right)
        {
            try
            {
                int lngFetched;
                
                UCOMIRunningObjectTable oprot;
                GetRunningObjectTable(0, out oprot);

                UCOMIEnumMoniker oEnumMoniker;
                oprot.EnumRunning(out oEnumMoniker);

                // Starts the enumeration at the first entry.
                oEnumMoniker.Reset();

                UCOMIBindCtx oBindCtx;
                string strMonikerName;
                object oComObject;

                // One-slot buffer that Next refills on each pass. A return of 0 means an entry was
                // fetched.
                UCOMIMoniker[] monikerList = new UCOMIMoniker[1];
                while (oEnumMoniker.Next(1, monikerList, out lngFetched) == 0)
                {
                    // A fresh bind context is created for each entry because GetDisplayName needs
                    // one.
                    CreateBindCtx(0, out oBindCtx);
                    monikerList[0].GetDisplayName(oBindCtx, null, out strMonikerName);

                    // A matching name starts with the prefix and ends with ':' and this process id,
                    // so only the environment instance hosting this designer is picked.
                    if ((strMonikerName.StartsWith(left)) && (strMonikerName.EndsWith(":" + right)))
                    {
                        oprot.GetObject(monikerList[0], out oComObject);
                        _oDTE = (DTE)oComObject;
                    }
                }
            }
            catch (Exception er)
            {
                // Errors reach init and, through it, the constructor.
                throw (er);
            }
        }
        #endregion
        #region Methods(Public)
        /// <summary>
        /// Gives "" both for an unknown name and for a property whose value was null or unreadable.
        /// </summary>
        public string ProjectProperties(string key)
        {
            if (ProjectPropertiesHashTable.ContainsKey(key))
            {
                return ProjectPropertiesHashTable[key].ToString();
            }
            else
            {
                return "";
            }
        }
        public void init()
        {
            Project oProj;
            string value = "";
            ProjectPropertiesHashTable.Clear();

            // With process id 1234, "!VisualStudio.DTE.7.1:1234" matches, while an entry ending
            // ":11234" does not.
            GetMSDEVFromROT("!VisualStudio.DTE.7.1", Process.GetCurrentProcess().Id.ToString());
            if (_oDTE != null)
            {
                Array proj = (Array)_oDTE.ActiveSolutionProjects;
                // Returns with an empty table when no project or several projects are selected.
                if (proj.Length == 0 || proj.Length > 1)
                {
                    return;
                }
                oProj = (Project)proj.GetValue(0);

                Properties prop = oProj.Properties;
                // The automation Properties collection is indexed from 1 through Count inclusive.
                for (int i = 1; i <= prop.Count; i++)
                {
                    value = "";
                    // A property that can't be read in this project type keeps "".
                    try
                    {
                        if (prop.Item(i).Value != null)
                        {
                            value = prop.Item(i).Value.ToString();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // The name is read outside the try, so a failure here is not caught. Add
                    // throws if a name repeats.
                    string key = prop.Item(i).Name;
                    ProjectPropertiesHashTable.Add(key, value);
                }
            }
        }
        #endregion
    }
}
