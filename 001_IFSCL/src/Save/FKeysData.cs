/*
 * Holds one command string per function key F4 to F12, kept as a settings record. SetValue writes
 * a command into the field for its key number. LoadFrom_Save_Or_Profile makes a loaded record the
 * active global one and refreshes the names shown on the PupitreSc interface. SaveInProfile writes
 * the settings and profile through SaveGameManager.
 */
using UnityEngine;
using IFSCL.RealWorld;

namespace IFSCL.Save
{
    public class FKeysData
    {
        public string F4command = "";
        public string F5command = "";
        public string F6command = "";
        public string F7command = "";
        public string F8command = "";
        public string F9command = "";
        public string F10command = "";
        public string F11command = "";
        public string F12command = "";
        /// <summary>
        /// Keys outside 4 to 12 match no case, so the call changes nothing and raises no error.
        /// </summary>
        public void SetValue(int index, string command)
        {
            switch (index)
            {
                case 4:
                    this.F4command = command;
                    break;
                case 5:
                    this.F5command = command;
                    break;
                case 6:
                    this.F6command = command;
                    break;
                case 7:
                    this.F7command = command;
                    break;
                case 8:
                    this.F8command = command;
                    break;
                case 9:
                    this.F9command = command;
                    break;
                case 10:
                    this.F10command = command;
                    break;
                case 11:
                    this.F11command = command;
                    break;
                case 12:
                    this.F12command = command;
                    break;
            }
        }
        public static void LoadFrom_Save_Or_Profile(FKeysData f)
        {
            // A null record leaves the current VarG.fkeys in place, but the interface still
            // refreshes below.
            if (f != null)
            {
                VarG.fkeys = f;
            }
            // Skipped when no PupitreSc instance exists, so loading before that scene object is
            // present only updates VarG.fkeys.
            if (PupitreSc.instance)
            {
                PupitreSc.instance.interfaceHaute.MajNames();
            }
        }
        public static void SaveInProfile()
        {
            SaveGameManager.SaveSettingsAndProfile(true, true);
        }
    }
}
