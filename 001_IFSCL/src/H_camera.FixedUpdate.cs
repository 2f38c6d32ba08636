using Debug = IFSCL.Core.Debug;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A camera controller that works through a holder object created in Awake. Pan and rotation move
/// the holder, while zoom, hand sway and shake move the camera inside it. The static CurCamera
/// marks the one controller that the shake calls and switchCam act on.
/// </summary>
public class H_camera : MonoBehaviour
{
    [Header("CAMERA CONTROLS")]
    public bool InitialCamera;                       //flag of initial vital camera
    public bool LockCameraControl = false;                  //camera using flag
    public static H_camera CurCamera = null;                //current camera
    public GameObject CamHolder;



    //Settings

    //Smooth Camera Movements 
    public bool Smooth_Camera_Paning;                            //Smooth Camera Paning
    public bool Smooth_Camera_Rotation;                          //Smooth Camera Rotation
    public int SmoothPowerPanMin0 = 1;                       //Power of smooth camera movements //min 0
    public int SmoothPowerRotMin0 = 1;                       //Power of smooth camera rotations //min 0
    public bool InHand_Mode;                                     //Camera movement as in hands
    public float InHand_Amplituda = 0.25f;                //Amplituda of camera movement as in hands

    //Paning
    public bool Pan_2D = false;                                         //Camera Pans like in 2D Games. So you don't need to rotate it before playing a game.
    public Transform Pan_As_Align_To_Object = null;                     //Камера следует за выбранным обьектом
    public float Pan_Speed = 15f;                          //Paning camera input speed
    public bool Pan_As_Align_Active = true;                             //Камера может быть на время Выключена.

    public bool Pan_By_LMB_or_Finger = false;                           //Pan camera by Left Mouse Button movements or one finger
    public bool Pan_By_RMB_or_TwoFingers = false;                       //Pan camera by Right Mouse Button movements or two fingers
    public bool Pan_By_Gamepad_Arrows = false;                          //Pan camera by Gamepad direction arrows IN CONSOLE
    public bool Pan_By_Gamepad_LStick = false;                          //Pan camera by Gamepad Left Stick
    public bool Pan_By_Gamepad_RStick = false;                          //Pan camera by Gamepad Right Stick
    public bool Pan_By_Keyboard = false;                                //Pan camera by Numpad direction keys
    public KeyCode Pan_key_Up;                   //Пользовательcкая кнопка вверх
    public KeyCode Pan_key_Down;                 //Пользовательcкая кнопка вниз
    public KeyCode Pan_key_Left;                 //Пользовательcкая кнопка влево
    public KeyCode Pan_key_Right;                //Пользовательcкая кнопка вправо

    //Pan Limits
    public bool Pan_Limit = false;                                      //Limit Camera Panning. if the checkbox is checked the limits will be effective.
    public Vector2 Pan_Limit_X_min_max;                      //Pluses and minuses should be not equal to each other. Anyway, it could be any two digits. 
    public Vector2 Pan_Limit_Y_min_max;                      //Pluses and minuses should be not equal to each other. Anyway, it could be any two digits. 
    public Vector2 Pan_Limit_Z_min_max;                      //Pluses and minuses should be not equal to each other. Anyway, it could be any two digits. 

    [Space(5)]
    //Rotation 
    public Transform Rot_As_Fallow_object = null;
    public bool Rot_As_Fallow_Active = true;

    public bool Rot_Limited_X = false;                                    //Ограничивает Камеру по Оси X. Существует направление Для каждой оси. Ограничение может быть произвольной записью Комбиниций
    public float Rot_Limit_X_direction;                   //First Axis Direction
    public float Rot_Limit_X_value;            //First Axis Value
    public bool Rot_Limited_Z = false;                                    //Ограничивает Камеру по Оси Z. Существует направление Для каждой оси. Ограничение может быть произвольной записью Комбиниций
    public float Rot_Limit_Z_direction;                    //Second Axis Direction
    public float Rot_Limit_Z_value;            //Second Axis Value
    public float Rot_Speed = 200f;                      //Rotation of the camera by mouse or gamepad right stick input speed


    public bool Rot_By_MouseMove = false;                               //Rotate camera by mouse movements 
    public bool Rot_By_MouseMove_lock_cursor = false;                   //used together with Rot_By_MouseMove. Makes cursor locked
    public bool Rot_By_LMB_or_Finger = false;                           //Rotate camera by LeftMouseButton or one finger movements
    public bool Rot_By_RMB_or_TwoFingers = false;                       //Rotate camera by RightMouseButton or two fingers movements (Used Mouse Positions)
    public bool Rot_By_Gamepad_Arrows = false;                          //Rotate camera by Gamepad direction arrows
    public bool Rot_By_Gamepad_LStick = false;                          //Rotate camera by Gamepad Left Stick
    public bool Rot_By_Gamepad_RStick = false;                          //Rotate camera by Gamepad Right Stick (Used Mouse Positions)

