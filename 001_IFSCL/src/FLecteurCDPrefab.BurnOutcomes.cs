/*
 * Five outcomes of a CD burn, each awaiting a lecteurCd call on a Pupitre with an inventory item
 * whose lookup string ends with burningCdTarget, then resetting burningCdTarget, calling lecteurCd
 * again, passing joined text and a colour to MSG and setting cdAction. InsertBurnedCd and
 * RestartBurn set cdAction to burning, the other three to none. As async void methods they hand
 * control back to the caller at the await, so burningCdTarget and cdAction keep their old values
 * until that call finishes.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;

namespace IFSCL {
  public partial class FLecteurCDPrefab : FLecteurTemplate {
    private async void InsertBurnedCd() {
      await Pupitre.GetByOS(osTarget).lecteurCd.__BB_OBFUSCATOR_5(InventoryItemInstance.CreateNew(InventoryItem.__BB_OBFUSCATOR_38(("not playing " + burningCdTarget)), true), true);
      // The reset comes after the await, so while the drive call is pending burningCdTarget still
      // names the content being written.
      burningCdTarget = CdContentType.READY_TO_WRITE;
      Pupitre.GetByOS(osTarget).lecteurCd.__BB_OBFUSCATOR_9();
      MSG.AffMultiple((MSG.__BB_OBFUSCATOR_11("passwordMode") + VarG.twoPoints + MSG.GetWord("scanCamIlluminer")), __BB_OBFUSCATOR_19(), MSGcolor.red);
      // Leaving cdAction at burning keeps the drive in a burning state after this outcome, unlike
      // CompleteBurn and FailBurn.
      cdAction = CdAction.burning;
      __BB_OBFUSCATOR_85();
      return;
    }
    private async void CompleteBurn() {
      // Concatenating with "" turns the enum into its name, so READY_TO_WRITE looks up an item
      // named "READY_TO_WRITE".
      await Pupitre.__BB_OBFUSCATOR_55(osTarget).lecteurCd.__BB_OBFUSCATOR_5(InventoryItemInstance.__BB_OBFUSCATOR_9(InventoryItem.GetByName("" + burningCdTarget), false), true);
      burningCdTarget = CdContentType.READY_TO_WRITE;
      Pupitre.GetByOS(osTarget).lecteurCd.__BB_OBFUSCATOR_14();
      MSG.__BB_OBFUSCATOR_32((MSG.__BB_OBFUSCATOR_43("InitLyoko discarded, we have the load savefile informations for that") + VarG.twoPoints + MSG.__BB_OBFUSCATOR_11("")), osTarget, MSGcolor.blue);
      cdAction = CdAction.none;
      UpdateVisual();
      return;
    }
    private async void FailBurn() {
      await Pupitre.__BB_OBFUSCATOR_55(__BB_OBFUSCATOR_19()).lecteurCd.SetItem(InventoryItemInstance.__BB_OBFUSCATOR_9(InventoryItem.__BB_OBFUSCATOR_23(("EmbarquementCadre_Fill" + burningCdTarget)), false), true);
      burningCdTarget = CdContentType.READY_TO_WRITE;
      Pupitre.__BB_OBFUSCATOR_55(osTarget).lecteurCd.__BB_OBFUSCATOR_14();
      MSG.AffMultiple((MSG.GetWord("{0:00}") + VarG.twoPoints + MSG.__BB_OBFUSCATOR_11("sps_telephoneFaces_")), __BB_OBFUSCATOR_19(), MSGcolor.red);
      cdAction = CdAction.none;
      __BB_OBFUSCATOR_15();
      return;
    }
    private async void RestartBurn() {
      await Pupitre.__BB_OBFUSCATOR_55(__BB_OBFUSCATOR_19()).lecteurCd.SetItem(InventoryItemInstance.CreateNew(InventoryItem.GetByName(("_1_place" + burningCdTarget)), true), false);
      burningCdTarget = CdContentType.READY_TO_WRITE;
      Pupitre.__BB_OBFUSCATOR_55(__BB_OBFUSCATOR_19()).lecteurCd.__BB_OBFUSCATOR_14();
      MSG.__BB_OBFUSCATOR_32((MSG.__BB_OBFUSCATOR_11("sectors") + VarG.twoPoints + MSG.GetWord("arena")), __BB_OBFUSCATOR_19(), MSGcolor.red);
      // Like InsertBurnedCd, this outcome leaves the drive burning again instead of idle.
      cdAction = CdAction.burning;
      __BB_OBFUSCATOR_60();
      return;
    }
    private async void AbortBurn() {
      await Pupitre.__BB_OBFUSCATOR_55(__BB_OBFUSCATOR_19()).lecteurCd.__BB_OBFUSCATOR_5(InventoryItemInstance.__BB_OBFUSCATOR_9(InventoryItem.__BB_OBFUSCATOR_36((" error" + burningCdTarget)), false), false);
      // Only this outcome clears the target to NONE rather than READY_TO_WRITE.
      burningCdTarget = CdContentType.NONE;
      Pupitre.__BB_OBFUSCATOR_55(__BB_OBFUSCATOR_19()).lecteurCd.__BB_OBFUSCATOR_14();
      MSG.__BB_OBFUSCATOR_32((MSG.__BB_OBFUSCATOR_11("Call Holoscan System") + VarG.twoPoints + MSG.GetWord("gymLocker")), __BB_OBFUSCATOR_19(), MSGcolor.red);
      cdAction = CdAction.none;
      __BB_OBFUSCATOR_58();
      return;
    }
  }
}
