using UnityEngine;
using UnityEngine.UI;
namespace IFSCL
{
    public class BossChancesWidget : MonoBehaviour
    {
        // Identifies the kind of boss the widget represents
        public BossType bossType;
        // Holding the widget as a whole
        public CanvasGroup canvasGroup;
        // Shortcut to the text (name of the boss) of the widget
        public Text nameField;
        // Shortcut to the text (a number, the current chance of apparition) of the widget
        public Text chancesValueField;
        // Shortcut to the image (the half ring around the chance value) of the widget
        public Image chancesValueFill;

        /// <summary>
        /// Shared by every widget and read only when UpdateValues runs, so changing a flag does not
        /// redraw until the next update.
        /// </summary>
        public static bool couldVirtXanafiedLW = false;
        public static bool meduse_couldSpawn = false;
        public static bool gardien_couldSpawn = false;
        public static bool polyClone_couldSpawn = false;

        public void Awake()
        {
            var boss = bossType;
            switch (boss)
            {
                case BossType.xanafiedLw: nameField.text = "Xana.Lw"; break;
                case BossType.meduse: nameField.text = "Meduse"; break;
                case BossType.gardien: nameField.text = "Guardian"; break;
                case BossType.clonePolymorphe: nameField.text = "Polyclone"; break;
            }
        }
        public void Start()
        {
            // Starts every widget at 0% with its dimming taken from the current flags.
            UpdateValues(0, 0, 0, 0);
        }
        // Modify the chances values of the boss held by this widget
        public void UpdateValues(int _chancesXanafiedLw, int _chancesMeduse, int _chancesGardien, int _chancesClonePolymorphe)
        {
            // Each widget picks its own boss's chance out of the four passed in and ignores the
            // rest; an unlisted type leaves the widget unchanged.
            switch (bossType)
            {
                case BossType.xanafiedLw:
                    SetRed(!couldVirtXanafiedLW);
                    UpdateValueContinue(_chancesXanafiedLw);
                    break;


                case BossType.meduse:
                    SetRed(!meduse_couldSpawn);
                    UpdateValueContinue(_chancesMeduse);
                    break;


                case BossType.gardien:
                    SetRed(!gardien_couldSpawn);
                    UpdateValueContinue(_chancesGardien);
                    break;


                case BossType.clonePolymorphe:
                    SetRed(!polyClone_couldSpawn);
                    UpdateValueContinue(_chancesClonePolymorphe);
                    break;


                default:
                    break;
            }
        }
        /// <summary>
        /// Despite the name, this only dims the widget to 30% opacity while the boss cannot appear;
        /// it never recolours anything.
        /// </summary>
        public void SetRed(bool onOff)
        {
            if (onOff) canvasGroup.alpha = 0.3f;
            else canvasGroup.alpha = 1f;
        }
        /// <summary>
        /// Chance is counted in steps out of 6, so 3 shows "50%" and fills half the ring. The
        /// percentage is floored and clamped to 0–100, but the fill amount is not clamped here.
        /// </summary>
        public void UpdateValueContinue(int a) { chancesValueField.text = Mathf.Clamp(Mathf.Floor(a / 6f * 100f), 0f, 100f).ToString() + "%"; chancesValueFill.fillAmount = a / 6f; }
    }
}