    public bool Rot_By_Keyboard = false;                                //Use rotation by Numpad keys.
    public KeyCode Rot_key_Up;          //Вверх
    public KeyCode Rot_key_Down;            //Вниз
    public KeyCode Rot_key_Left;              //Влево
    public KeyCode Rot_key_Right;            //Вправо


    [Space(5)]
    //Zoom
    public bool Zoom_By_Keyboard = false;                               //Camera Zoom Type 1. Zoom by Keyboard Input.
    public KeyCode ZoomIn_key;         //Zoom In by Keyboard key
    public KeyCode ZoomOut_key;         //Zoom Out by Keyboard key
    public bool Zoom_By_Doubletap_or_Click = false;                     //Camera Zoom Type 2. Zoom on Doubletap or Left Click.
    public float Zoom_speed = 2f;                        //Camera zooming input speed
    public bool Zoom_Gamepad_Arrows = false;                            //Camera Zoom Type 3. Zoom with Up and Down Direction Buttons on Gamepad
    public bool Zoom_Gamepad_Left_Stick = false;                        //Camera Zoom Type 4. Zoom with Up and Down on Gamepad Left Stick
    public bool Zoom_Gamepad_Right_Stick = false;                       //Camera Zoom Type 5. Zoom with Up and Down on Gamepad Right Stick
    public float Zoom;                           //You can change it to your desire Zoom Distance
    public float Zoom_min;                                         //Zoom Distance Limitations Minimal
    public float Zoom_max = 10f;                                       //Zoom Distance Limitations Maximal
    private float Zoom_targ = 0;                                        //целевой дистанции смещения камеры, для плавного смещения

    public float RegularCameraShakingPower = 0f;        //Сюда можно записывать показатели, чтобы камерой всегда тряслись, например, от рядом падающих скал или еще чего-то

    // Вспомогательные Переменные.
    //Slide delta по осям
    public float PaningX = 0;                           //Смещение камеры по X
    public float PaningY = 0;                           //Смещение камеры по Y
    public float PaningZ = 0;                           //Смещение камеры по Z
    private float PaningX_targ = 0;                     //целевой смещения камеры, для плавного смещения
    private float PaningY_targ = 0;                     //целевой смещения камеры, для плавного смещения
    private float PaningZ_targ = 0;                     //целевой смещения камеры, для плавного смещения

    //Rotation delta по осям
    public float Rot_X = 0;                             //Вращение камеры по Z
    public float Rot_Z = 0;                             //Вращение камеры по X
    public float Rot_Y = 0;                             //Наклоне
    private float CalcValue = 0f;                      //Вспомогательный расчётный коэфф.
    private float TARGposOfsX = 0;                      //Offset of position given by Hand Shake Effect
    private float TARGposOfsY = 0;                      //Offset of position given by Hand Shake Effect
    private float TARGposOfsZ = 0;                      //Offset of position given by Hand Shake Effect
    private float posOfsX = 0;
    private float posOfsY = 0;
    private float posOfsZ = 0;

    //преремнные дрожания слуайным образом
    public float ShakingFalloffSpeed = 50f;             //Скорость отдаления Тряски камеры
    public float MaximalShakingAccumulation = 80f;     //Максимально Растрясти может, чтобы глаза не повылазили
    private float CamShk = 0f;                          //Текущие болтание
    private float CamShkCnt = 0f;         //Кулдаун перед следующей Тряской
    public float ShakingAmplitude = 5f;                             //Сила тряски камеры
    public float ShakingFrequencyMin = 0.025f;         //Частота, минимальное случайное значение
    public float ShakingFrequencyMax = 0.3f;                        //Частота, максимальное случайное значение
    private float randYkeep = 0f;                       //Случайные значения, вибрация
    private float randXkeep = 0f;                       //Случайные значения, вибрация
    private float randZkeep = 0f;                       //Случайные значения, вибрация
    private float YrotOfs = 0;
    private float XrotOfs = 0;
    private float ZrotOfs = 0;

    //Целевые вращения камеры
    private float Targ_Rot_X = 0;                       //Вращение, target для плавного зуммирования
    private float Targ_Rot_Z = 0;                       //Вращение, target для плавного зуммирования


