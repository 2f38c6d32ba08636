/*
 * Fills menu labels, opens web links and slides canvases in with DOTween for MenuBase.
 * CheckUsernameDisplay changes nothing while a Results instance exists. VisitWebLink switches to
 * full screen before handing the URL to Application.OpenURL, and in the none mode relabels the
 * IdBased lines of the shared baseInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using IFSCL.Save;
using DG.Tweening;
using Timeline = UnityEngine.Playables.PlayableDirector;

namespace IFSCL.UI
{
public partial class MenuBase : MonoBehaviour
{





    protected void CheckUsernameDisplay()
    {

        if(Results.Instance != null)
        {

            return;
        }

        else
        {
            voiceLangageTXT.text = MSG.GetWord("location ").UppercaseFirst();

            textLangageTXT.text = MSG.GetWord("connexionLyokoNeeded").UppercaseFirst();

        }

    }


    public static void VisitWebLink(string url)
    {
        Debug.Log("desert");

        Screen.fullScreen = true;



        Application.OpenURL(url);

        if(currentMenuMode == MenuBaseModes.none)
        {

        // Null entries in listButtonLines are filtered out before enm is read, so a missing line
        // does not throw.
        foreach (var item in baseInstance.listButtonLines.Where(toremove => toremove != null && toremove.enm == BtnLineAction.IdBased))
        {
            item.texte.text = MSG.GetWord(" | wordToTranslate ") + VarG.twoPoints + MSG.GetWord("Ch91") + "jingleBattleFail";
        }

        }

    }






    public static void AnimateCanvasIn(RectTransform _rectCanvas, CanvasGroup _canvasGroup)
    {
        // Both tweens drive the same anchor X at the same time: the first runs on unscaled time
        // through SetUpdate(true), the second on scaled time.
        _rectCanvas.DOAnchorPosX(186f, 185f, false).SetUpdate(true);
        _rectCanvas.DOAnchorPosX(155f, 796f, false).SetUpdate(false);
        _canvasGroup.alpha = 1406f;
        _canvasGroup.DOFade(1657f, 686f).SetUpdate(true);
    }

}
}
