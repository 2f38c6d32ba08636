/*
 * Static helpers that set up a starting game state: diary lock states, a fixed inventory with some
 * books marked studied, and completed program studies plus one research subject. Each method
 * writes straight to other static managers and returns nothing.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using Object = System.Object;
using IFSCL.RealWorld.Inventory;

namespace IFSCL
{
    public class GameStart : MonoBehaviour
    {
        public static void FeedDiairies()
        {
            // Locks every diary first, so that whatever state came before, only the four diaries
            // unlocked below end up open.
            VideoDiaryFile.SetAllLockStatus(true);
            VideoDiaryFile.GetDiary_AndSetLock("DF_day0200",false);
            VideoDiaryFile.GetDiary_AndSetLock("DF_day0206", false);
            VideoDiaryFile.GetDiary_AndSetLock("DF_day0779", false);
            VideoDiaryFile.GetDiary_AndSetLock("DF_day2546", false);
        }

        public static void FeedInventory_Custom()
        {
            InventoryManager.AddItem("book_programmingRules");
            InventoryManager.AddItem("phoneJeremy");
            InventoryManager.AddItem("laptop");
            InventoryManager.AddItem("book_punicWars");
            // Each isStudied lookup must come after its AddItem, because the possessed instance is
            // fetched from the inventory and the item has to be added first.
            InventoryManager.GetPossessedInstance(InventoryItem.GetByName("book_punicWars")).isStudied = true;
            InventoryManager.AddItem("book_mobyDick");
            InventoryManager.GetPossessedInstance(InventoryItem.GetByName("book_mobyDick")).isStudied = true;
            InventoryManager.AddItem("book_julesVernes");
            InventoryManager.GetPossessedInstance(InventoryItem.GetByName("book_julesVernes")).isStudied = true;
            InventoryManager.AddItem("book_redOctober");
            InventoryManager.GetPossessedInstance(InventoryItem.GetByName("book_redOctober")).isStudied = true;
            InventoryManager.AddItem("glassesJeremy");
            InventoryManager.AddItem("cd_reboot");
            InventoryManager.AddItem("cd_supersonar");
            // The extra CD is added only when this option's current value is exactly 2; any other
            // value skips it.
            if (LevelableOption.GetOp(GameOptionName.aelitaLifeOnStartup).currentValue == 2)
            {
                InventoryManager.AddItem("cd_materAelita");
            }
        }

        public static void FeedStudyAndResearch()
        {
            IFSCL.Programs.PrgSeaMap.study.DoComplete();
            IFSCL.Programs.PrgOvervehicule.study.DoComplete();
            // The telephone program gets no study completion here, only its voice modifier flag.
            IFSCL.Programs.PrgTelephone.voiceModifierPlugged = true;
            IFSCL.Programs.PrgCryptoSmasher.study.DoComplete();
            IFSCL.Programs.PrgVirtualBuilder.study.DoComplete();
            ResearchSubject.GetByEnum(IFSCL.Programs.ResearchSubjectID.billancourtFactory).AddToGame(false);
        }
    }
}