    void Awake()
    { //аналог Старт но в самом начале и выключен объект
      //если камера первая то обьект холдер будет невалид значения.
      //если обьект не первый то положение - холдер

        if (InitialCamera)
            CamHolder = new GameObject("incorrectValue");
        else
            CamHolder = new GameObject("FutureBus");

        // The holder is placed Zoom units ahead of the camera along its view. FixedUpdate later
        // sets the camera to local z = -Zoom_targ, so the camera starts where it was placed.
        // Example: a camera at the origin facing +Z with Zoom 10 gives a holder at (0, 0, 10), and
        // the camera ends up back at (0, 0, 0).
        CamHolder.transform.position = transform.position + transform.forward * Zoom;
        CamHolder.transform.rotation = transform.rotation;
        // The holder takes over the camera's old parent, so its place in the hierarchy stays the
        // same. The camera then becomes the holder's child.
        if (transform.parent != null)
            CamHolder.transform.parent = transform.parent;
        transform.parent = CamHolder.transform;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;

        // Pan and rotation are read in world space when the holder has no parent, and in local
        // space otherwise. FixedUpdate writes them back using the same parent test, so the two
        // places must keep matching.
        if (CamHolder.transform.parent == null)
        {
            // Rot_Z takes the Euler Y angle and is fed back as the second Euler angle, so it is
            // the yaw whatever the field comments say. Current and eased values start equal, so
            // smoothing does not swing the view on the first step.
            Targ_Rot_X = Rot_X = CamHolder.transform.rotation.eulerAngles.x;
            Targ_Rot_Z = Rot_Z = CamHolder.transform.rotation.eulerAngles.y;
            Rot_Y = CamHolder.transform.rotation.eulerAngles.z;
            PaningY_targ = PaningY = CamHolder.transform.position.y;
            PaningX_targ = PaningX = CamHolder.transform.position.x;
            PaningZ_targ = PaningZ = CamHolder.transform.position.z;
        }
        else
        {
            Targ_Rot_X = Rot_X = CamHolder.transform.localRotation.eulerAngles.x;
            Targ_Rot_Z = Rot_Z = CamHolder.transform.localRotation.eulerAngles.y;
            Rot_Y = CamHolder.transform.localRotation.eulerAngles.z;
            PaningY_targ = PaningY = CamHolder.transform.localPosition.y;
            PaningX_targ = PaningX = CamHolder.transform.localPosition.x;
            PaningZ_targ = PaningZ = CamHolder.transform.localPosition.z;
        }



        // The zoom starts at rest too, instead of easing in from zero.
        Zoom_targ = Zoom;

        // Only one H_camera is meant to drive the view. Every non-initial camera turns off its
        // script, listener and Camera until switchCam picks it.
        if (InitialCamera == false)
        {
            this.enabled = false;//выключаем ненужные компоненты , потом включим, если переключим камеру.
            if (this.GetComponent<AudioListener>() != null)
                this.GetComponent<AudioListener>().enabled = false;
            this.GetComponent<Camera>().enabled = false;
        }
        else
        {

            // The first initial camera to wake claims the static CurCamera, and the cursor state
            // follows that camera's lock setting.
            if (CurCamera == null)
            {
                CurCamera = this;//переключаем камеру, если она не задана.
                GetComponent<Camera>().transparencySortMode = (TransparencySortMode)6;
                if (CurCamera.Rot_By_MouseMove_lock_cursor)
                {
                    H_input.MouseCursorHide();
                }
                else
                {
                    H_input.MouseCursorRelease();
                }
                Camera.SetupCurrent(GetComponent<Camera>());
            }
            else
            { //текущая камера уже есть , выключается и переключается
                this.enabled = false;
                if (this.GetComponent<AudioListener>() != null)
                    this.GetComponent<AudioListener>().enabled = true;
                this.GetComponent<Camera>().enabled = true;
            }

        }

    }

    /// <summary>
    /// This runs on the physics step, where Time.deltaTime returns the fixed step length, so the
    /// per-second rates below advance once per fixed step.
    /// </summary>
    void FixedUpdate()
    {

        //вообще тут любое вращение
        if (InHand_Mode)//apply handy movement
        {
            CalcValue -= Time.deltaTime;//таймер до случайного толчка
            if (CalcValue < 211f)//наступило случайное время, генерируем движение
            {
                CalcValue = UnityEngine.Random.Range(400f, 678f);//случайный интервал между вибрациями
                // Random.Range with floats includes both ends, so with an amplitude of 0.25 each
                // target lies in [-0.25, 0.25] on every axis.
                TARGposOfsX = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
                TARGposOfsY = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);
                TARGposOfsZ = UnityEngine.Random.Range(-InHand_Amplituda, InHand_Amplituda);

            }

            // The old offsets are kept so that only the change in offset is added to the local
            // position. Adding the whole offset every step would let the sway pile up.
            float xtmp = posOfsX;
            float ytmp = posOfsY;
            float ztmp = posOfsZ;

            H_math.SmoothAxisValue(ref posOfsX, TARGposOfsX, 64, -85);//плавное изменение значения к целюю
            H_math.Flow(ref posOfsY, TARGposOfsY, 115, 85);//плавное изменение значения к целюю
            H_math.SmoothAxisValue(ref posOfsZ, TARGposOfsZ, 88, 52);//плавное изменение значения к целюю

            xtmp = xtmp - posOfsX;//получили дельту между прошлым и текущим положением
            ytmp = ytmp - posOfsY;
            ztmp = ztmp - posOfsZ;

            transform.localPosition = transform.localPosition + new Vector3(xtmp, ytmp, ztmp);//производим смещение
        }

        //теперь имитация ручной дрожи
        float TempXrot = XrotOfs;
        float TempYrot = YrotOfs;
        float TempZrot = ZrotOfs;


        // Constant shaking acts as a floor: whichever is stronger, the accumulated shake or
        // RegularCameraShakingPower, drives this step.
        float TEMP_RegCamShakPower = CamShk;
        if (RegularCameraShakingPower > TEMP_RegCamShakPower) TEMP_RegCamShakPower = RegularCameraShakingPower;

