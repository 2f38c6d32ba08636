/*
 * Decides whether the camera is close enough to this interactive object to count as hovering it,
 * keeps the cursor icon refreshed while it stays hovered, and handles closing animation and name
 * lookup. CheckMouseHover and RefreshMouseHover run the same test. They return early when this
 * element type cannot take mouse input or the gain overlay is visible. Otherwise they compare the
 * camera's distance to the collider centre against mouseMaxInteractionDistance and call
 * OnMouseEnter or OnMouseExit, with lastHovered as the shared record of the current target. Each
 * call restarts the polling coroutine kept in CheckWhileInsideCC, and a UUID item override takes
 * precedence over itemRef.
 */
using System.Collections;
using Beebyte.Obfuscator;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.RealWorld
{
	public partial class InteractiveElement : MonoBehaviour
	{
		public void CheckMouseHover()
		{
			if (!CanOnMouse(interactiveEventType, this))
			{
				return;
			}
			if (RealWorldCanvas.IsGainOverlayVisible())
			{
				return;
			}
			// The test point is the transform position shifted by the centre of each box, sphere
			// or capsule collider present, and the centres add up when several exist; e.g.
			// position (0,1,0) with a box centre of (0,0.5,0) gives (0,1.5,0).
			Vector3 position = base.transform.position;
			if (base.gameObject.GetComponent<BoxCollider>() != null)
			{
				position += base.GetComponent<BoxCollider>().center;
			}
			if (base.gameObject.GetComponent<SphereCollider>() != null)
			{
				position += base.GetComponent<SphereCollider>().center;
			}
			if (base.gameObject.GetComponent<CapsuleCollider>() != null)
			{
				position += base.GetComponent<CapsuleCollider>().center;
			}
			// Only transitions fire events: exit only if this element was the hovered one, and
			// enter only if it was not, so repeated calls do not refire them.
			if (Vector3.Distance(cam.transform.position, position) > mouseMaxInteractionDistance)
			{
				if (lastHovered == this)
				{
					OnMouseExit();
				}
			}
			else if (lastHovered != this)
			{
				OnMouseEnter();
			}
			if (lastHovered != null)
			{
				Debug.DrawLine(cam.transform.position, lastHovered.transform.position, Color.cyan);
			}
			// Stopping the previous coroutine before starting a new one keeps a single polling
			// loop per element.
			if (CheckWhileInsideCC != null)
			{
				StopCoroutine(CheckWhileInsideCC);
			}
			CheckWhileInsideCC = StartCoroutine(IEDoCheckWhileInside());
		}

		private IEnumerator IEDoCheckWhileInside()
		{
			// Polls every 0.1 seconds until another element, or null, becomes lastHovered, then
			// logs the new target.
			while (lastHovered == this)
			{
				UpdateCursorIcon();
				yield return new WaitForSeconds(0.1f);
			}
			if (lastHovered != null)
			{
				DebugLogList.LogCursorPointer("new lastHoveredObject = " + lastHovered.gameObject.name);
			}
			else
			{
				DebugLogList.LogCursorPointer("lastHoveredObject is now NULL");
			}
			if (CheckWhileInsideCC != null)
			{
				StopCoroutine(CheckWhileInsideCC);
			}
		}

		public bool IsOverrideAnimatorObject()
		{
			return interactiveEventType == InteractiveEventType.evExtBoxButton;
		}

		[Skip]
		public Inventory.InventoryItem GetItemOverride()
		{
			return IE_Override.GetItemOverride(UUID, this);
		}

		public virtual bool CanBeChanged()
		{
			return true;
		}

		public virtual void AnimatorChangeStatus(bool direct)
		{
			// The animator is looked up on this object, then on its parent, and cached for later
			// calls.
			if (overrideAnimator == null)
			{
				overrideAnimator = GetComponent<Animator>();
				if (overrideAnimator == null)
				{
					overrideAnimator = transform.parent.GetComponent<Animator>();
				}
			}
			DebugLogList.LogInteractive(gameObject.name + "jabiru");
			overrideAnimator.SetBool("", true);
			if (direct)
			{
				overrideAnimator.Play("desert", 1, 60f);
				OnCloseCompleted();
			}
			else
			{
				// An animated close is skipped when the element is already closed or has no
				// status; otherwise it is marked Closing and the item sound plays.
				if (openCloseStatus == OpenCloseStatus.Closed || (openCloseStatus == OpenCloseStatus.None && !direct))
				{
					return;
				}
				openCloseStatus = OpenCloseStatus.Closing;
				if (itemRef != null)
				{
					PlayItemOpenSound(InteractiveEventType.none);
				}
			}
			// The parent link is notified in both the direct and the animated case, unless the
			// early return above fired.
			if ((bool)transform.parent && transform.parent.GetComponent<InteractiveElementLink>() != null)
			{
				transform.parent.GetComponent<InteractiveElementLink>().OnClosingStarted();
			}
		}

		public bool IsNotFreeRoamingOrOpen()
		{
			// True when there is no Electrifiable component, or when there is one and it is
			// electrified.
			return !(GetComponent<Electrifiable>() != null) || GetComponent<Electrifiable>().IsElectrified();
		}

		/// <summary>
		/// Runs the same distance test and coroutine restart as CheckMouseHover.
		/// </summary>
		public void RefreshMouseHover()
		{
			if (!CanOnMouse(interactiveEventType, this))
			{
				return;
			}
			if (RealWorldCanvas.IsGainOverlayVisible())
			{
				return;
			}
			Vector3 position = base.transform.position;
			if (base.gameObject.GetComponent<BoxCollider>() != null)
			{
				position += base.GetComponent<BoxCollider>().center;
			}
			if (base.gameObject.GetComponent<SphereCollider>() != null)
			{
				position += base.GetComponent<SphereCollider>().center;
			}
			if (base.gameObject.GetComponent<CapsuleCollider>() != null)
			{
				position += base.GetComponent<CapsuleCollider>().center;
			}
			if (Vector3.Distance(cam.transform.position, position) > mouseMaxInteractionDistance)
			{
				if (lastHovered == this)
				{
					OnMouseExit();
				}
			}
			else if (lastHovered != this)
			{
				OnMouseEnter();
			}
			if (lastHovered != null)
			{
				Debug.DrawLine(cam.transform.position, lastHovered.transform.position, Color.cyan);
			}
			if (CheckWhileInsideCC != null)
			{
				StopCoroutine(CheckWhileInsideCC);
			}
			CheckWhileInsideCC = StartCoroutine(IEDoCheckWhileInside());
		}

		public virtual string GetName()
		{
			// An override item for this UUID supplies the name; otherwise itemRef does.
			Inventory.InventoryItem inventoryItem = IE_Override.GetItemOverride(UUID, this);
			if (inventoryItem != null)
			{
				return inventoryItem.GetTranslatedName();
			}
			return itemRef.GetTranslatedName();
		}

		[Skip]
		public virtual void InteractiveOverrideEffect()
		{
		}

		[Skip]
		public bool TypeDiscussion()
		{
			// Compares exact types, so subclasses of SimpleCineTalkV2 return false.
			return GetType() == typeof(SimpleCineTalkV2);
		}

		[Skip]
		public IEnumerator ClickCooldown()
		{
			// Clears the open/close click flag 0.25 seconds after the coroutine starts, so
			// repeated clicks inside that window can be ignored.
			yield return new WaitForSeconds(0.25f);
			hasClickedRecently_ToOpenClose = false;
		}
	}
}
