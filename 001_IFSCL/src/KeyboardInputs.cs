/*
 * Maps movement and run actions to Unity key codes, keeps them in PlayerPrefs as key-name strings
 * and mirrors them in static fields that other code reads. Initialiser either writes a default
 * layout or reloads the saved one, and each layout setter ends by calling UpdateControlStrings, so
 * the static fields are always rebuilt from the freshly written PlayerPrefs. SetKeyboardKey
 * changes one binding at a time, writing both the preference and the matching field directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace IFSCL
{
    public class KeyboardInputs
    {
        /// <summary>
        /// Each field holds KeyCode.None until UpdateControlStrings or SetKeyboardKey assigns it.
        /// </summary>
        public static KeyCode keyLeft;
        public static KeyCode keyDown;
        public static KeyCode keyUp;
        public static KeyCode keyRight;

        public static KeyCode keyRun;
        public static KeyCode keyRunSecondary;

        /// <summary>
        /// initialiser les variables keyboardInputs en fonction de PlayerPrefs, et les paramétrer quand elle ne sont pas créées
        /// </summary>
        public static void Initialiser()
        {
            // Only the Up entry is checked as a marker for whether any layout was ever saved, so
            // the other five entries are assumed to exist whenever this one does.
            if (!PlayerPrefs.HasKey("keyboardInput_Up") ||
                PlayerPrefs.GetString("keyboardInput_Up") == "")
            {
                // With the system language set to French, the defaults are Z/Q/S/D, otherwise
                // W/A/S/D.
                if (Application.systemLanguage == SystemLanguage.French)
                    SetKeyboardAzerty();
                else
                    SetKeyboardQwerty();
            }
            else
            {
                Debug.Log("checking keyboard inputs : already initialized");
                UpdateControlStrings();
            }
        }

        /// <summary>
        /// put keyboard inputs values to zqsd standart
        /// </summary>
        public static void SetKeyboardAzerty()
        {
            // The values are KeyCode names, because UpdateControlStrings matches them against the
            // enum names.
            PlayerPrefs.SetString("keyboardInput_Up", "Z");
            PlayerPrefs.SetString("keyboardInput_Left", "Q");
            PlayerPrefs.SetString("keyboardInput_Down", "S");
            PlayerPrefs.SetString("keyboardInput_Right", "D");

            PlayerPrefs.SetString("keyboardInput_Run", "LeftShift");
            PlayerPrefs.SetString("keyboardInput_RunSecondary", "RightShift");

            UpdateControlStrings();
        }

        /// <summary>
        /// put keyboard inputs values to wasd standart
        /// </summary>
        public static void SetKeyboardQwerty()
        {
            PlayerPrefs.SetString("keyboardInput_Up", "W");
            PlayerPrefs.SetString("keyboardInput_Left", "A");
            PlayerPrefs.SetString("keyboardInput_Down", "S");
            PlayerPrefs.SetString("keyboardInput_Right", "D");

            PlayerPrefs.SetString("keyboardInput_Run", "LeftShift");
            PlayerPrefs.SetString("keyboardInput_RunSecondary", "RightShift");

            UpdateControlStrings();
        }

        /// <summary>
        /// update current keycode values with keyboard input config saved
        /// </summary>
        public static void UpdateControlStrings()
        {
            string rightString = PlayerPrefs.GetString("keyboardInput_Right");
            string leftString = PlayerPrefs.GetString("keyboardInput_Left");
            string downString = PlayerPrefs.GetString("keyboardInput_Down");
            string upString = PlayerPrefs.GetString("keyboardInput_Up");
            string runString = PlayerPrefs.GetString("keyboardInput_Run");
            string runSecondaryString = PlayerPrefs.GetString("keyboardInput_RunSecondary");

            // Each saved string is compared case-insensitively with every KeyCode name, so
            // "leftshift" or "LEFTSHIFT" both resolve to KeyCode.LeftShift. A string matching no
            // name leaves its field unchanged.
            foreach (KeyCode vkey in System.Enum.GetValues(typeof(KeyCode)))
            {
                if (vkey.ToString().ToLower() == rightString.ToLower())
                {
                    keyRight = vkey;
                }

                if (vkey.ToString().ToLower() == leftString.ToLower())
                {
                    keyLeft = vkey;
                }

                if (vkey.ToString().ToLower() == downString.ToLower())
                {
                    keyDown = vkey;
                }

                if (vkey.ToString().ToLower() == upString.ToLower())
                {
                    keyUp = vkey;
                }

                if (vkey.ToString().ToLower() == runString.ToLower())
                {
                    keyRun = vkey;
                }

                if (vkey.ToString().ToLower() == runSecondaryString.ToLower())
                {
                    keyRunSecondary = vkey;
                }
            }
        }

        /// <summary>
        /// assigner un keycode à une interaction à la fois dans Playerprefs et les variables de cette classe directement
        /// </summary>
        public static void SetKeyboardKey(string keyboardString, KeyCode keyCode)
        {
            // The key is saved under whatever name is passed, but only the five names tested below
            // update a field. Any other name is stored and otherwise ignored.
            PlayerPrefs.SetString(keyboardString, keyCode.ToString());

            if (keyboardString == "keyboardInput_Left")
            {
                keyLeft = keyCode;
                return;
            }

            if (keyboardString == "keyboardInput_Right")
            {
                keyRight = keyCode;
                return;
            }

            if (keyboardString == "keyboardInput_Down")
            {
                keyDown = keyCode;
                return;
            }

            if (keyboardString == "keyboardInput_Up")
            {
                keyUp = keyCode;
                return;
            }

            if (keyboardString == "keyboardInput_Run")
            {
                keyRun = keyCode;

                // The secondary run key follows from the new run key: choosing LeftShift makes
                // RightShift the secondary and vice versa, while any other key, e.g. R, becomes
                // its own secondary.
                if (keyCode == KeyCode.LeftShift) keyRunSecondary = KeyCode.RightShift;
                else if (keyCode == KeyCode.RightShift) keyRunSecondary = KeyCode.LeftShift;
                else keyRunSecondary = keyCode; //sinon pas de scédonaire

                return;
            }
        }

        /// <summary>
        /// The interact key is fixed to E, with no PlayerPrefs entry and no static field.
        /// </summary>
        public static KeyCode GetInteractKey()
        {
            return KeyCode.E;
        }

        /// <summary>
        /// Chooses the default layout from VarG.langage being "fr" rather than from the system
        /// language, and overwrites any saved bindings.
        /// </summary>
        public static void SetKeyboardFromVarG()
        {
            //initialization keyboard qwerty ou azerty en fonction de la langue
            if (VarG.langage == "fr") SetKeyboardAzerty();
            else SetKeyboardQwerty();
        }
    }
}
