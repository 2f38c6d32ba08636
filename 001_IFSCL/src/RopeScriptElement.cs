/*
 * Plays a rope timeline either with the player or with a puppet animator. Awake records starting
 * positions, and Start finds the "BindingHuman", "AudioA" and "AudioB" tracks by name, so
 * PlayDirector depends on Start having run. PlayDirector binds the audio, restarts the director
 * and, for the player, reparents them under container. EndAction undoes the reparenting and the
 * binding.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using IFSCL.RealWorld;

namespace IFSCL
{
	public class RopeScriptElement : MonoBehaviour
	{
		
		public PlayableDirector playableDirector;
		public GameObject movingContainer, movingContainerY;
		public Transform container;
		public TimelineAsset timelineAsset;
		public Transform ropeStartPos;
		public Animator puppetTarget;

		
		[ReadOnly]
		public bool isPlayingPlayer = false;
		
		
		[SerializeField] TrackAsset track;

		[SerializeField] Vector3 startPosHuman;
		[SerializeField] Vector3 startLocalPosMovingContainer;
		[SerializeField] Vector3 startLocalPosMovingContainerY;
		
		AudioTrack ad1, ad2;
		public RealObjectif obj;
		
		public void TpToRope()
		{
			if (obj != null)
			{
				RealPlayer.instance.TeleportTo(obj.location,FadeType.None,obj.name);	
			}
		}
		
		public void Awake()
		{
			puppetTarget.gameObject.SetActive (false); // important, by default is active in scene
			startPosHuman = puppetTarget.transform.position;
			startLocalPosMovingContainer = movingContainer.transform.localPosition;
			// The Y container starts at ropeStartPos's local height but keeps its own x and z.
			startLocalPosMovingContainerY = new Vector3(movingContainerY.transform.localPosition.x, ropeStartPos.localPosition.y, movingContainerY.transform.localPosition.z);
		}


		public void Start()
		{
			// FirstOrDefault gives null when no track has the name, and the as casts also give
			// null for a track that is not an AudioTrack.
			track = timelineAsset.GetOutputTracks().FirstOrDefault(_trackAsset => _trackAsset.name == "BindingHuman");
			ad1 = timelineAsset.GetOutputTracks().FirstOrDefault(_trackAsset => _trackAsset.name == "AudioA") as AudioTrack;
			ad2 = timelineAsset.GetOutputTracks().FirstOrDefault(_trackAsset => _trackAsset.name == "AudioB") as AudioTrack;
		}


		public void PlayDirector(bool isPlayer = true)
		{
			playableDirector.SetGenericBinding(ad1, BanqueSonore.instance.sourceCutscene);
			playableDirector.SetGenericBinding(ad2, BanqueSonore.instance.sourceCutscene);
			
			isPlayingPlayer = isPlayer;
			playableDirector.Stop();
			playableDirector.Play();
			if (isPlayer)
			{
				puppetTarget.transform.position = startPosHuman;
				movingContainer.transform.localPosition = startLocalPosMovingContainer;
				movingContainerY.transform.localPosition = startLocalPosMovingContainerY;
				RealPlayer.instance.transform.SetParent(container,true);
				playableDirector.SetGenericBinding(track, RealPlayer.instance.animator);
			}
			// The puppet is visible only when the player is not the one being animated.
			puppetTarget.gameObject.SetActive(!isPlayer);
		}

		public void EndAction()
		{
			// Reparents the player to this object's parent, keeping their world position, and
			// rebinds the human track to the puppet for the next non-player run.
			RealPlayer.instance.transform.SetParent(gameObject.transform.parent,true);
			playableDirector.SetGenericBinding(track, puppetTarget);
			puppetTarget.gameObject.SetActive(false);
			if (isPlayingPlayer)
			{
				// The player's specific action is ended only after a player run.
				RealPlayer.OnSpecificActionEnd();
			}
			isPlayingPlayer = false;
		}
	}
}
