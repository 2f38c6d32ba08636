/*
 * In the scene named "GameScene", turns off this object and removes this component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL
{
	public class DisableIfGameScene : MonoBehaviour
	{
		void Awake ()
		{
			if (SceneManager.GetActiveScene ().name == "GameScene") {
				// Destroy only runs in play mode, but the object is turned off in edit mode too.
				if (Application.isPlaying) Destroy (this);
				gameObject.SetActive (false);
			}
		}
	}
}
