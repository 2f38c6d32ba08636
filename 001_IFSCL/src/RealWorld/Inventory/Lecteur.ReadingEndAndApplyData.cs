/*
 * Ends a reader's read cycle and restores its saved state. ReadingEnd plays the end sound, waits
 * 1.5 seconds, then closes the element unless the override object is active. ApplyData reloads the
 * stored item by UUID, then sets the open or closed state.
 */
using UnityEngine;
using System.Collections;
using TMPro;
using IFSCL.Save;
using LyokoPluginLoader;
using System;

namespace IFSCL.RealWorld.Inventory
{
    public partial class Lecteur : InteractiveElementLink
    {
        IEnumerator ReadingEnd()
        {
            readingAudioSource.PlayOneShot(readEndSfx);

            yield return new WaitForSeconds(1.5f);

            // An active override object keeps the reader open after reading ends.
            if (!overrideUnusable.gameObject.activeSelf)
            {
                calledToOpen = false;
                interactiveElement.Close(true);
            }
        }

        async void ApplyData(Save.LecteurSubData data)
        {
            if (data != null)
            {
                // An empty UUID means the save held no item, so the slot is emptied instead.
                if (data.itUUID != "")
                {
                    try
                    {
                        InventoryItem item = InventoryItem.GetByUUID(data.itUUID);
                        await SetItem(InventoryItemInstance.CreateNew(item, false), true);
                    }
                    catch
                    {
                        // A failed lookup or SetItem is only reported; the open state is still
                        // restored below.
                        MSG.AffCriticalInfo("couldn't find item that was in cdReader " + name);
                    }
                }
                else
                {
                    await SetItem(null, true);
                }

                // Only Open reopens; an interrupted Opening or Closing is settled as Closed.
                switch ((OpenCloseStatus)data.opStatus)
                {
                    case OpenCloseStatus.Open:
                        interactiveElement.Open(true);
                        break;
                    case OpenCloseStatus.Opening:
                    case OpenCloseStatus.Closing:
                    case OpenCloseStatus.Closed:
                        interactiveElement.Close(true);
                        break;
                }
            }
        }
    }
}