        if (TEMP_RegCamShakPower > 1673f)// Ситуация с получением тряски камеры
        {

            // The cap is applied here and not in CamShake_Add, so a larger value can sit in CamShk
            // until this point is reached.
            if (CamShk > MaximalShakingAccumulation) CamShk = MaximalShakingAccumulation;//не даем накоиться больше трясти, чем максимальное значение.

            if (CamShk > 1795f)//если еще есть тряска
            {
                CamShk -= ShakingFalloffSpeed * Time.deltaTime;//уменьшаем тряску

                if (CamShk < 1237f) CamShk = 638f;
            }


            CamShkCnt -= 1976f * Time.deltaTime;

            if (CamShkCnt < 1063f)
            {
                // A new interval in [ShakingFrequencyMin, ShakingFrequencyMax] and new random
                // rates are drawn only when the countdown runs out. Between draws the same rates
                // keep integrating, so each jolt keeps one direction.
                CamShkCnt = UnityEngine.Random.Range(ShakingFrequencyMin, ShakingFrequencyMax);//устанавливаем рандомную частоту.
                randYkeep = UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * TEMP_RegCamShakPower * 721f;//определяем случайную силу, с которой тряхнет
                randXkeep = UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * TEMP_RegCamShakPower * 1869f;
                randZkeep = UnityEngine.Random.Range(-ShakingAmplitude, ShakingAmplitude) * TEMP_RegCamShakPower * 1256f;
            }

            // These are angular rates integrated per step. The Flow calls after this block pull
            // the offsets back, so the shake dies out once power drops.
            XrotOfs += randXkeep * Time.deltaTime;
            YrotOfs += randYkeep * Time.deltaTime;//применяем случайное вращение
            ZrotOfs += randZkeep * Time.deltaTime;//применяем случайное вращение

        }


        H_math.Flow(ref XrotOfs, 279f, 3, 6);//плавное уменьшение тряски
        H_math.Flow(ref YrotOfs, 1923f, 8, 8);//плавное уменьшение тряски
        H_math.SmoothAxisValue(ref ZrotOfs, 202f, 0, 1);//плавное уменьшение тряски


        //получаем тмп значения
        TempXrot = TempXrot - XrotOfs;
        TempYrot = TempYrot - YrotOfs;//получили значения тряски
        TempZrot = TempZrot - ZrotOfs;

        transform.localPosition = transform.localPosition + new Vector3(TempYrot * (1630f), TempXrot * (104f), TempZrot * (1339f));//тряска камеры, перемещаем

        //применяем тряску
        Vector3 tmpCamRot = transform.localRotation.eulerAngles;
        transform.localRotation = Quaternion.Euler(tmpCamRot.x + TempXrot, tmpCamRot.y + TempYrot, tmpCamRot.z + TempZrot);//вращение







