/*
 * Displays the selected pylon's countdown as two-digit text and a vertical gauge, and switches a
 * looping line animation to its red variant once the value reaches 50. It keeps the 3D global map
 * in step: when the selected pylon is the current attack target, the power plant and power lines
 * turn red and the plant view is selected; otherwise that state is cleared. Selecting an item,
 * showing, hiding and deactivation all refresh this map state.
 */
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs.Monitor
{
    public class MonitorPylon : MonitorScreen
    {
        public TextMeshProUGUI chargeTXT;

        public Image chargeJauge;

        public Animator animator;

        public RealPylon selectedItem;

        /// <summary>
        /// These two flags record which loop was last played, so Play runs only on a change rather
        /// than every frame.
        /// </summary>
        public bool animRedStatus;

        public bool animBaseStatus;

        public void OnPylonDeactivated()
        {
            UpdateItem3D();
        }

        public void OnDischargeUpdate()
        {
            prefabLink.PlayOneShot(BanqueSonore.instance.data.bipReseauElectriqueInvert);
        }

        public void Update()
        {
            if (selectedItem == null)
            {
                chargeTXT.text = "--";
                // A zero Y scale leaves the gauge empty when nothing is selected.
                chargeJauge.transform.localScale = new Vector3(1f, 0f, 1f);
                return;
            }

            // Only the animation depends on being active; the text and gauge below update either
            // way.
            if (gameObject.activeInHierarchy)
            {
                // Example: a value of 72 plays the red loop, shows "72" and scales the gauge to
                // 0.72, so the gauge expects values from 0 to 100.
                if (selectedItem.decompte >= 50f)
                {
                    if (!animRedStatus)
                    {
                        animator.Play("elecLoopLinesRed");
                        animRedStatus = true;
                        animBaseStatus = false;
                    }
                }
                else if (!animBaseStatus)
                {
                    animator.Play("elecLoopLines");
                    animRedStatus = false;
                    animBaseStatus = true;
                }
            }

            chargeTXT.text = $"{selectedItem.decompte:00}";
            chargeJauge.transform.localScale = new Vector3(1f, selectedItem.decompte / 100f, 1f);
        }

        public void UpdateItem3D()
        {
            // A null selection falls through to the reset branch.
            if (selectedItem != null && selectedItem == RealMapItem.attackTarget)
            {
                GlobalMap3D.instance.nuclearPowerPlant.EnableRedMode(true);
                GlobalMap3D.instance.SelectFromCommand(GlobalMapViewType.nuclearPowerPlant);
                GlobalMap3D.instance.SetPowerLinesRed(true);
                return;
            }

            GlobalMap3D.instance.nuclearPowerPlant.EnableRedMode(false);
            GlobalMap3D.instance.UnSelect();
            GlobalMap3D.instance.SetPowerLinesRed(false);
        }

        public override RealMapItem GetSelectedItem(bool canBeNull = false)
        {
            return selectedItem;
        }

        public override void SetSelectedItem(RealMapItem _itemToConvert)
        {
            // The cast yields null for items that are not pylons, which makes Update show "--".
            selectedItem = _itemToConvert as RealPylon;
            UpdateItem3D();
            base.SetSelectedItem(_itemToConvert);
        }

        public override void OnShow()
        {
            // Clearing both flags forces the next Update to replay the matching loop.
            animRedStatus = false;
            animBaseStatus = false;
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMonitorMode(RealMapItemType.pylon, true);
                UpdateItem3D();
            }
        }

        public override void OnHide()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMonitorMode(RealMapItemType.pylon, false);
                UpdateItem3D();
            }
        }
    }
}
