/*
 * Shows a date and countdown panel whose look follows a colour type. SetColor passes the colour to
 * the lab matrix, then applies the matching colour reference to the texts, outlines, background
 * and animation. It also picks the looping animation sprite and state. SetupDate and InitDate only
 * rewrite the date text, either from given numbers or from the colour type.
 */
#region Using Directives

using IFSCL.RealWorld;
using SpriteColorFX;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace IFSCL.Programs
{
    public class FFenlerenPrefab : FContentPrefab
    {
        public Text decomptesec;
        public Text decomptemsec;
        public Text date;
        public Text pointsTXT;
        public Image terre;
        public Image fond;
        public Sprite basePic;

        public float secondes;
        public float milisecondes;

        public Animator MainAnm;
        public SpriteColorShiftRadial_fenleren rd;
        public AudioSource fenlerenBoucle;

        public bool stopByDebug;

        public Sprite basePic_defa;
        public Sprite basePic_enha;
        public Sprite basePic_neur;

        public Image animPic;
        public GameObject animNormal;
        public GameObject animGlitch;
        public Animator animator;

        public void SetupDate(int day, int month, int year)
        {
            // Pads to a two-digit day and month and a four-digit year, so 6, 6, 1994 becomes "06 /
            // 06 / 1994".
            date.text = string.Format("{0:00} / {1:00} / {2:0000}", day, month, year);
        }

        public void SetColor(RvColorType _color, bool direct)
        {
            LabLocManager.instance.SetMatrixColor(_color, direct);

            Color32 col = Color.white;
            RvColorREF colorRef = RvColorList.GetREF(_color, false);
            // Grey is the only colour that shows the glitch animation, and the glitch and normal
            // objects are always set to opposite states.
            animGlitch.SetActive(_color == RvColorType.grey ? true : false);
            animNormal.SetActive(_color == RvColorType.grey ? false : true);
            date.color = colorRef.texte;
            col = colorRef.texteOutline;
            terre.color = colorRef.terre;
            fond.color = colorRef.fond;
            terre.color = colorRef.terre;
            // Only the three listed RvAnim values change the sprite, so any other value keeps the
            // sprite that was already shown.
            switch (colorRef.animName)
            {
                case RvAnim.defa:
                    animPic.sprite = basePic_defa;
                    break;
                case RvAnim.enha:
                    animPic.sprite = basePic_enha;
                    break;
                case RvAnim.neura:
                    animPic.sprite = basePic_neur;
                    break;
            }

            // The state name is built from the enum name, e.g. "fenlerenBoucle_enha", so the Animator
            // must contain a state for each RvAnim value.
            if (animator.gameObject.activeInHierarchy)
            {
                animator.Play("fenlerenBoucle_" + colorRef.animName.ToString());
            }

            // Grey switches on the radial colour shift with zero strength and fixed noise
            // settings, while other colours leave the effect's current settings alone.
            if (colorRef.rvColor == RvColorType.grey)
            {
                rd.enabled = true;
                rd.strength = 0f;
                rd.noiseAmount = 0.15f;
                rd.noiseSpeed = 0.5f;
            }

            // All four texts share the outline colour from texteOutline, and each one needs an
            // Outline component on the same object.
            date.GetComponent<Outline>().effectColor = col;
            decomptesec.GetComponent<Outline>().effectColor = col;
            decomptemsec.GetComponent<Outline>().effectColor = col;
            pointsTXT.GetComponent<Outline>().effectColor = col;
        }

        public void InitDate(RvColorType _color)
        {
            // Orange and blue show fixed dates, and every other colour shows the day, month and
            // year of TimeManager.ABSTRACT_TIME.
            if (_color == RvColorType.orange)
            {
                date.text = string.Format("{0:00} / {1:00} / {2:0000}", 6, 6, 1994);
            }
            else if (_color == RvColorType.blue)
            {
                date.text = string.Format("{0:00} / {1:00} / {2:0000}", 9, 10, 2001);
            }
            else
            {
                date.text = string.Format("{0:00} / {1:00} / {2:0000}",
                    TimeManager.ABSTRACT_TIME.dateTime.Day, TimeManager.ABSTRACT_TIME.dateTime.Month,
                    TimeManager.ABSTRACT_TIME.dateTime.Year);
            }
        }
    }
}