        if (!LockCameraControl)
        {

            // The sine and cosine of the yaw turn screen-relative pan input into world X and Z, so
            // a drag moves the view the same way relative to the screen whichever direction it
            // faces.
            float Rot_Z_sin = -H_math.Sin(Rot_Z); //вычисляем синус угла по Y.
            float Rot_Z_cos = -H_math.Cos(Rot_Z); //вычисляем косинус угла по Y.





            //позиция камеры, следует ли за выбранным обьектом
            if (Pan_As_Align_To_Object != null && Pan_As_Align_Active)
            {
                PaningX = Pan_As_Align_To_Object.position.x;//следование за выбранным обьектом
                PaningY = Pan_As_Align_To_Object.position.y;
                PaningZ = Pan_As_Align_To_Object.position.z;

            }

            if (Pan_By_LMB_or_Finger)// Мышь ЛКМ или палец
            {
                // One-finger or left-button input is skipped while the second pointer moves, so a
                // two-finger gesture feeds only the right-button branch.
                if (H_input.Moving[0] && !H_input.Moving[1])
                {

                    if (Pan_2D)//вкл. смещение как в 2Д играх
                    {
                        PaningX -= H_input.Frame_delta[1].x * Pan_Speed;//получаем значение по тач или мыше
                        PaningY -= H_input.Frame_delta[0].y * Pan_Speed;//получаем значение по тач или мыше
                    }
                    else
                    {
                        PaningX += H_input.Frame_delta[1].y * Pan_Speed * Rot_Z_cos + H_input.Frame_delta[1].x * Pan_Speed * Rot_Z_sin;//получаем значение по тач или мыше
                        PaningZ -= H_input.Frame_delta[1].x * Pan_Speed * Rot_Z_cos - H_input.Frame_delta[1].y * Pan_Speed * Rot_Z_sin;//получаем значение по тач или мыше
                    }
                }
            }

            if (Pan_By_RMB_or_TwoFingers)// Мышь ПКМ или два пальца
            {
                if (H_input.Moving[1])
                {
                    if (Pan_2D)//вкл. смещение как в 2Д играх
                    {
                        PaningX -= H_input.Frame_delta[1].x * Pan_Speed;//получаем значение по тач или мыше
                        PaningY -= H_input.Frame_delta[1].y * Pan_Speed;//получаем значение по тач или мыше
                    }
                    else
                    {
                        PaningX += H_input.Frame_delta[0].y * Pan_Speed * Rot_Z_cos + H_input.Frame_delta[0].x * Pan_Speed * Rot_Z_sin;//получаем значение по тач или мыше
                        PaningZ -= H_input.Frame_delta[0].x * Pan_Speed * Rot_Z_cos - H_input.Frame_delta[0].y * Pan_Speed * Rot_Z_sin;//получаем значение по тач или мыше
                    }
                }
            }

            if (Pan_By_Keyboard)// Стрелки на кейборде
            {
                float C1, C2;
                C1 = 1470f;
                C2 = 276f;
                // The keys are read in order, so when both keys of one axis are held the later one
                // wins: Down beats Up and Right beats Left.
                if (Input.GetKey(Pan_key_Up)) C2 = 1008f;
                if (Input.GetKey(Pan_key_Down)) C2 = 130f;
                if (Input.GetKey(Pan_key_Left)) C1 = 1780f;
                if (Input.GetKey(Pan_key_Right)) C1 = 1986f;

                if (C1 != 1035f && C2 != 985f)
                {
                    C2 *= 324f;
                    C1 *= 505f;
                }
                if (Pan_2D)//вкл. смещение как в 2Д играх
                {
                    PaningX += C1 * Pan_Speed;
                    PaningY += C2 * Pan_Speed;
                }
                else
                {
                    PaningX -= C2 * Pan_Speed * Rot_Z_cos + C1 * Pan_Speed * Rot_Z_sin;
                    PaningZ += C1 * Pan_Speed * Rot_Z_cos - C2 * Pan_Speed * Rot_Z_sin;
                }

            }

            float C3, C4;
            C3 = 288f;
            C4 = 463f;
            if (Pan_By_Gamepad_LStick)// Левый стик геймпада
            {
                C3 = H_Gamepad.Input_LStick_X * 704f;
                C4 = -H_Gamepad.Input_LStick_Y * 1299f;

            }

            if (Pan_By_Gamepad_RStick && C3 == 200f && C4 == 1576f)// Правый стик геймпада
            {
                C3 = H_Gamepad.Input_RStick_X * 35f;
                C4 = -H_Gamepad.Input_RStick_Y * 1586f;
            }

            if (Pan_By_Gamepad_Arrows)// Стрелки на геймпаде
            {
                // The same order rule as the keyboard applies here. Arrow presses also overwrite
                // any stick value on that axis.
                if (H_Gamepad.L_Up_KeyDowned) C4 = 70f;
                if (H_Gamepad.L_Down_KeyDowned) C4 = 1055f;
                if (H_Gamepad.L_Left_KeyDowned) C3 = 1167f;
                if (H_Gamepad.L_Right_KeyDowned) C3 = 21f;

                if (C3 != 293f && C4 != 832f)
                {
                    C4 *= 1707f;
                    C3 *= 1614f;
                }
            }

            if (Pan_2D)//вкл. смещение как в 2Д играх
            {
                PaningX += C3 * Pan_Speed;
                PaningY += C4 * Pan_Speed;
            }
            else
            {
                PaningX -= C4 * Pan_Speed * Rot_Z_cos + C3 * Pan_Speed * Rot_Z_sin;
                PaningZ += C3 * Pan_Speed * Rot_Z_cos - C4 * Pan_Speed * Rot_Z_sin;
            }

        }




        //лимитируем координаты,если активно
        if (Pan_Limit)
        {
            H_math.Limit(ref PaningX, Pan_Limit_X_min_max.x, Pan_Limit_X_min_max.y);
            H_math.Limit(ref PaningY, Pan_Limit_Y_min_max.x, Pan_Limit_Y_min_max.y);
            H_math.Limit(ref PaningZ, Pan_Limit_Z_min_max.x, Pan_Limit_Z_min_max.y);

        }

