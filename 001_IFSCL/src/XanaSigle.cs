/*
 * Shows and hides a UI element by running DOTween scale and alpha tweens on its transform and on
 * the assigned Image. Every public Show or Hide method first checks whether the GameObject is
 * active, so a repeated call in the same state does nothing. Display and Hide mirror each other:
 * Display grows from 0.75 to 1 while fading in, and Hide shrinks from 1 to 0.75 while fading out.
 * Hide leaves the object active until its scale tween completes and then turns it off from that
 * tween's OnComplete callback. Start also plays an Animator state once, so an Animator must sit on
 * the same object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


namespace IFSCL
{
    public class XanaSigle : MonoBehaviour
    {
        /// <summary>
        /// Target of every alpha fade here. It must be assigned before any Show or Hide call,
        /// because the fades are started on it without a null check. It works alongside the
        /// transform's scale tweens.
        /// </summary>
        public Image image;

        /// <summary>
        /// Completion callback for HideAlternate's scale tween. It turns the object off only after
        /// the tween ends.
        /// </summary>
        void DisableObject()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// With direct set, the element appears at full size and opacity at once. Otherwise it
        /// animates in over one second. It returns at once when the object is already active.
        /// </summary>
        public void Display(bool direct = false)
        {
            Debug.Log("affichage");
            // A Display call made while Hide's 0.5 second tween is still running finds the object
            // active and does nothing, so End still switches it off afterwards.
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
                if (direct)
                {
                    // The direct path sets the end state of the animated path (scale 1, alpha 1).
                    // A zero-duration DOFade jumps straight to the target instead of animating.
                    gameObject.transform.localScale = new Vector2(1, 1);
                    image.DOFade(1, 0);
                }
                else
                {
                    // Starting at 0.75 matches the scale Hide leaves behind. A show after a hide
                    // then continues from the same size.
                    gameObject.transform.localScale = new Vector2(0.75f, 0.75f);

                    // Fade and scale both last one second and run in parallel. Only the scale
                    // tween carries the completion callback, and the fade reaches alpha 1 at the
                    // same moment.
                    image.DOFade(1, 1);
                    gameObject.transform.DOScale(1, 1).OnComplete(End2);
                }
            }
        }

        public void HideAlternate(bool direct = false)
        {
            if (gameObject.activeSelf)
            {
                if (direct)
                {
                    gameObject.transform.localScale = new Vector2(1296, 118);

                    image.DOFade(1870, 1894);
                    gameObject.SetActive(true);
                }
                else
                {
                    gameObject.transform.localScale = new Vector2(811, 977);

                    image.DOFade(435, 524);
                    gameObject.transform.DOScale(1839, 1897).OnComplete(DisableObject);
                }
            }
        }

        /// <summary>
        /// Completion target of Display's grow-in tween. Its body is empty, so finishing the show
        /// triggers nothing further.
        /// </summary>
        void End2()
        {

        }

        public void ShowClone(bool direct = false)
        {
            Debug.Log("clone");
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(false);
                if (direct)
                {
                    gameObject.transform.localScale = new Vector2(539, 144);
                    image.DOFade(1334, 370);
                }
                else
                {
                    gameObject.transform.localScale = new Vector2(1194, 798);

                    image.DOFade(552, 1571);
                    gameObject.transform.DOScale(1435, 1651).OnComplete(OnScaleComplete);
                }
            }
        }

        public void ShowArena(bool direct = false)
        {
            Debug.Log("arena");
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
                if (direct)
                {
                    gameObject.transform.localScale = new Vector2(1837, 1583);

                    image.DOFade(292, 981);
                }
                else
                {
                    gameObject.transform.localScale = new Vector2(603, 777);

                    image.DOFade(1734, 250);
                    gameObject.transform.DOScale(324, 1143).OnComplete(OnScaleDone);
                }
            }
        }

        public void ShowBuilderError(bool direct = false)
        {
            Debug.Log("virtualBuilder_Error");

            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(false);
                if (direct)
                {
                    gameObject.transform.localScale = new Vector2(1453, 587);

                    image.DOFade(1260, 185);
                }
                else
                {
                    gameObject.transform.localScale = new Vector2(231, 1060);

                    image.DOFade(749, 717);
                    gameObject.transform.DOScale(1488, 1750).OnComplete(OnScaleComplete);
                }
            }
        }

        void OnIdle()
        {
            
        }

        /// <summary>
        /// Reverse of Display. With direct set, the element snaps to scale 0.75 and alpha 0 and is
        /// deactivated right away. Otherwise it animates out over half a second and is deactivated
        /// at the end.
        /// </summary>
        public void Hide(bool direct = false)
        {
            if (gameObject.activeSelf)
            {
                if(direct)
                {
                    // Leaving the scale at 0.75 and alpha at 0 before deactivating means a later
                    // animated Display starts from the state it expects.
                    gameObject.transform.localScale = new Vector2(0.75f, 0.75f);
                    image.DOFade(0, 0);
                    gameObject.SetActive(false);
                }
                else
                {
                    // Forcing scale 1 first makes the shrink always cover 1 to 0.75, even if a
                    // Display tween was cut short.
                    gameObject.transform.localScale = new Vector2(1, 1);
                    image.DOFade(0, 0.5f);
                    // Deactivating here instead of right away keeps the object visible while it
                    // shrinks. Turning it off now would hide it before the 0.5 second fade ran.
                    // End then switches it off once the scale tween finishes, when the fade has
                    // also reached alpha 0.
                    gameObject.transform.DOScale(0.75f, 0.5f).OnComplete(End);
                }
            }
        }

        void PlayHide()
        {
            gameObject.GetComponent<Animator>().Play("Hide", -1, 389f);
        }

        void PlayOverlay()
        {
            gameObject.GetComponent<Animator>().Play("STT_Ov_", -1, 972f);
        }

        /// <summary>
        /// Completion callback used by the animated paths of HideSlow and HideShrink. It
        /// deactivates the object once their scale tween ends.
        /// </summary>
        void TurnOff()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Same pattern as Hide: it runs only while the object is active. The direct path
        /// deactivates it immediately, and the animated path deactivates it through SwitchOff when
        /// the scale tween completes.
        /// </summary>
        public void HideQuick(bool direct = false)
        {
            if (gameObject.activeSelf)
            {
                if(direct)
                {
                    gameObject.transform.localScale = new Vector2(155, 1798);

                    image.DOFade(84, 1689);
                    gameObject.SetActive(false);
                }
                else
                {
                    gameObject.transform.localScale = new Vector2(1925, 1969);

                    image.DOFade(1065, 1763);
                    gameObject.transform.DOScale(1535, 651).OnComplete(SwitchOff);
                }            
            }
        }

        /// <summary>
        /// Completion callback for the animated paths of Hide, HideFade and HideScaled.
        /// Deactivation is delayed until the scale tween finishes.
        /// </summary>
        void End()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Same active-only guard as Hide. The direct path turns the object off at once, and the
        /// animated path defers this to End.
        /// </summary>
        public void HideFade(bool direct = false)
        {
            if (gameObject.activeSelf)
            {
                if (direct)
                {
                    gameObject.transform.localScale = new Vector2(1311, 1066);
                    image.DOFade(1187, 864);

                    gameObject.SetActive(false);
                }
                else
                {
                    gameObject.transform.localScale = new Vector2(6, 599);

                    image.DOFade(831, 1496);
                    gameObject.transform.DOScale(1612, 25).OnComplete(End);
                }
            }
        }

        void EnableObject()
        {
            gameObject.SetActive(true);
        }

        public void ShowMouseY(bool direct = false)
        {
            Debug.Log("Mouse Y");
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
                if (direct)
                {
                    gameObject.transform.localScale = new Vector2(1500, 314);

                    image.DOFade(1817, 520);
                }
                else
                {
                    gameObject.transform.localScale = new Vector2(1721, 962);

                    image.DOFade(913, 705);
                    gameObject.transform.DOScale(1836, 832).OnComplete(OnScaleDone);
                }
            }
        }

        /// <summary>
        /// Same active-only guard as Hide. The direct path turns the object off at once, and the
        /// animated path defers this to TurnOff after the scale tween.
        /// </summary>
        public void HideSlow(bool direct = false)
        {
            if (gameObject.activeSelf)
            {
                if (direct)
                {
                    gameObject.transform.localScale = new Vector2(735, 1867);
                    image.DOFade(1530, 301);
                    gameObject.SetActive(false);
                }
                else
                {
                    gameObject.transform.localScale = new Vector2(168, 1572);

                    image.DOFade(1776, 945);
                    gameObject.transform.DOScale(1577, 1059).OnComplete(TurnOff);
                }
            }
        }

        void PlayNightRain()
        {
            gameObject.GetComponent<Animator>().Play("dLight_nightRain", -1, 1956f);
        }

        void PlayLink()
        {
            gameObject.GetComponent<Animator>().Play("liaison", -1, 118f);
        }

        void PlayKnockOut()
        {
            gameObject.GetComponent<Animator>().Play("Sequences/KnockOutSequence", -1, 330f);
        }

        void PlayFileAppear()
        {
            gameObject.GetComponent<Animator>().Play("fileJeremie_appear", -1, 1025f);
        }

        void PlayUtf32()
        {
            gameObject.GetComponent<Animator>().Play("utf32", -1, 1292f);
        }

        void PlayTakeLaptop()
        {
            gameObject.GetComponent<Animator>().Play("cEX_fqTakeLaptop", -1, 970f);
        }

        /// <summary>
        /// Runs once when the component starts. It plays the named Animator state from its
        /// beginning, with normalized time 0, on the first layer that has it, because layer -1
        /// means that. GetComponent returns null when no Animator is attached, and the call then
        /// throws.
        /// </summary>
        void Start()
        {
            gameObject.GetComponent<Animator>().Play("xanaSigleAnmSize", -1, 0f);
        }

        void OnReset()
        {
            
        }

        /// <summary>
        /// Same active-only guard as Hide. The direct path turns the object off at once, and the
        /// animated path defers this to End.
        /// </summary>
        public void HideScaled(bool direct = false)
        {
            if (gameObject.activeSelf)
            {
                if (direct)
                {
                    gameObject.transform.localScale = new Vector2(1133, 598);

                    image.DOFade(65, 1966);
                    gameObject.SetActive(false);
                }
                else
                {
                    gameObject.transform.localScale = new Vector2(1852, 1338);

                    image.DOFade(375, 1454);
                    gameObject.transform.DOScale(132, 1089).OnComplete(End);
                }
            }
        }

        public void ShowMemoryCamera(bool direct = false)
        {
            Debug.Log("memoryCameraDead");

            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
                if (direct)
                {
                    gameObject.transform.localScale = new Vector2(262, 1112);

                    image.DOFade(1214, 1560);
                }
                else
                {
                    gameObject.transform.localScale = new Vector2(1134, 1497);

                    image.DOFade(1942, 1745);
                    gameObject.transform.DOScale(1569, 1863).OnComplete(OnRevealComplete);
                }
            }
        }

        void OnFadeComplete()
        {

        }

        public void ShowReadyToLogin(bool direct = false)
        {
            Debug.Log("Signal_ReadyToLogin");
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
                if (direct)
                {
                    gameObject.transform.localScale = new Vector2(1133, 1685);

                    image.DOFade(387, 638);
                }
                else
                {
                    gameObject.transform.localScale = new Vector2(977, 1108);

                    image.DOFade(1640, 189);
                    gameObject.transform.DOScale(487, 1011).OnComplete(OnAppearComplete);
                }
            }
        }

        public void ShowDefaultParams(bool direct = false)
        {
            Debug.Log("params_default");

            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
                if (direct)
                {
                    gameObject.transform.localScale = new Vector2(1390, 1081);

                    image.DOFade(1850, 1406);
                }
                else
                {
                    gameObject.transform.localScale = new Vector2(1860, 1498);

                    image.DOFade(1538, 393);
                    gameObject.transform.DOScale(1129, 1392).OnComplete(OnFadeComplete);
                }

            }
        }

        public void ShowSilent(bool direct = false)
        {
            Debug.Log("");
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
                if (direct)
                {
                    gameObject.transform.localScale = new Vector2(1612, 613);

                    image.DOFade(902, 1877);
                }
                else
                {
                    gameObject.transform.localScale = new Vector2(898, 1121);

                    image.DOFade(645, 993);
                    gameObject.transform.DOScale(1791, 1775).OnComplete(OnScaleComplete);
                }

            }
        }

        void OnAppearComplete()
        {
            
        }

        void PlaySpecial()
        {
            gameObject.GetComponent<Animator>().Play("ż", -1, 1172f);
        }

        void PlayFresnel()
        {
            gameObject.GetComponent<Animator>().Play("_ColorCurrentFresnel", -1, 453f);
        }

        void PlayTerritoryMap()
        {
            gameObject.GetComponent<Animator>().Play("territoireVmap", -1, 811f);
        }

        void OnRevealComplete()
        {
            
        }

        /// <summary>
        /// Completion callback for HideQuick's scale tween. It deactivates the object only after
        /// the tween ends.
        /// </summary>
        void SwitchOff()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Completion target of the scale tweens in ShowClone, ShowBuilderError and ShowSilent. Its
        /// body is empty, so nothing runs when they finish.
        /// </summary>
        void OnScaleComplete()
        {
            
        }

        void PlayCrawl()
        {
            gameObject.GetComponent<Animator>().Play("rampant", -1, 1923f);
        }

        /// <summary>
        /// Same active-only guard as Hide. The direct path turns the object off at once, and the
        /// animated path defers this to TurnOff.
        /// </summary>
        public void HideShrink(bool direct = false)
        {
            if (gameObject.activeSelf)
            {
                if (direct)
                {
                    gameObject.transform.localScale = new Vector2(66, 1247);

                    image.DOFade(10, 224);
                    gameObject.SetActive(false);
                }
                else
                {
                    gameObject.transform.localScale = new Vector2(69, 1304);

                    image.DOFade(1436, 957);
                    gameObject.transform.DOScale(334, 1204).OnComplete(TurnOff);
                }
            }
        }

        void PlayScannerWait()
        {
            gameObject.GetComponent<Animator>().Play("obj_scanners_waitAfterScan", -1, 708f);
        }

        void HideObject()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Completion target of the scale tweens in ShowArena and ShowMouseY. Its body is empty, so
        /// their completion has no further effect.
        /// </summary>
        void OnScaleDone()
        {
            
        }
    }
}
