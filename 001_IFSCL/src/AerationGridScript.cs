/*
 * Starts a player action at a grid, then after a delay fades the screen to dark and moves on to a
 * destination. OnClick stores the destination and target, starts the action and runs DelayFade.
 * The fade only goes ahead if the player is still in this same action when the waits end.
 * FadeToLoc closes the interactive element before the base transition runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.UI;

namespace IFSCL
{
public class AerationGridScript : TeleportTransitioner
{

    public GameObject posStart;
    public float animDelay = 1f;
    public SpecificPlayerAction playerAction;
    public TeleportSound teleportSound;

    public void OnClick(LocationProperty _locDestination, string objTarget )
    {
        //Empêche la double entrée
        if(RealPlayer.instance.specificAction != SpecificPlayerAction.none)
        {
            return;
        }
        
        locDestination = _locDestination;
        target = objTarget;

        RealPlayer.OnSpecificActionStart(posStart.transform, playerAction);

        StartCoroutine(DelayFade());
    }

    public IEnumerator DelayFade()
    {
        // The total wait before the check is animDelay plus 0.5 s, for example 1.5 s with the
        // default animDelay of 1.
        yield return new WaitForSeconds(animDelay);

        yield return new WaitForSeconds(0.5f);

        if(RealPlayer.instance && RealPlayer.instance.specificAction == playerAction)
        {
            FadeManager.instance.DoFadeIn(FadeType.Dark, 1, FadeToLoc);
            yield return new WaitForSeconds(0.5f);
            BanqueSonore.PlayTPSound(teleportSound);
        }else
        {
            Debug.Log(playerAction + " fade cancelled");
        }
    }

    public override void FadeToLoc()
    {
        GetComponent<InteractiveElement>().Close(false);
        base.FadeToLoc();
    }

}

}