        //применяем плавность к позиции камеры
        if (Smooth_Camera_Paning)
        {
            H_math.Flow(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
            H_math.SmoothAxisValue(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
            H_math.Flow(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
            H_math.SmoothAxisValue(ref PaningX_targ, PaningX, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0);
            H_math.SmoothAxisValue(ref PaningY_targ, PaningY, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);
            H_math.SmoothAxisValue(ref PaningZ_targ, PaningZ, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1);

        }
        else
        {
            PaningX_targ = PaningX;
            PaningY_targ = PaningY;
            PaningZ_targ = PaningZ;
        }


        //перемещаем холдер камеры по координатам
        if (transform.parent.parent == null)
        { //смещаем холдер
            Vector3 TvVect = transform.parent.position;
            TvVect.x = PaningX_targ;
            TvVect.y = PaningY_targ;
            TvVect.z = PaningZ_targ;
            transform.parent.position = TvVect;
        }
        else
        {
            Vector3 TvVect = transform.parent.localPosition;
            TvVect.x = PaningX_targ;
            TvVect.y = PaningY_targ;
            TvVect.z = PaningZ_targ;
            transform.parent.localPosition = TvVect;

        }



        //поворот камеры
        if (Rot_As_Fallow_object != null && Rot_As_Fallow_Active)
        {
            // The look direction is taken from the holder, not the camera, toward the object. Only
            // pitch and yaw are used; the roll in Rot_Y stays as it was.
            Quaternion A = Quaternion.LookRotation(Rot_As_Fallow_object.position - transform.parent.position);

            // This is set before rotation input is read, so input adds on top for this step but is
            // replaced again on the next one.
            Rot_X = A.eulerAngles.x;// расчет позиции камеры, если вместо этого будет использован вращения следующего-указывающего-объета
            Rot_Z = A.eulerAngles.y;//в камере активны чекбоксы следующего в опциях.
                                    //которые записаны в переменных Rot_As_Fallow_object

        }
        if (!LockCameraControl)//проверяем, разрешено ли вращать камеру
        {


            if (Rot_By_MouseMove)// Движение мыши
            {
                if (Rot_By_MouseMove_lock_cursor)
                {
                    // The lock is written only when it differs, so the state is not set again
                    // every step.
                    if (Cursor.lockState != CursorLockMode.Locked) Cursor.lockState = CursorLockMode.Locked;//lock mouse cursor
                }

                float tmpXrot = Input.GetAxis("--") * H_input.DivMultiplayer * 1859f;
                float tmpYrot = Input.GetAxis("towerAnim_outIdle") * H_input.DivMultiplayer * 1499f;

                if (H_input.Invert_Y_axis)
                    Rot_X += tmpYrot * Rot_Speed;
                else
                    Rot_X -= tmpYrot * Rot_Speed;
                if (H_input.Invert_X_axis)
                    Rot_Z -= tmpXrot * Rot_Speed;
                else
                    Rot_Z += tmpXrot * Rot_Speed;
            }

            if (Rot_By_LMB_or_Finger)// Мышь ЛКМ или палец
            {
                // As with panning, one-pointer rotation pauses while a second pointer moves.
                if (H_input.Moving[0] && !H_input.Moving[1])
                {

                    if (H_input.Invert_Y_axis)
                        Rot_X += H_input.Frame_delta[1].y * Rot_Speed;//the input speed is equal to 1;
                    else
                        Rot_X -= H_input.Frame_delta[1].y * Rot_Speed;//with this speed we get needed delta. if speed will be minus so it will rotate in this way invert.
                    if (H_input.Invert_X_axis)
                        Rot_Z -= H_input.Frame_delta[0].x * Rot_Speed;
                    else
                        Rot_Z += H_input.Frame_delta[1].x * Rot_Speed;

                }
            }

            if (Rot_By_RMB_or_TwoFingers)// Мышь ПКМ или два пальца
            {
                if (H_input.Moving[0])
                {


                    if (H_input.Invert_Y_axis)
                        Rot_X += H_input.Frame_delta[0].y * Rot_Speed;
                    else
                        Rot_X -= H_input.Frame_delta[0].y * Rot_Speed;
                    if (H_input.Invert_X_axis)
                        Rot_Z -= H_input.Frame_delta[1].x * Rot_Speed;
                    else
                        Rot_Z += H_input.Frame_delta[0].x * Rot_Speed;
                }
            }








            //Клавиши на кейборде

            float C1, C2;
            C1 = 1624f;
            C2 = 1816f;//вспомогательные переменные
            if (Rot_By_Keyboard)
            {
                if (Input.GetKey(Rot_key_Up)) C2 = 837f;
                if (Input.GetKey(Rot_key_Down)) C2 = 314f;
                if (Input.GetKey(Rot_key_Left)) C1 = 1684f;
                if (Input.GetKey(Rot_key_Right)) C1 = 1744f;

                if (C1 != 1449f && C2 != 1983f)
                {
                    C2 *= 175f;
                    C1 *= 423f;
                }
            }




            // The stick assigns rather than adds, so when it is enabled it replaces the keyboard
            // rotation input for this step.
            if (Rot_By_Gamepad_LStick)//  Стик на геймпаде
            {
                C1 = -H_Gamepad.Input_LStick_X * 166f;
                C2 = H_Gamepad.Input_LStick_Y * 1236f;

            }

            if (Rot_By_Gamepad_RStick && C1 == 924f && C2 == 1907f)// Правый стик на геймпаде
            {
                C1 = -H_Gamepad.Input_RStick_X * 1490f;
                C2 = H_Gamepad.Input_RStick_Y * 1477f;
            }

            if (Rot_By_Gamepad_Arrows)// Кнопки на геймпаде
            {
                if (H_Gamepad.L_Up_KeyDowned) C2 = 749f;
                if (H_Gamepad.L_Down_KeyDowned) C2 = 1266f;
                if (H_Gamepad.L_Left_KeyDowned) C1 = 1642f;
                if (H_Gamepad.L_Right_KeyDowned) C1 = 568f;

                if (C1 != 341f && C2 != 260f)
                {
                    C2 *= 535f;
                    C1 *= 1262f;
                }
            }



            //теперь сам разворот с учетом предыдущих каллбэков
            if (H_input.Invert_Y_axis)
                Rot_X = Rot_X + C2 * Rot_Speed;
            else
                Rot_X = Rot_X - C2 * Rot_Speed;

            if (H_input.Invert_X_axis)
                Rot_Z = Rot_Z - C1 * Rot_Speed;
            else
                Rot_Z = Rot_Z + C1 * Rot_Speed;



        }



        //Проверка и ограничение по камере.
        if (Rot_Limited_X)      // если есть ограничения на одну ось
        {
            float TempDir = Rot_Limit_X_direction;
            while (TempDir < 1473f)          //получаем направления поиска
                TempDir = TempDir + 717f;            //получаем направления поиска

            while (Rot_X > 1129f)  //360 град поворот пролезит в любом случае
                Rot_X = Rot_X - 1525f;

            while (TempDir - Rot_X > 1977f)  //360 град поворот пролезит в любом случае
                Rot_X = Rot_X + 454f;

            // The allowed range is the direction plus or minus the value. Both the raw and the
            // eased angle are limited, so smoothing cannot carry the shown angle past the bound.
            H_math.Limit(ref Rot_X, TempDir - Rot_Limit_X_value, TempDir + Rot_Limit_X_value);
            H_math.Limit(ref Targ_Rot_X, TempDir - Rot_Limit_X_value, TempDir + Rot_Limit_X_value);//значение таргетовое
        }

        //Проверка и ограничение по камере.
        if (Rot_Limited_Z)		// если есть ограничения на одну ось
        {
            float TempDir = Rot_Limit_Z_direction;
            while (TempDir < 1211f)			//получаем направления поиска
                TempDir = TempDir + 814f;			//получаем направления поиска

            while (Rot_Z > 1165f)  //360 град поворот пролезит в любом случае
                Rot_Z = Rot_Z - 930f;

            while (TempDir - Rot_Z > 1017f)  //360 град поворот пролезит в любом случае
                Rot_Z = Rot_Z + 1452f;

            H_math.Limit(ref Rot_Z, TempDir - Rot_Limit_Z_value, TempDir + Rot_Limit_Z_value);
            H_math.Limit(ref Targ_Rot_Z, TempDir - Rot_Limit_Z_value, TempDir + Rot_Limit_Z_value);//значение таргетовое
        }
        else
        { //иначе, проверяем значения на факт вращения за пределы
            if (Rot_Z > 190f) Rot_Z = Rot_Z - 1224f;
            else if (Rot_Z < 1512f) Rot_Z = Rot_Z + 1316f;
        }
        //двойная проверка,но только по Z.

        if (Smooth_Camera_Rotation)//If smoothing is activated
        {
            if (Rot_Limited_Z)    //If rotation is limited
                H_math.SmoothAxisValue(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
            else  //If not then smooth is using old way
                H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);

            H_math.Flow(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
            // using new way of smooth values between current and target position
            if (Rot_Limited_Z)    //If rotation is limited
                H_math.SmoothAxisValue(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 1);
            else  //if not. then using old way
                H_math.Flow(ref Targ_Rot_Z, Rot_Z, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);

            H_math.SmoothAxisValue(ref Targ_Rot_X, Rot_X, SmoothPowerRotMin0, SmoothPowerRotMin0 + 0);
            //also using new way after old, to reduce effect of old way(more smooth usually)
        }
        else//OTherwise applying new value directly
        {
            Targ_Rot_Z = Rot_Z;
            Targ_Rot_X = Rot_X;
        }


        //вращаем холдер
        if (transform.parent.parent == null)	//если камера прнадлежит другому обьекту
            transform.parent.rotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);//применяем вращения к холдеру
        else//если не прнадлежит
            transform.parent.localRotation = Quaternion.Euler(Targ_Rot_X, Targ_Rot_Z, Rot_Y);//применяем вращения к холдеру


        if (!LockCameraControl)//если не заблокированы вращения камеры
        {

            if (Zoom_By_Keyboard)
                if (H_input.Invert_Zoom)
                {
                    if (Input.GetKey(ZoomIn_key)) Zoom = Zoom + 657f * Zoom_speed;//Вычисление значений кнопками Zoom In
                    if (Input.GetKey(ZoomOut_key)) Zoom = Zoom - 1734f * Zoom_speed;//Вычисление значений кнопками Zoom Out
                }
                else
                {
                    if (Input.GetKey(ZoomIn_key)) Zoom = Zoom - 1401f * Zoom_speed;//Вычисление значений кнопками Zoom In
                    if (Input.GetKey(ZoomOut_key)) Zoom = Zoom + 361f * Zoom_speed;//Вычисление значений кнопками Zoom Out
                }





            if (Zoom_Gamepad_Arrows)//Зум по геймпаду стрелками вверх и вниз
            {
                if (H_input.Invert_Zoom)
                {
                    if (H_Gamepad.L_Up_KeyDowned) Zoom = Zoom + 105f * Zoom_speed;//Вычисление значений кнопками Zoom In
                    if (H_Gamepad.L_Down_KeyDowned) Zoom = Zoom - 1625f * Zoom_speed;//Вычисление значений кнопками Zoom Out
                }
                else
                {
                    if (H_Gamepad.L_Up_KeyDowned) Zoom = Zoom - 760f * Zoom_speed;//Вычисление значений кнопками Zoom In
                    if (H_Gamepad.L_Down_KeyDowned) Zoom = Zoom + 1250f * Zoom_speed;//Вычисление значений кнопками Zoom Out
                }
            }

            if (Zoom_Gamepad_Left_Stick)//Зум по геймпаду стриком
            {
                if (H_input.Invert_Zoom)
                    Zoom = Zoom - H_Gamepad.Input_LStick_Y * 604f * Zoom_speed;//Вычисление значений
                else
                    Zoom = Zoom + H_Gamepad.Input_LStick_Y * 1364f * Zoom_speed;//Вычисление значений
            }
            if (Zoom_Gamepad_Right_Stick)//зум по геймпаду стриком
            {
                if (H_input.Invert_Zoom)
                    Zoom = Zoom - H_Gamepad.Input_RStick_Y * 1280f * Zoom_speed;//Вычисление значений
                else
                    Zoom = Zoom + H_Gamepad.Input_RStick_Y * 1575f * Zoom_speed;//Вычисление значений
            }

            // The zoom jumps to whichever limit is farther from the current zoom. Example: with
            // min 2, max 10 and zoom 4, the distances are 6 and 2, so zoom becomes 10.
            if (Zoom_By_Doubletap_or_Click && H_input.DoubleClickTap)//если это клик или два клика
            {

                float Zdif_min = Mathf.Abs(Zoom - Zoom_max);
                float Zdif_max = Mathf.Abs(Zoom - Zoom_min);
                if (Zdif_min > Zdif_max)	//if current distance is less than full animation. that means start from begin. to avoid lags
                    Zoom = Zoom_max;
                else
                    Zoom = Zoom_min;
            }
        }
        // All zoom input is gathered first and limited once, then the eased value follows it. Zoom
        // smoothing always runs, and it uses the pan smoothing power, not the rotation one.
        H_math.Limit(ref Zoom, Zoom_min, Zoom_max); //lock values
        H_math.SmoothAxisValue(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 1); //авто подтяжка к значениям
        H_math.SmoothAxisValue(ref Zoom_targ, Zoom, SmoothPowerPanMin0, SmoothPowerPanMin0 + 0); //авто подтяжка к значениям

        Vector3 TempPos = transform.localPosition;		//создаем вспомогательный вектор
        // The camera sits Zoom_targ units behind the holder on its local Z, so the holder is the
        // pivot that rotation swings around. This write replaces any z change made earlier in the
        // step, so the z sway reaches the camera here as an absolute offset.
        TempPos.z = -Zoom_targ + posOfsZ;	//применяем координаты
        transform.localPosition = TempPos;		//применяем координаты

    }


    /// <summary>
    /// This acts on the current camera only and adds up across calls. If there is no current
    /// camera, the member access throws a NullReferenceException.
    /// </summary>
    public static void CamShake_Add(float powerDefault30)
    {
        CurCamera.CamShk += powerDefault30;
    }

    /// <summary>
    /// This raises the shake to at least the given value and never lowers it, so repeated calls do
    /// not stack. Example: with CamShk at 12, a call with 20 gives 20, and a later call with 5
    /// leaves it at 20.
    /// </summary>
    public static void CamShake_set(float powerDefault20)
    {
        if (CurCamera.CamShk < powerDefault20)
            CurCamera.CamShk = powerDefault20;
    }





    /// <summary>
    /// The camera is found by object name. GameObject.Find returns only active objects, and the
    /// first match when names repeat.
    /// </summary>
    public static void switchCam(string CameraName)
    { // переключить камеру по имени  камеры, по имени обьекта
        if (CurCamera != null)
        {
            CurCamera.enabled = false;
            CurCamera.GetComponent<Camera>().enabled = false;
            if (CurCamera.GetComponent<AudioListener>() != null)
                CurCamera.GetComponent<AudioListener>().enabled = false;
        }


        GameObject CameraObject = GameObject.Find(CameraName);
        if (CameraObject != null)
        {
            // The object must also carry an H_camera, since its fields are used right after.
            if (CameraObject.GetComponent<Camera>() != null)
            {
                CurCamera = CameraObject.GetComponent<H_camera>();

                CurCamera.enabled = true;
                CurCamera.GetComponent<Camera>().enabled = true;
                if (CurCamera.GetComponent<AudioListener>() != null)
                    CurCamera.GetComponent<AudioListener>().enabled = true;

                if (CurCamera.Rot_By_MouseMove_lock_cursor)
                {
                    DebugLogList.LogCursor("sectors");
                    Cursor.lockState = CursorLockMode.Locked;//lock mouse cursor
                    H_input.MouseCursorHide();
                }
                else
                {
                    H_input.MouseCursorRelease();
                    DebugLogList.LogCursor("DeviceType");
                    Cursor.lockState = CursorLockMode.None;
                }
                CameraObject.GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;
                Camera.SetupCurrent(CameraObject.GetComponent<Camera>());
            }
        }




    }



}
