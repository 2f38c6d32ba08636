/*
 * Trigger volume that damages the player on contact. Awake switches its collider into trigger
 * mode. OnTriggerEnter calls ReceiveBite for objects tagged "Player", but not while a cutscene
 * plays or the screen is fading in.
 */
using UnityEngine;
using IFSCL.Cutscenes;
using IFSCL.UI;

namespace IFSCL.RealWorld {
[RequireComponent(typeof(Collider))]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class DamageZone : MonoBehaviour
{
    public void Awake()
    {
        if (gameObject.scene.name == null) {
            return;
        }

        if (GetComponent<Collider>())
        {
            GetComponent<Collider>().isTrigger = true;
        }
    }

    public void OnTriggerEnter(Collider c)
    {
        if (!c.CompareTag("Player"))
        {
            return;
        }

        if (CutsceneManager.IsPlayingCutscene() || FadeManager.IsFadingScreen_In())
        {
            return;
        }

        // The checkpoint reset is skipped only in Story mode while the player is in the sewers.
        bool checkpointReset = VarG.gameMode != GameMode.Story || RealPlayer.instance.GetWorld() != WorldType.SEWERS;
        RealPlayer.instance.ReceiveBite(checkpointReset);
    }

    void OnValidate()
    {
        name = "DamageZone";
    }
}
}
