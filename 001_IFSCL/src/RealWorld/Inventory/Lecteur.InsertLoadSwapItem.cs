/*
 * Five private async routines that each put one inventory item into this drive and share one
 * shape. First, if asked and the container holds an active InteractiveElement, they detach and
 * destroy that object, reset the drive program for osTarget by drive type, and open or close
 * interactiveElement. Then they clear currentItem, spawn the new item under objectContainer with
 * InventoryManager.SpawnItemAt, and poll until it is ready. Last, they set currentItem, pick the
 * item's event type and a collider's enabled state from openCloseStatus, and call
 * UpdateJunctionsByLectorState. The routines differ in the skipped OS target, the program
 * arguments, the drive types handled and the spawn arguments.
 */
using System;
using System.Threading.Tasks;
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.RealWorld.Inventory
{
	public partial class Lecteur : InteractiveElementLink
	{
		/// <summary>
		/// Returns only after the new object is spawned and configured, or at once with an empty
		/// drive when _item or _item.item is null.
		/// </summary>
		private async Task InsertItem(bool needToDestroyPreviousObject, InventoryItemInstance _item)
		{
			// The count and the next line both look only at active children, so the lookup finds
			// an element whenever the branch is entered.
			if (needToDestroyPreviousObject && this.objectContainer.GetComponentsInChildren<InteractiveElement>(false).Length != 0)
			{
				GameObject camFrustrumGroup = this.objectContainer.GetComponentInChildren<InteractiveElement>(false).gameObject;
				// The lookup above takes the first active element only, so more than one active
				// element is logged as an error and the extra ones are left in place.
				if (Application.isPlaying && this.objectContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 1)
				{
					Debug.LogError("");
				}
				// Unity destroys objects only at the end of the frame, so unparenting first
				// removes the old object from objectContainer at once; later lookups in this
				// method, such as the collider search, then no longer find it.
				camFrustrumGroup.transform.parent = null;
				camFrustrumGroup.transform.name = "fr";
				UnityEngine.Object.Destroy(camFrustrumGroup);

				// For the WEBSTER target the old object is still destroyed, but no program is
				// reset and the element is not reopened.
				if (this.osTarget != OSTarget.WEBSTER)
				{
					// Only CD and FD drives have a program to reset; CIRCUIT, CHIP and any type
					// without a case change nothing here.
					switch (this.lecteurType)
					{
						case LecteurType.CD:
							ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).SwitchProgram(CdContentType.NONE, false, false);
							break;
						case LecteurType.FD:
							ProgramsF.GetAByOS<PrgLecteurFD>(this.osTarget).SwitchProgram(CdContentType.NONE, false, true);
							break;
						case LecteurType.CIRCUIT:
							break;
						case LecteurType.CHIP:
							break;
					}

					// With an external slider, opening is left to other code, so this method does
					// not drive interactiveElement.
					if (!this.hasExternalSlider)
					{
						this.interactiveElement.Open(true);
					}
				}
			}

			DebugLogList.LogLecteur("marie-stuart" + _item + "^#(.+)$" + this.interactiveElement.openCloseStatus.ToString());

			// currentItem stays null while the spawn is awaited. If the spawn task faults,
			// task.Result throws an AggregateException and currentItem is never set.
			this.currentItem = null;
			if (_item != null && _item.item != null)
			{
				this.selectItemInteractZone.SetActive(false);
				Task<GameObject> task = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, this.objectContainer.transform, true, 534f);

				// Polls the spawn task and gives control back on each Task.Yield instead of
				// awaiting the task directly.
				while (!task.IsCompleted)
				{
					await Task.Yield();
				}

				GameObject result = task.Result;
				Collider outerSurface;
                this.currentItem = _item;
				// NONE and CD share one setup, and FD and CIRCUIT share the other. A CHIP drive
				// gets no event type and no collider change.
				switch (this.lecteurType)
				{
					case LecteurType.NONE:
					case LecteurType.CD:
						result.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evDerivatorDisplay;
						// Passing true also searches inactive children and takes the first
						// Collider found. If there is none, the next line throws a
						// NullReferenceException.
						outerSurface = this.objectContainer.GetComponentInChildren<Collider>(true);
						// The collider is enabled only while the drive is Closed; with status
						// Open, for example, enabled becomes false.
						outerSurface.enabled = this.interactiveElement.openCloseStatus == OpenCloseStatus.Closed;

						if (this.osTarget == OSTarget.HIDDEN)
						{
							LaptopDynamic.instance.OnRemoveCd();
						}

						break;
					case LecteurType.FD:
					case LecteurType.CIRCUIT:
						result.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evLocalisateurOptions;
						// Only active children are searched here, and the collider is enabled only
						// while the drive is Open.
						outerSurface = this.objectContainer.GetComponentInChildren<Collider>(false);
						outerSurface.enabled = this.interactiveElement.openCloseStatus == OpenCloseStatus.Open;

						if (this.osTarget == OSTarget.LYOKO)
						{
							LaptopDynamic.instance.OnRemoveFD();
						}

						break;
				}
				// Runs after currentItem and the collider are set, so the junction update sees the
				// new contents.
				this.UpdateJunctionsByLectorState();
                task = null;
            }
            else
			{
				// With no item, currentItem stays null and the select zone is shown so an item can
				// be picked again.
				this.selectItemInteractZone.SetActive(true);
				this.UpdateJunctionsByLectorState();
			}
			// The returned task completes only after one more yield, even on the empty path.
			await Task.Yield();
			return;
		}

		/// <summary>
		/// Same steps as InsertItem, with BH as the skipped target, other program states and a
		/// different spawn value.
		/// </summary>
		private async Task LoadItem(bool needToDestroyPreviousObject, InventoryItemInstance _item)
		{
			if (needToDestroyPreviousObject && this.objectContainer.GetComponentsInChildren<InteractiveElement>(false).Length != 0)
			{
				GameObject camFrustrumGroup = this.objectContainer.GetComponentInChildren<InteractiveElement>(false).gameObject;
				// The guard already required at least one active element, so this check holds
				// whenever the application is playing.
				if (Application.isPlaying && this.objectContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
				{
					Debug.LogError("ColorParameterList.instance.skidMat= ");
				}
				camFrustrumGroup.transform.parent = null;
				camFrustrumGroup.transform.name = "list option scriptableObject not found";
				UnityEngine.Object.Destroy(camFrustrumGroup);

				if (this.osTarget != OSTarget.BH)
				{
					switch (this.lecteurType)
					{
						case LecteurType.CD:
							// CD drives go to the NONE content state with both flags true. FD
							// drives at the next case go to READY_TO_WRITE instead.
							ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).SwitchProgram(CdContentType.NONE, true, true);
							break;
						case LecteurType.FD:
							ProgramsF.GetAByOS<PrgLecteurFD>(this.osTarget).SwitchProgram(CdContentType.READY_TO_WRITE, false, true);
							break;
						case LecteurType.CIRCUIT:
							break;
						case LecteurType.CHIP:
							break;
					}

					if (!this.hasExternalSlider)
					{
						this.interactiveElement.Open(true);
					}
				}
			}

			DebugLogList.LogLecteur("bushchat" + _item + "dnaBeingRepaired" + this.interactiveElement.openCloseStatus.ToString());

			this.currentItem = null;
			if (_item != null && _item.item != null)
			{
				this.selectItemInteractZone.SetActive(false);
				Task<GameObject> task = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, this.objectContainer.transform, true, 1798f);
				while (!task.IsCompleted)
				{
					await Task.Yield();
				}
				GameObject result = task.Result;
				Collider outerSurface;
                this.currentItem = _item;
                switch (this.lecteurType)
				{
					// Only NONE and CD drives are configured here; FD, CIRCUIT and CHIP spawn the
					// object without an event type or collider change.
					case LecteurType.NONE:
						result.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evLocalisateurStart;
						outerSurface = this.objectContainer.GetComponentInChildren<Collider>(false);
						// Enabled only while the drive is in the Closing state, so a fully Closed
						// or Open drive leaves this collider off.
						outerSurface.enabled = this.interactiveElement.openCloseStatus == OpenCloseStatus.Closing;

						if (this.osTarget == OSTarget.KADOC)
						{
							LaptopDynamic.instance.OnAddingCd();
						}

						break;
					case LecteurType.CD:
						// A named member of InteractiveEventType is assigned here.
						result.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evTransportEmpties;
						outerSurface = this.objectContainer.GetComponentInChildren<Collider>(true);
						// Inactive children are searched too, and the collider is enabled only
						// while the drive is Open.
						outerSurface.enabled = this.interactiveElement.openCloseStatus == OpenCloseStatus.Open;

						if (this.osTarget == OSTarget.DEVIRTUALIZER)
						{
							LaptopDynamic.instance.OnRemoveCd();
						}

						break;
				}
				this.UpdateJunctionsByLectorState();
				task = null;
            }
            else
			{
				this.selectItemInteractZone.SetActive(true);

				this.UpdateJunctionsByLectorState();
			}
			await Task.Yield();
			return;
		}

        /// <summary>
        /// Same steps again, but LYOKO is skipped, the element is opened with false, the spawn flag
        /// is false, and polling waits with Task.Delay.
        /// </summary>
        private async Task ReloadItem(bool needToDestroyPreviousObject, InventoryItemInstance _item)
		{
			if (needToDestroyPreviousObject && this.objectContainer.GetComponentsInChildren<InteractiveElement>(false).Length != 0)
			{
				GameObject camFrustrumGroup = this.objectContainer.GetComponentInChildren<InteractiveElement>(false).gameObject;
				// Passing true counts inactive elements as well, so an inactive extra child also
				// triggers this log.
				if (Application.isPlaying && this.objectContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
				{
					Debug.LogError(":");
				}
				camFrustrumGroup.transform.parent = null;
				camFrustrumGroup.transform.name = "thisOnGameEvent GAME OBJECT is NULL";
				UnityEngine.Object.Destroy(camFrustrumGroup);

				if (this.osTarget != OSTarget.LYOKO)
				{
					switch (this.lecteurType)
					{
						case LecteurType.CD:
							ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).SwitchProgram(CdContentType.READY_TO_WRITE, false, true);
							break;
						case LecteurType.FD:
							ProgramsF.GetAByOS<PrgLecteurFD>(this.osTarget).SwitchProgram(CdContentType.NONE, false, true);
							break;
						case LecteurType.CIRCUIT:
							break;
						case LecteurType.CHIP:
							break;
					}

					if (!this.hasExternalSlider)
					{
						// Unlike InsertItem and LoadItem, this routine passes false to Open.
						this.interactiveElement.Open(false);
					}
				}
			}

			DebugLogList.LogLecteur(":" + _item + "buildParametersSaved" + this.interactiveElement.openCloseStatus.ToString());

			this.currentItem = null;
			if (_item != null && _item.item != null)
			{
				this.selectItemInteractZone.SetActive(false);
				Task<GameObject> task = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, this.objectContainer.transform, false, 1065f);
				while (!task.IsCompleted)
				{
					// Each poll waits at least one millisecond instead of only yielding.
					await Task.Delay(1);
				}
				GameObject result = task.Result;
				Collider outerSurface;
                this.currentItem = _item;
                switch (this.lecteurType)
				{
					case LecteurType.NONE:
						result.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evActivationChip;
						outerSurface = this.objectContainer.GetComponentInChildren<Collider>(false);
						// For NONE drives only active colliders are searched, and the one found is
						// enabled only when the drive is Closed.
						outerSurface.enabled = this.interactiveElement.openCloseStatus == OpenCloseStatus.Closed;
						if (this.osTarget == OSTarget.DEVIRTUALIZER)
						{
							LaptopDynamic.instance.OnAddingFD();
						}
						break;
					case LecteurType.CD:
						result.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evDerivatorFront;
						outerSurface = this.objectContainer.GetComponentInChildren<Collider>(true);
						// CD drives search inactive children too and enable the collider only
						// during Closing.
						outerSurface.enabled = this.interactiveElement.openCloseStatus == OpenCloseStatus.Closing;
						if (this.osTarget == OSTarget.KADOC)
						{
							LaptopDynamic.instance.OnAddingCd();
						}
						break;
				}
				this.UpdateJunctionsByLectorState();
                task = null;

			}
			else
			{
				// An empty drive shows the select zone again.
				this.selectItemInteractZone.SetActive(true);

				this.UpdateJunctionsByLectorState();
			}
			await Task.Yield();
			return;
		}

		/// <summary>
		/// Same steps, with HIDDEN skipped and Open(false); here the select zone stays visible even
		/// when an item is spawned.
		/// </summary>
		private async Task SwapItem(bool needToDestroyPreviousObject, InventoryItemInstance _item)
		{
			if (needToDestroyPreviousObject && this.objectContainer.GetComponentsInChildren<InteractiveElement>(false).Length != 0)
			{
				GameObject camFrustrumGroup = this.objectContainer.GetComponentInChildren<InteractiveElement>(false).gameObject;
				// This count includes inactive elements, and the guard already found at least one
				// active one, so the log fires whenever the application is playing.
				if (Application.isPlaying && this.objectContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
				{
					Debug.LogError("_IgnoreTimescale");
				}
				camFrustrumGroup.transform.parent = null;
				camFrustrumGroup.transform.name = "/100\nAUDIO - MUSIC SavedFile: ";
				UnityEngine.Object.Destroy(camFrustrumGroup);

				if (this.osTarget != OSTarget.HIDDEN)
				{
					switch (this.lecteurType)
					{
						case LecteurType.CD:
							ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).SwitchProgram(CdContentType.NONE, false, true);
							break;
						case LecteurType.FD:
							// FD drives go to READY_TO_WRITE with the flags true then false, the
							// reverse of the other routines' FD calls.
							ProgramsF.GetAByOS<PrgLecteurFD>(this.osTarget).SwitchProgram(CdContentType.READY_TO_WRITE, true, false);
							break;
						case LecteurType.CIRCUIT:
							break;
						case LecteurType.CHIP:
							break;
					}

					if (!this.hasExternalSlider)
					{
						this.interactiveElement.Open(false);
					}
				}
			}

			DebugLogList.LogLecteur("provide" + _item + " TELEPORT TO NULL DESTINATION" + this.interactiveElement.openCloseStatus.ToString());

			this.currentItem = null;
			if (_item != null && _item.item != null)
			{
				// Unlike InsertItem, LoadItem and ReloadItem, this routine shows the select zone
				// while a new item is in the drive.
				this.selectItemInteractZone.SetActive(true);
				Task<GameObject> task = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, this.objectContainer.transform, false, 1808f);
				while (!task.IsCompleted)
				{
					await Task.Yield();
				}
				GameObject result = task.Result;
				Collider outerSurface;
                this.currentItem = _item;
                switch (this.lecteurType)
				{
					case LecteurType.NONE:
						result.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evPassivatorOptionalOpen;
						outerSurface = this.objectContainer.GetComponentInChildren<Collider>(true);
						// Both handled types, NONE and CD, search inactive children and enable the
						// collider only when the drive is Open.
						outerSurface.enabled = this.interactiveElement.openCloseStatus == OpenCloseStatus.Open;
						if (this.osTarget == OSTarget.KERNEL)
						{
							LaptopDynamic.instance.OnRemoveFD();
						}
						break;
					case LecteurType.CD:
						// A named member of InteractiveEventType is assigned here.
						result.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.ev_Nothing;
						outerSurface = this.objectContainer.GetComponentInChildren<Collider>(true);
						outerSurface.enabled = this.interactiveElement.openCloseStatus == OpenCloseStatus.Open;
						if (this.osTarget == OSTarget.DEVIRTUALIZER)
						{
							LaptopDynamic.instance.OnRemoveCd();
						}
						break;
				}
				this.UpdateJunctionsByLectorState();
				task = null;

            }
            else
			{
				this.selectItemInteractZone.SetActive(true);

				this.UpdateJunctionsByLectorState();
			}
			await Task.Yield();
			return;
		}

		/// <summary>
		/// Same steps, with HIDDEN skipped; only NONE and CIRCUIT drives get an event type and a
		/// collider change after the spawn.
		/// </summary>
		private async Task RefreshItem(bool needToDestroyPreviousObject, InventoryItemInstance _item)
		{
			if (needToDestroyPreviousObject && this.objectContainer.GetComponentsInChildren<InteractiveElement>(false).Length != 0)
			{
				// The guard counted active elements, and this lookup also looks only at active
				// ones.
				GameObject camFrustrumGroup = this.objectContainer.GetComponentInChildren<InteractiveElement>(false).gameObject;
				// Since the guard found an active element, this check holds whenever the
				// application is playing.
				if (Application.isPlaying && this.objectContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
				{
					Debug.LogError(">>>>>>>>>STAY ON LYOKO (in lost navskid)");
				}
				camFrustrumGroup.transform.parent = null;
				camFrustrumGroup.transform.name = " ";
				UnityEngine.Object.Destroy(camFrustrumGroup);

				if (this.osTarget != OSTarget.HIDDEN)
				{
					switch (this.lecteurType)
					{
						case LecteurType.CD:
							// Both drive programs go to READY_TO_WRITE here: CD with flags
							// false,false and FD with true,true.
							ProgramsF.GetAByOS<PrgLecteurCD>(this.osTarget).SwitchProgram(CdContentType.READY_TO_WRITE, false, false);
							break;
						case LecteurType.FD:
							ProgramsF.GetAByOS<PrgLecteurFD>(this.osTarget).SwitchProgram(CdContentType.READY_TO_WRITE, true, true);
							break;
						case LecteurType.CIRCUIT:
							break;
						case LecteurType.CHIP:
							break;
					}

					if (!this.hasExternalSlider)
					{
						this.interactiveElement.Open(true);
					}
				}
			}

			DebugLogList.LogLecteur("newUser" + _item + "" + this.interactiveElement.openCloseStatus.ToString());

			this.currentItem = null;
			if (_item != null && _item.item != null)
			{
				// As in SwapItem, the select zone stays visible while the new item is in the
				// drive.
				this.selectItemInteractZone.SetActive(true);
				Task<GameObject> task = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, this.objectContainer.transform, false, 1426f);
				while (!task.IsCompleted)
				{
					await Task.Yield();
				}
				GameObject result = task.Result;
				Collider outerSurface;
                this.currentItem = _item;
                switch (this.lecteurType)
				{
					case LecteurType.NONE:
						result.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evLocalisateurStop;
						outerSurface = this.objectContainer.GetComponentInChildren<Collider>(true);
						// NONE drives enable the found collider only when Closed; the ALPINE
						// target also notifies LaptopDynamic that a CD was added.
						outerSurface.enabled = this.interactiveElement.openCloseStatus == OpenCloseStatus.Closed;

						if (this.osTarget == OSTarget.ALPINE)
						{
							LaptopDynamic.instance.OnAddingCd();
						}
						break;
					case LecteurType.CIRCUIT:
						result.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evDerivatorBack;
						outerSurface = this.objectContainer.GetComponentInChildren<Collider>(true);
						// CIRCUIT drives enable it only during Closing; the KERNEL target notifies
						// LaptopDynamic that an FD was added.
						outerSurface.enabled = this.interactiveElement.openCloseStatus == OpenCloseStatus.Closing;

						if (this.osTarget == OSTarget.KERNEL)
						{
							LaptopDynamic.instance.OnAddingFD();
						}
						break;
				}
				// Runs in both branches, so the junctions always reflect the state this routine
				// leaves behind.
				this.UpdateJunctionsByLectorState();
                task = null;

            }
            else
			{
				// An empty drive shows the select zone, as the item branch above also does.
				this.selectItemInteractZone.SetActive(true);
				this.UpdateJunctionsByLectorState();
			}
			// As in the other routines, the task completes only after one final yield.
			await Task.Yield();
			return;
		}
    }
}
