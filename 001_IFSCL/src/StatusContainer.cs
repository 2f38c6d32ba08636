/*
 * Shows a card's status effects as icon GameObjects, most with a TextMeshPro child label holding a
 * turn count. Each turn-based setter shows its icon only when the count is above zero and writes
 * the count into the label; at zero or below, the icon is hidden and the old label text is left
 * alone. SetProtectionType picks at most one of three protection icons and drives an optional fill
 * gauge. OnCardAwake hides the ten older icons and then activates the container itself.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using IFSCL.UI;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    /// <summary>
    /// The icon fields are used without null checks, so each must be assigned before its setter or
    /// OnCardAwake runs.
    /// </summary>
    public class StatusContainer : MonoBehaviour
    {
        // old status icons

        public GameObject statusIcon_additionalTurns;
        public GameObject statusIcon_fallbackPosition;
        public GameObject statusIcon_triangulateParalyzed;
        public GameObject statusIcon_purpleShield;
        public GameObject statusIcon_cocoon;
        public GameObject statusIcon_defense;
        public GameObject statusIcon_confusion;
        public GameObject statusIcon_freezedParalysis;
        public GameObject statusIcon_electrified;
        public GameObject statusIcon_orbitalSecurity;


        // new status icons
        public GameObject reflectiveShield;
        /// <summary>
        /// This gauge may be left unassigned, and it is shown only under reflectHalfDamages
        /// protection.
        /// </summary>
        public FillGaugeWithDiff reflectiveShieldFill;

        public GameObject perteReflectiveShield;

        public void SetParalysis(int turnsLeft)
        {
            // The next line reads activeSelf back, so the label is written only when the icon is
            // visible. For example, 3 gives a visible icon labelled "3", while 0 or -1 hides it.
            statusIcon_triangulateParalyzed.SetActive(turnsLeft > 0);
            if (statusIcon_triangulateParalyzed.activeSelf)
            {
                // Passing true makes the search include inactive children, so the label is found
                // even if its own object is disabled.
                statusIcon_triangulateParalyzed.GetComponentInChildren<TextMeshProUGUI>(true).text = turnsLeft.ToString();
            }
        }

        public void SetAdditionalTurns(int toursSupp)
        {
            // This checks activeSelf before toggling, unlike the other setters, but the visible
            // result is the same.
            if (toursSupp <= 0)
            {
                if (statusIcon_additionalTurns.activeSelf)
                    statusIcon_additionalTurns.SetActive(false);
            }
            else
            {
                if (!statusIcon_additionalTurns.activeSelf)
                    statusIcon_additionalTurns.SetActive(true);
                statusIcon_additionalTurns.GetComponentInChildren<TextMeshProUGUI>(true).text = toursSupp.ToString();
            }
        }

        public void SetFallbackPosition(int turnsLeft)
        {
            statusIcon_fallbackPosition.SetActive(turnsLeft > 0);
            if (statusIcon_fallbackPosition.activeSelf)
            {
                statusIcon_fallbackPosition.GetComponentInChildren<TextMeshProUGUI>(true).text = turnsLeft.ToString();
            }
        }

        public void SetConfusion(int turnsLeft)
        {
            statusIcon_confusion.SetActive(turnsLeft > 0);
            if (statusIcon_confusion.activeSelf)
            {
                statusIcon_confusion.GetComponentInChildren<TextMeshProUGUI>(true).text = turnsLeft.ToString();
            }
        }

        public void DisplayReflectiveShield(bool onOff)
        {
            reflectiveShield.SetActive(onOff);
        }

        public void SetOrbitalSecurity(int turnsLeft)
        {
            statusIcon_orbitalSecurity.SetActive(turnsLeft > 0);
            if (statusIcon_orbitalSecurity.activeSelf)
            {
                statusIcon_orbitalSecurity.GetComponentInChildren<TextMeshProUGUI>(true).text = turnsLeft.ToString();
            }
        }


        public void SetProtectionType(ProtectionType _protection, float _reflectiveShield)
        {
            // The three comparisons exclude one another, so at most one icon ends up active, and
            // any other ProtectionType hides all three.
            statusIcon_defense.SetActive(_protection == ProtectionType.defense);
            statusIcon_cocoon.SetActive(_protection == ProtectionType.cocooned);
            statusIcon_purpleShield.SetActive(_protection == ProtectionType.reflectHalfDamages);

            // These labels are always set to "1", including on icons that were just hidden.
            statusIcon_defense.GetComponentInChildren<TextMeshProUGUI>(true).text = "1";
            statusIcon_cocoon.GetComponentInChildren<TextMeshProUGUI>(true).text = "1";
            statusIcon_purpleShield.GetComponentInChildren<TextMeshProUGUI>(true).text = "1";


            // Unity's object-to-bool check skips the gauge when it is unassigned or destroyed.
            if (reflectiveShieldFill)
            {
                reflectiveShieldFill.gameObject.SetActive(_protection == ProtectionType.reflectHalfDamages);
                if (reflectiveShieldFill.gameObject.activeSelf)
                {
                    // DiffCheck gets the shield amount plus the constant 25, and it is called only
                    // while the gauge is active.
                    reflectiveShieldFill.DiffCheck(_reflectiveShield, 25f);
                }
            }
        }

        public void SetFreezed(int turnsLeft)
        {
            statusIcon_freezedParalysis.SetActive(turnsLeft > 0);
            if (statusIcon_freezedParalysis.activeSelf)
            {
                statusIcon_freezedParalysis.GetComponentInChildren<TextMeshProUGUI>(true).text = turnsLeft.ToString();
            }
        }

        public void SetElectrified(int turnsLeft)
        {
            // This logs every call, including zero counts.
            Debug.Log("SetElectrified " + turnsLeft);

            statusIcon_electrified.SetActive(turnsLeft > 0);
            if (statusIcon_electrified.activeSelf)
            {
                statusIcon_electrified.GetComponentInChildren<TextMeshProUGUI>(true).text = turnsLeft.ToString();
            }
        }

        public void OnCardAwake()
        {
            // The reflective shield object and gauge are not reset here, so they keep their
            // previous state.
            statusIcon_additionalTurns.SetActive(false);
            statusIcon_fallbackPosition.SetActive(false);
            statusIcon_triangulateParalyzed.SetActive(false);
            statusIcon_purpleShield.SetActive(false);
            statusIcon_cocoon.SetActive(false);
            statusIcon_defense.SetActive(false);
            statusIcon_confusion.SetActive(false);
            statusIcon_freezedParalysis.SetActive(false);
            statusIcon_electrified.SetActive(false);
            statusIcon_orbitalSecurity.SetActive(false);

            // The container is activated after its icons are hidden, so it never appears with
            // stale icons.
            gameObject.SetActive(true);
        }

        public void Awake()
        {
            // This is null-checked, so the loss indicator is optional, and this is the only place
            // this class changes it.
            if (perteReflectiveShield)
            {
                perteReflectiveShield.SetActive(false);
            }
        }
    }
}
