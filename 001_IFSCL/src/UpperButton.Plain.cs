// Plain members of UpperButton (its label and UpdateName, which InterfaceBoutonsHaut.MajNames calls),
// moved out of UpperButton.cs and UpperButton.OnShortcut.cs, whose other handlers are copies under scrambled
// names (out of the build). The click handler Clic stands in UpperButton.Clic.cs.
using TMPro;
using UnityEngine;

namespace IFSCL
{
	public partial class UpperButton : MonoBehaviour
	{
		public TextMeshProUGUI TXT;

		/// <summary>
		/// This rewrites the label text from the current state. It must be called again after
		/// function-key commands or the game mode change, because nothing here updates
		/// automatically.
		/// </summary>
		public void UpdateName()
		{
			string name = gameObject.name;
			if (name == "menu")
			{
				TXT.text = "menu";
			}
			else if (name == "shortcut4")
			{
				TXT.text = VarG.fkeys.F4command;
			}
			else if (name == "shortcut5")
			{
				TXT.text = VarG.fkeys.F5command;
			}
			else if (name == "shortcut6")
			{
				TXT.text = VarG.fkeys.F6command;
			}
			else if (name == "shortcut7")
			{
				TXT.text = VarG.fkeys.F7command;
			}
			else if (name == "shortcut8")
			{
				TXT.text = VarG.fkeys.F8command;
			}
			else if (name == "shortcut9")
			{
				TXT.text = VarG.fkeys.F9command;
			}
			else if (name == "shortcut10")
			{
				TXT.text = VarG.fkeys.F10command;
			}
			else if (name == "shortcut11")
			{
				TXT.text = VarG.fkeys.F11command;
			}
			else if (name == "shortcut12")
			{
				TXT.text = VarG.fkeys.F12command;
			}
			else if (name == "saveFKeys")
			{
				// In Story mode the save caption shows a placeholder. Otherwise it shows the
				// localized word for the same key.
				if (VarG.gameMode == GameMode.Story)
				{
					TXT.text = "---";
				}
				else
				{
					TXT.text = MSG.GetWord("saveFKeys");
				}
			}
		}
	}
}
