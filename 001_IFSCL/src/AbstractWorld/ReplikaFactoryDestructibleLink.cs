/*
 * Tracks whether one replika factory element is destroyed or shielded, and handles attempts to
 * destroy it. TryDestroyAction refuses while the force field is powered or the element is already
 * destroyed. Otherwise it marks the element destroyed with side effects that depend on its type,
 * then refreshes the icon and notifies the plan program. The force field becomes powered through
 * ActivateForceField and returns to disabled only when OnForceFieldDisappeared runs, after
 * TakeDownForceFieldPower has started the disappear animation.
 */
using UnityEngine;
using UnityEngine.Events;
using IFSCL.Programs;

namespace IFSCL.AbstractWorld
{
	public class ReplikaFactoryDestructibleLink : MonoBehaviour 
	{
		public ForceFieldState forceFieldState;
		public GameObject 		forceField;
		
		public bool 	destroyed;
		public GameObject		destroyedIcon;
		/// <summary>
		/// Hides the icon and the field so both stay inactive until a destroy or ActivateForceField
		/// changes them.
		/// </summary>
		public void Awake()
		{
			destroyedIcon.SetActive(false);
			forceField.SetActive(false);
		}

		/// <summary>
		/// Returns false and invokes onShielded while the field is powered, and returns false
		/// silently if the element is already destroyed. Element types missing from the switch
		/// leave destroyed false but still return true and refresh the icon and plan.
		/// </summary>
		public bool TryDestroyAction(UnityEngine.Events.UnityAction onShielded)
		{
			if (forceFieldState == ForceFieldState.powered)
			{
				onShielded.Invoke();
				return false;
			}

			if (destroyed) return false;
			
			var replikaFactoryElement = transform.GetComponent<ReplikaFactoryElement>();
			switch (replikaFactoryElement.elementType)
			{
				case ElementTypes.coreRedRoomCompleteTunnelDegraded:
				destroyed = true; break;
				case ElementTypes.coreRedEntrance: destroyed = true; Camps.xana.RemoveTowerEnergyFromReplika(); break;
				case ElementTypes.coreRedRoomDeadEndDegraded:
				destroyed = true; ReplikaFactoryAsset.instance.DestructionCheck(); break;
				case ElementTypes.coreRedRoomDeadEnd: destroyed = true; ReplikaFactoryAsset.instance.DestructionCheck(); break;

				case ElementTypes.coreRedRoomCompleteTunnelCrypted: destroyed = true;
					// The unshielding runs only once every crypted tunnel is destroyed, including
					// this one, which was just flagged.
					bool unShieldAll = true;
					foreach (ReplikaFactoryElement element in ReplikaFactoryAsset.instance.GetAllElementsOfType(ElementTypes.coreRedRoomCompleteTunnelCrypted))
					{
						if (element.GetComponent<ReplikaFactoryDestructibleLink>().destroyed == false) unShieldAll = false;
					}
					if (unShieldAll)
					{
						foreach (ReplikaFactoryElement element in ReplikaFactoryAsset.instance.GetAllElementsOfType(ElementTypes.coreRedRoomCompleteTunnelDegraded))
						{
							// Each degraded tunnel goes through the same checks, so one with a
							// powered field invokes onShielded instead of being destroyed.
							if (element.GetComponent<ReplikaFactoryDestructibleLink>() != null) element.GetComponent<ReplikaFactoryDestructibleLink>().TryDestroyAction(onShielded);
						}
						foreach (ReplikaFactoryElement element in ReplikaFactoryAsset.instance.listeEmplacements)
						{
							if (element.GetComponent<ReplikaFactoryDestructibleLink>() != null) element.GetComponent<ReplikaFactoryDestructibleLink>().TakeDownForceFieldPower(element.elementType == ElementTypes.coreRedRoomFullTunnel);
						}
					}
					
				break;
				case ElementTypes.coreRedRoomFullTunnel:
				destroyed = true; ReplikaFactoryAsset.instance.DestructionCheck(); break;



			}
			destroyedIcon.gameObject.SetActive(destroyed);
			ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().OnFactoryElement_DamageStateChanged();
			return true;
			
		}

		public void Crypt()
		{
			// Only the sprites are hidden, so forceFieldState still blocks destroy attempts while
			// crypted.
			if (forceField) forceField.GetComponent<SpriteRenderer>().enabled = false;
			if (destroyedIcon) destroyedIcon.GetComponent<SpriteRenderer>().enabled = false;
		}

		public void UnCrypt()
		{
			if (forceField) forceField.GetComponent<SpriteRenderer>().enabled = true;
			if (destroyedIcon) destroyedIcon.GetComponent<SpriteRenderer>().enabled = true;
		}

		public void ActivateForceField()
		{
			forceFieldState = ForceFieldState.powered;
			forceField.gameObject.SetActive(true);
		}

		public void TakeDownForceFieldPower(bool wasCore)
		{
			// The state stays powered until OnForceFieldDisappeared runs, so destroy attempts are
			// still shielded while the animation plays.
			forceField.gameObject.GetComponent<Animator>().Play("forceFieldDisappear", -1, 0f);
			if (wasCore) ReplikaFactoryAsset.instance.OnCoreForceFieldDisabled();
		}

		public void OnForceFieldDisappeared()
		{
			forceFieldState = ForceFieldState.disabled;
			forceField.gameObject.SetActive(false);
		}
	}
}
