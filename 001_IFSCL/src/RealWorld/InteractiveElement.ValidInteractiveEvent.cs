// ValidInteractiveEvent of InteractiveElement, moved verbatim out of InteractiveElement.CloseAndOpenState.cs: nothing calls it and it is written
// against names no file has (InteractiveElementFactory, CopyScroll, NoDestroySeq, id_CopyInf, AddItemToInventoryAndSave,
// SaveGameManager.UpdateState); it stays out of the build (Game/OutOfBuild/001-RealWorld.props).
using UnityEngine;
using TMPro;
using System.Collections;
using Beebyte.Obfuscator;
using IFSCL.Save;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using IFSCL.Cutscenes;

namespace IFSCL.RealWorld
{
    public partial class InteractiveElement : MonoBehaviour
    {
        public async void ValidInteractiveEvent(InventoryItemInstance newItem)
        {
            InteractiveElementFactory ielFactory = GetComponent<InteractiveElementFactory>();
            // A new copy is made only while the recorded copies number fewer than the factory's
            // species value. Beyond that, the item is neither added nor saved.
            if (id_CopyInf.Count < ielFactory.species)
            {
                AddItemToInventoryAndSave(newItem);

                // During a cutscene the copy is created only after NoDestroySeq.TaskRun completes.
                if (CutsceneManager.IsPlayingCutscene())
                    await NoDestroySeq.TaskRun();
                ielFactory.InstantiateOneCopy();
                // The newest copy sits at index Count - 1. For example, with 3 recorded copies,
                // child 2 is fetched and its uniqueIndex becomes (2, species).
                CopyScroll cs = ielFactory.GetChildCopy(id_CopyInf.Count - 1).GetComponent<CopyScroll>();
                cs.interactiveElementFactoryUUID = UUID;
                cs.uniqueIndex = new Vector2(id_CopyInf.Count - 1, ielFactory.species);
                // The copy's text form is saved under the factory's UUID, so a reload can find the
                // copy again.
                SaveGameManager.UpdateState(UUID, cs.ToText());
            }
        }
    }
}
