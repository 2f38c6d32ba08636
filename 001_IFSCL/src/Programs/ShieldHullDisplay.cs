/*
 * Shows a vehicle's hull and shield as two filled UI images and flashes a highlight over each one
 * that rises or falls. OnHullOrShield_Change either snaps both fills or stores targets and starts
 * one LerpGauges coroutine, which eases the fills toward the latest targets until they match. The
 * target fields and LerpCC carry the state between them. UpdateEnergyGaugeColor separately tints
 * only the shield gauge through its HSV effect.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using IFSCL.VirtualWorld;
using LyokoPluginLoader;

namespace IFSCL.Programs
{
    public class ShieldHullDisplay : MonoBehaviour
    {

        public Image hullGauge;
        public Image hullHighlight;
        public _2dxFX_AL_HSV hullGaugeFX;

        public Image shieldGauge;
        public Image shieldHighlight;
        public _2dxFX_AL_HSV shieldGaugeFX;

        public bool isSkid;
        /// <summary>
        /// Handle of the running LerpGauges coroutine, or null when none runs, so at most one lerp
        /// is active.
        /// </summary>
        public Coroutine LerpCC;

        //visual infos
        public float gaugeFillSpeed = 1.2f;
        /// <summary>
        /// LerpGauges reads these on every step, so changing them mid-animation retargets the
        /// running lerp.
        /// </summary>
        public float targetHullValue = 1;
        public float targetShieldValue = 1;

        public void Start()
        {
            hullHighlight.transform.gameObject.SetActive(false);

            shieldHighlight.transform.gameObject.SetActive(false);

            shieldGaugeFX.enabled = true;

            // At 0 the lerp factor is 0 and animated fills never move; this only logs and carries
            // on.
            if (gaugeFillSpeed <= 0)
            {
                Debug.LogError("gaugeFillSpeed is at 0");
            }

        }

        public void UpdateEnergyGaugeColor(SeaVehicleDockType _dockType, TerritoireType _t)
        {
            switch (_t)
            {
                case TerritoireType.reseau:
                    switch (_dockType)
                    {
                        // Docked in the garage or clamp, saturation 0 greys the shield gauge;
                        // outside reseau it is greyed too.
                        case SeaVehicleDockType.garageSkid:
                        case SeaVehicleDockType.skidClamp:
                            shieldGaugeFX._HueShift = 0;
                            shieldGaugeFX._Saturation = 0;
                            shieldGaugeFX._ValueBrightness = 1;
                            break;
                        default:
                            // Hue shift 55 marks boosted modules, only on the skid display.
                            if (isSkid && VarG.skidbladnir.IsThereBoostedModules())
                            {
                                shieldGaugeFX._HueShift = 55;
                                shieldGaugeFX._Saturation = 1;
                                shieldGaugeFX._ValueBrightness = 1;
                            }
                            else
                            {
                                //Nothing
                                shieldGaugeFX._HueShift = 0;
                                shieldGaugeFX._Saturation = 1;
                                shieldGaugeFX._ValueBrightness = 1;
                            }

                            break;
                    }
                    break;
                default:
                    shieldGaugeFX._HueShift = 0;
                    shieldGaugeFX._Saturation = 0;
                    shieldGaugeFX._ValueBrightness = 1;
                    break;
            }
        }

        public void OnHullOrShield_Change(bool _direct, float _newHullFill, float _newShieldFill)
        {
            shieldGauge.DOKill();
            hullGauge.DOKill();

            targetHullValue = _newHullFill;
            targetShieldValue = _newShieldFill;

            // Direct mode stops any running lerp so it cannot keep pulling the fills afterwards,
            // and shows no highlight.
            if (_direct)
            {
                if (LerpCC != null)
                {
                    StopCoroutine(LerpCC);

                    LerpCC = null;
                }

                hullGauge.fillAmount = _newHullFill;
                shieldGauge.fillAmount = _newShieldFill;
            } else
            {
                // Compared with the current, possibly mid-animation fill, not the previous target;
                // an equal value triggers no highlight.
                if (_newHullFill > hullGauge.fillAmount)
                {
                    HighlightBlueAnm(hullHighlight);
                }

                if (_newHullFill < hullGauge.fillAmount)
                {
                    HighlightRedAnm(hullHighlight);
                }

                if (_newShieldFill > shieldGauge.fillAmount)
                {
                    HighlightBlueAnm(shieldHighlight);
                }

                if (_newShieldFill < shieldGauge.fillAmount)
                {
                    HighlightRedAnm(shieldHighlight);
                }

                // A running coroutine already picks up the new targets, so no second one is
                // started.
                if (LerpCC == null)
                {
                    LerpCC = StartCoroutine(LerpGauges());
                }
            }

        }

        //coroutine
        public IEnumerator LerpGauges()
        {


            // Exits only once both fills equal their targets exactly; clearing LerpCC afterwards
            // lets the next change start a new run.
            while (hullGauge.fillAmount != targetHullValue || shieldGauge.fillAmount != targetShieldValue)
            {
                // Each step closes a fraction deltaTime*speed of the gap, e.g. fill 0.5 to target
                // 1 with deltaTime 0.016 and speed 1.2 gives 0.5096.
                hullGauge.fillAmount = Mathf.Lerp(hullGauge.fillAmount, targetHullValue, Time.deltaTime * gaugeFillSpeed);
                shieldGauge.fillAmount = Mathf.Lerp(shieldGauge.fillAmount, targetShieldValue, Time.deltaTime * gaugeFillSpeed);

                yield return new WaitForSeconds(.05f);
            }

            LerpCC = null;
        }


        /// <summary>
        /// Shows the image, fills it from origin 1 over 1 s in cyan at alpha 0, then fades it over
        /// 0.5 s and hides it.
        /// </summary>
        public void HighlightBlueAnm(Image _img)
        {

            _img.transform.gameObject.SetActive(true);

            _img.fillAmount = 0;

            _img.fillOrigin = 1;
        
            _img.color = new Color32(0, 255, 242, 0);




            _img.DOFillAmount(1, 1f).OnComplete(() => {

                _img.DOFade(0f, 0.5f).OnComplete(() => { _img.transform.gameObject.SetActive(false); });
            });


        }





      
        /// <summary>
        /// Same sequence as HighlightBlueAnm, in red at alpha 0.
        /// </summary>
        public void HighlightRedAnm(Image _img)
        {

            _img.transform.gameObject.SetActive(true);

            _img.fillAmount = 0;

            _img.fillOrigin = 1;

            _img.color = new Color32(255, 0, 0, 0);




            _img.DOFillAmount(1, 1f).OnComplete(() => {

                _img.DOFade(0f, 0.5f).OnComplete(() => { _img.transform.gameObject.SetActive(false); });
            });


        }

    }
}
