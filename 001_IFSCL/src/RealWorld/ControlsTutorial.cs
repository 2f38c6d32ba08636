/*
 * Shows one tutorial message centred at the top of the screen and fades it in or out. Other code
 * sets the text with setMessage and the wanted visibility with setShowMsg, and OnGUI moves the
 * text alpha toward that state on every GUI pass.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class ControlsTutorial : MonoBehaviour
    {
        string message = "";
        bool showMsg;

        int w = 550;    // масштаб по ширине

        int h = 100;    // масштаб по высоте

        Rect textArea  ;
        GUIStyle style;
        Color textColor;


        void Awake()
        {


            style = new GUIStyle();
            style.alignment = TextAnchor.MiddleCenter;
            style.fontSize = 36;
            style.wordWrap = true;
            textColor = Color.white;
            textColor.a = 0;
            // Centred from the screen width read once at Awake, using integer division: a 1920 px
            // screen gives x = (1920 - 550) / 2 = 685. A later change of resolution does not move
            // the box.
            textArea = new Rect((Screen.width - w) / 2, 0, w, h);

        }

        void Update()
        {
          

        }

        void OnGUI()
        {
            // Alpha moves by 0.5 × deltaTime on each OnGUI call, up while the message is shown and
            // down while it is hidden. The text starts fully transparent.
            if (showMsg)
            {
                if (textColor.a <= 1.0f)
                    textColor.a += 0.5f * Time.deltaTime;
            }
            else
            {
                if (textColor.a > 0)
                    textColor.a -= 0.5f * Time.deltaTime;
            }

            style.normal.textColor = textColor;


            GUI.Label(textArea, message, style);
        }

        public void setShowMsg(bool show)
        {
            showMsg = show;
        }

        public void setMessage(string msg)
        {
            message = msg;
        }
    }
}
