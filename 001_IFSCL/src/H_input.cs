/*
 * Turns mouse and up to two touches into shared per-frame pointer state, and draws an optional
 * custom cursor. Each LateUpdate reads slot 0 and slot 1 from the touch at that index, or from
 * mouse button 0 or 1 when there is no usable touch. Positions are scaled by 1/Screen.width. From
 * these it keeps the press, hold, release, click and drag flags and deltas, detects a double tap
 * on slot 0, applies two-finger pinch zoom to H_camera.CurCamera, and updates the accelerometer
 * tilt. Results are static fields, so any script reading them in Update sees the previous frame's
 * LateUpdate. Awake sets the singleton and the intersection plane.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class H_input : MonoBehaviour
{
    #region fields
    public static H_input singletone;

    /// <summary>
    /// When true, OnGUI draws CursorTex at the mouse position, and Show_Cursor leaves the system
    /// cursor as it is.
    /// </summary>
    public bool Use_Own_Cursor;
    public Texture CursorTex;

    //for change input
    public static bool Invert_X_axis;
    public static bool Invert_Y_axis;
    public static bool Invert_Zoom;

    //for mention if mouse hover GUI
    public static bool OnGui;//if mouse down on GUI
    public static bool OverGui;//if mouse hover GUI

    //for mention if mouse double or single click
    public static bool DoubleClickTap;
    public static Vector2 DblTapFirst;
    static float dbltaptimer;

    public static Vector2   MMcoord;
    public static Vector2 Mouse_Move_delta;

    /// <summary>
    /// Per-slot flags. Down is true only on the press frame and Up only on the release frame.
    /// Downed is true on the frames in between, but is cleared on the press frame itself.
    /// </summary>
    public static bool[] Down = new bool[2];
    public static bool[] Up = new bool[2];
    public static bool[] Downed = new bool[2];//pressed
    public static bool[] Click = new bool[2];// short click without moving after
    public static bool[] Moving = new bool[2];//after mouse down and while still pressed it true

    /// <summary>
    /// Coordinates are pixels times DivMultiplayer. With a 1920-wide screen, pixel (960, 540)
    /// becomes (0.5, 0.28125); y is also divided by width, so both axes use the same unit.
    /// </summary>
    public static Vector2[] coord = new Vector2[2];
    public static Vector2[] start = new Vector2[2];
    public static Vector2[] final = new Vector2[2];
    public static Vector2[] delta = new Vector2[2];
    public static Vector2[] Frame_delta = new Vector2[2];

    private static Vector2[] prevframe = new Vector2[2];

    public static bool HideCursor;

    /// <summary>
    /// After the 0.15 dead zone, this is the raw acceleration x doubled and clamped to -1..1. With
    /// x = 0.05 the doubled value is 0.1, so the tilt is 0; with x = 0.6 it is 1.2, clamped to 1.
    /// </summary>
    public static float Accelerometr_Tilt; //result -1 .. +1 = minAngle..maxAngle
    public static bool Use_Accelerometr;

    /// <summary>
    /// The frame time in seconds, clamped to 0.001..0.05. A 0.1 s hitch counts as 0.05, so the 0.7
    /// s double-tap window can last longer in real time.
    /// </summary>
    public static float TF = 0.017f;
    static float PrevTime;

    static float RememberTouchesDst;

    public float PlaneIntersectHeight;
    public bool VerticalPlane;

    public static Plane intersPlane;
    public static Vector3[] PlaneIntersect = new Vector3[2];

    public static float DivMultiplayer;
    #endregion

    #region methods
    void LateUpdate()
    {
        DivMultiplayer = 1f / Screen.width;

        if (EventSystem.current != null)
        {
            OverGui = EventSystem.current.IsPointerOverGameObject();
        }

        // This uses realtimeSinceStartup, so Time.timeScale does not affect TF.
        TF = Time.realtimeSinceStartup - PrevTime;
        PrevTime = Time.realtimeSinceStartup;
        if (TF > 0.05f)
        {
            TF = 0.05f;
        }//0.05 - 20min
        else if (TF < 0.001f)
        {
            TF = 0.001f;
        }//0.001 - 100min


        // Mouse_Move_delta is the mouse motion since the last LateUpdate, in the same scaled units
        // as MMcoord.
        Vector2 delta_mmcoord = MMcoord;
        MMcoord = new Vector2(Input.mousePosition.x, Input.mousePosition.y) * DivMultiplayer;
        Mouse_Move_delta = MMcoord - delta_mmcoord;
        // The flag is cleared every frame, so DoubleClickTap is true for only one frame per
        // detected double tap.
        DoubleClickTap = false;
        if (dbltaptimer > 0)
        {
            dbltaptimer -= TF;
            if (dbltaptimer <= 0f)
            {
                dbltaptimer = 0;
            }
        }

        int tc = Input.touchCount;

		//проверка на прикосновение
        for (int i = 0; i < 2; i++)
        {
			// A value of -1 means this slot uses the mouse. That happens when there are fewer
			// touches than the slot index, or when the finger id is above 2.
			int fID = -1;
            if (i < tc)
            {
                fID = Input.touches[i].fingerId;
                if (fID > 2)
                {
                    fID = -1;
                }
                if (fID == 1)
                {
                    Moving[1] = false;
                    Click[1] = false;
                }
            }



            Click[i] = false;

            #region Mouse/touch
            // Touch phase and mouse button are OR'd, so a touch or the mouse button with the same
            // index can set the flag.
            if ((fID != -1 && Input.touches[i].phase == TouchPhase.Began) || Input.GetMouseButtonDown(i))
            {
                Down[i] = true;
            }
            else
            {
                Down[i] = false;
            }

            if ((fID != -1 && (Input.touches[i].phase == TouchPhase.Moved || Input.touches[i].phase == TouchPhase.Stationary)) || (Input.GetMouseButton(i) == true))
            {
                Downed[i] = true;
            }
            else
            {
                Downed[i] = false;
            }

            if ((fID != -1 && (Input.touches[i].phase == TouchPhase.Ended || Input.touches[i].phase == TouchPhase.Canceled)) || Input.GetMouseButtonUp(i))
            {
                Up[i] = true;
            }
            else
            {
                Up[i] = false;
            }
            #endregion

            //если тач
			if (fID != -1)
            {
                coord[i] = new Vector2(Input.touches[i].position.x, Input.touches[i].position.y) * DivMultiplayer;
            }
			else//если мышь
            {
                coord[i] = new Vector2(Input.mousePosition.x, Input.mousePosition.y) * DivMultiplayer;
            }

            #region обработка данных по типу проверки на нажатие палец/мышка
            if (Down[i])
            {
                //check gui
                if (EventSystem.current != null)
                {
                    OnGui = EventSystem.current.IsPointerOverGameObject();
                }

                // On the press frame Downed is forced false, so Down and Downed are never both
                // true in the same frame.
                Downed[i] = false;

                #region общие события от нажатия кнопкок - пока это обработка двойного нажатия
                if (i == 0)
                {
                    //max orbit time 0.7 sec
                    if (dbltaptimer <= 0)
                    {
                        dbltaptimer = 0.7f;
                        DblTapFirst = coord[i];
                    }
                    else
                    {
                        // The second press must land within 0.05 of the first on each axis, which
                        // is 96 px on a 1920-wide screen. Otherwise it starts a new 0.7 s window
                        // from the new point.
                        if (Mathf.Abs(DblTapFirst.x - coord[i].x) < 0.05f)
                        {
                            if (Mathf.Abs(DblTapFirst.y - coord[i].y) < 0.05f)
                            {
                                dbltaptimer = 0;
                                DoubleClickTap = true;
                            }
                            else//mouse goose too far
                            {
                                DblTapFirst = coord[i];
                                dbltaptimer = 0.7f;
                            }
                        }
                        else//mouse goose too far
                        {
                            DblTapFirst = coord[i];
                            dbltaptimer = 0.7f;
                        }
                    }
                }
                #endregion

                // The drag origin resets to the press point, so the deltas computed just below are
                // zero on the press frame.
                prevframe[i] = start[i] = coord[i];
                Frame_delta[i] = delta[i] = new Vector2(0, 0);

                Moving[i] = false;
                Click[i] = false;

                // delta runs from the current point back to the start, which is opposite to the
                // drag direction. Frame_delta is the motion since the last frame, in the drag
                // direction.
                delta[i] = start[i] - coord[i];
                Frame_delta[i] = coord[i]-prevframe[i];
                prevframe[i] = coord[i];
            }
            else
            if (Downed[i])
            {
                delta[i] = start[i] - coord[i];
                Frame_delta[i] = coord[i] - prevframe[i];
                prevframe[i] = coord[i];
                // Any nonzero offset from start sets Moving. It then stays true until the release
                // or the next press, even if the pointer returns to the start.
                if (delta[i] != Vector2.zero)
                {
                    Moving[i] = true;
                }
            }
            else
            if (Up[i])
            {
                // A release counts as a click unless the pointer moved while held or another
                // script sets Moving.
                if (Moving[i] == false)
                {
                    Click[i] = true;
                    final[i] = coord[i];
                }
                Moving[i] = false;
                Downed[i] = false;

            }
            #endregion
        }

        //zoom
        if (tc > 0)
        {
            #region получение базового расстояния между пальцами
            // The baseline is taken on the second finger's press frame, so the first pinch frame
            // compares against where both fingers began.
            if (Down[1])
            {
                RememberTouchesDst = H_math.FindDistance2D(coord[0], coord[1]);
            }
            #endregion

            #region обработка зума в зависимости от нажатия
            if (Downed[0] && Downed[1])
            {
                float new_dst = H_math.FindDistance2D(coord[0], coord[1]);
                if (!H_camera.CurCamera.LockCameraControl)
                {
                    // Example: if the stored value is 0.3 and the new one is 0.25, then 0.05 × 1.5
                    // × Zoom_speed is added to Zoom, or subtracted when Invert_Zoom is set.
                    if (Invert_Zoom)
                        H_camera.CurCamera.Zoom -= (RememberTouchesDst - new_dst) * 1.5f * H_camera.CurCamera.Zoom_speed;
                    else
                        H_camera.CurCamera.Zoom += (RememberTouchesDst - new_dst) * 1.5f * H_camera.CurCamera.Zoom_speed;
                }
                // The baseline is updated even while LockCameraControl is set, so unlocking
                // mid-pinch does not cause a jump in zoom.
                RememberTouchesDst = new_dst;
            }
            #endregion
        }

        #region Accelerometr
        if (Use_Accelerometr)
        {
            float tempAccel = Input.acceleration.x * 2; //из -1 .. +1 = minAngle..maxAngle
            if (Mathf.Abs(tempAccel) > 0.15f)
            {
                Accelerometr_Tilt = Mathf.Clamp(tempAccel, -1f, 1f);
            } else
            {
                Accelerometr_Tilt = 0f;
            }
        }
        #endregion
    }

    void OnGUI()
    {
        if (Use_Own_Cursor && !HideCursor)
        {
            Vector3 mp = Input.mousePosition;
            // GUI coordinates measure y from the top, while Input.mousePosition measures it from
            // the bottom. Screen.height - y converts between them.
            GUI.Label(new Rect(mp.x, Screen.height - mp.y, CursorTex.width, CursorTex.height), CursorTex);
        }
    }
	#endregion

    #region static methods
    public static void Set_Use_Accelerometr(bool Set)
    {
        // The choice is saved under the PlayerPrefs key "Acceler" as 1 or 0. Turning it off also
        // zeroes the tilt so readers stop seeing a stale value.
        PlayerPrefs.SetInt("Acceler", Set ? 1 : 0);
        Use_Accelerometr = Set;

        if (!Use_Accelerometr)
            Accelerometr_Tilt = 0.0f;
    }

    public void Toggle_Use_Accelerometr()
    {
        Set_Use_Accelerometr(!Use_Accelerometr);
    }

    public static void Hide_Cursor()
    {
        Cursor.visible = false;
        HideCursor = true;
    }

    public static void Show_Cursor()
    {
        if (singletone == null)
        {
            // If Awake has not run yet, this finds the component on the GameObject named "H_core".
            singletone = GameObject.Find("H_core").GetComponent<H_input>();
        }
        HideCursor = false;
        // The system cursor is shown again only when no custom cursor is in use; HideCursor alone
        // is enough to re-enable the custom one.
        if (!singletone.Use_Own_Cursor && (!Cursor.visible))
        {
            Debug.Log("Cursor.visible set to true");
            Cursor.visible = true;
        }
    }

    private void Awake()
    {
        // The plane is built once here from the inspector values. It has normal forward through z
        // = PlaneIntersectHeight, or normal up through y = PlaneIntersectHeight.
        singletone = this;
        if (VerticalPlane)
        {
            intersPlane = new Plane(Vector3.forward, new Vector3(0, 0, PlaneIntersectHeight));
        }
        else
        {
            intersPlane = new Plane(Vector3.up, new Vector3(0, PlaneIntersectHeight, 0));
        }
    }
    #endregion
}
