/*
 * Battle-card visuals. EffetPolymorphie plays a polymorph animation and asks its CarteGraph to
 * swap the card image. StatusContainer maps each BattleEffect to a status icon GameObject, shows
 * that icon with its remaining turns, and drives the reflective shield gauge. OnCardAwake resets
 * its icons and shows the container. SetEffect is then called per effect and finds the icon
 * through GetIconByEffect.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Events;
using LanvoVo;
using IFSCL.VirtualWorld;
using IFSCL.UI;

namespace IFSCL.Programs
{
    public class EffetPolymorphie : MonoBehaviour
    {
        public CarteGraph cg;
        public Animator anm;

        /// <summary>
        /// Activates the effect first so the Animator can play, and restarts the clip from its
        /// beginning on each call.
        /// </summary>
        public void Call()
        {
            gameObject.SetActive(true);
            anm.Play("polymorphieAnm", -1, 0f);
        }

        /// <summary>
        /// The image swap is skipped when cg is unassigned. terminer deactivates the effect object
        /// again.
        /// </summary>
        public void changeIMG()
        {
            if(cg!=null)
                cg.PolymorphAnmCall();
        }

        public void terminer()
        {
            gameObject.SetActive(false);
        }

    }
    public class StatusContainer : MonoBehaviour
    {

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
        public GameObject statusIcon_defenseLowered;
        public GameObject statusIcon_mandelbug;
        public GameObject statusIcon_deadlyLink;
        public GameObject statusIcon_attackLowered;
        public GameObject reflectiveShield;
        public FillGaugeWithDiff reflectiveShieldFill;
        public GameObject perteReflectiveShield;

        public void Awake()
        {
            // The loss indicator may be unassigned, so it is only hidden when present.
            if(perteReflectiveShield)
                perteReflectiveShield.SetActive(false);
        }

        /// <summary>
        /// Hides eleven of the status icons, then activates the container itself.
        /// </summary>
        public void OnCardAwake()
        {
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
            statusIcon_defenseLowered.SetActive(false);
            gameObject.SetActive(true);
        }
        public void SetEffect(BattleEffect effect, int turnsLeft)
        {
            // NONE has no icon, so it returns before reaching GetIconByEffect.
            if (effect == BattleEffect.NONE)
                return;

            // An effect with 0 or fewer turns left hides its icon. For example, turnsLeft 3 shows
            // the icon, and the next step sets its label to "3".
            GetIconByEffect(effect).SetActive(turnsLeft > 0);

            if (GetIconByEffect(effect).activeSelf)
            {
                // The turn counter is the first TextMeshProUGUI under the icon, found even if it
                // is inactive.
                GetIconByEffect(effect).GetComponentInChildren<TextMeshProUGUI>(true).text = "" + turnsLeft;
            }
        }

        public void SetReflectiveShieldValue(float _reflectiveShield)
        {
            // The gauge is only updated while its object is active. The 25 passed to DiffCheck is
            // forwarded unchanged.
            if (reflectiveShieldFill.gameObject.activeSelf)
                reflectiveShieldFill.DiffCheck(_reflectiveShield, 25f);
        }
        /// <summary>
        /// Each listed effect maps to exactly one serialized icon field, so those fields must be
        /// assigned in the inspector before SetEffect uses them.
        /// </summary>
        public GameObject GetIconByEffect(BattleEffect effect)
        {
            GameObject go;
            switch (effect)
            {
                case BattleEffect.DEFENSE_LOWERED:
                    go = statusIcon_defenseLowered;
                    break;
                case BattleEffect.ORBITAL_SECURITY:
                    go = statusIcon_orbitalSecurity;
                    break;
                case BattleEffect.ELECTRIFIED:
                    go = statusIcon_electrified;
                    break;
                case BattleEffect.CONFUSION:
                    go = statusIcon_confusion;
                    break;
                case BattleEffect.FREEZED:
                    go = statusIcon_freezedParalysis;
                    break;
                case BattleEffect.BATTLE_PARALYZED:
                    go = statusIcon_triangulateParalyzed;
                    break;
                case BattleEffect.FALLBACKPOS:
                    go = statusIcon_fallbackPosition;
                    break;
                case BattleEffect.ADDITIONAL_TURN:
                    go = statusIcon_additionalTurns;
                    break;
                case BattleEffect.PROTECTION_COCOON:
                    go = statusIcon_cocoon;
                    break;
                case BattleEffect.PROTECTION_DEFENSE:
                    go = statusIcon_defense;
                    break;
                case BattleEffect.PROTECTION_REFLECT:
                    go = statusIcon_purpleShield;
                    break;
                case BattleEffect.BATTLE_MANDELBUG:
                    go = statusIcon_mandelbug;
                    break;
                case BattleEffect.BATTLE_AE_DEADLYLINK:
                    go = statusIcon_deadlyLink;
                    break;
                case BattleEffect.ATTACK_LOWERED:
                    go = statusIcon_attackLowered;
                    break;
                default:
                    go = new GameObject("StatusIcon");
                    break;
            }
            return go;
        }
    }
}
