/*
 * Keeps a sticky note hidden when it loads, shows its mesh and text when Create runs, and toggles
 * its outline on hover and exit.
 */
using UnityEngine;
using TMPro;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;

namespace IFSCL.RealWorld
{
	public class StickyNote : MonoBehaviour
	{
		//Components
		public GameObject mesh;
		public GameObject meshOutline;
		public TextMeshPro text;

		public void OnExit()
		{
			meshOutline.SetActive(false);
		}

		public void Create()
		{
			//Activate mesh and text
			mesh.SetActive(true);
			text.gameObject.SetActive(true);

			//Deactivate outline
			meshOutline.SetActive(false);
		}

		//Disable all objects
		private void Awake()
        {
            // Hides everything on load, so the note stays invisible until Create is called.
            mesh.SetActive(false);
            text.gameObject.SetActive(false);

            meshOutline.SetActive(false);
        }

		public void OnHover()
		{
			meshOutline.SetActive(true);
		}
	}
}
