using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

/// <summary>
/// ExecuteInEditMode makes Update, LateUpdate and OnEnable also run in the editor. That is why
/// materials are released with DestroyImmediate, which works outside play mode.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("2DxFX/Advanced Lightning/Jelly")]
[System.Serializable]
public class _2dxFX_AL_Jelly : MonoBehaviour
{
    #region Increase Index
    //Varible to put shader on Canvas Image (UI)
    [HideInInspector]
    public Material ForceMaterial;
    //Value for testing pourpose, don't use it
    [HideInInspector]
    public bool ReceivedShadow;
    //Value to set the current blend mode and do a cool animation
    [HideInInspector]
    public int BlendMode;
    //This value is used to control shader change and reset it in the editor
    [HideInInspector]
    public int ShaderChange;
    //This Value is used to set temporal material if the shader is not placed in the editor
    Material tempMaterial;
    //This value is used to set an default material to use the editor allowing the use of Shader.PropertyToID
    Material defaultMaterial;
    //This value is used to get and access image UI Canvas
    Image CanvasImage;
    //Access the object as sprite renderer
    SpriteRenderer CanvasSpriteRenderer;
    //Value for changing states
    [HideInInspector]
    public bool ActiveChange;
    //Value for testing pourposes
    [HideInInspector]
    public bool AddShadow;
    //Shader
    string shader;
    #endregion
    /// <summary>
    /// Only subtracted from a large constant below. With this 0..1 range the written value stays
    /// within one unit of that constant, for example 1515 - 0.25 = 1514.75.
    /// </summary>
    [Range(0f, 1f)]
    [HideInInspector]
    public float _Alpha;
    /// <summary>
    /// Sent to the shader each frame only while ActiveChange is true.
    /// </summary>
    [Range(0f, 4f)]
    [HideInInspector]
    public float Heat;
    /// <summary>
    /// Sent to the shader each frame only while ActiveChange is true.
    /// </summary>
    [Range(1f, 2f)]
    [HideInInspector]
    public float Inside;
    /// <summary>
    /// Sent to the shader each frame only while ActiveChange is true.
    /// </summary>
    [Range(0f, 4f)]
    [HideInInspector]
    public float Speed;

    // Update is called once per frame
    void Update()
    {
        #region UObjects
        //Variables for set objects in the begining, only if the object exists to control assets like effects and sprites
        if (CanvasImage == null)
            if (gameObject.GetComponent<Image>() != null)
            {
                // This lookup repeats every frame for as long as the object has no Image, because
                // the cache is only filled when one is found.
                CanvasImage = gameObject.GetComponent<Image>();
            }

        // A SpriteRenderer is looked up as well. When both components are present, every branch
        // below prefers the SpriteRenderer and leaves the Image untouched.
        if (CanvasSpriteRenderer == null)
            if (gameObject.GetComponent<SpriteRenderer>() != null)
            {
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            }
        #endregion

        #region NMtel
        /*This option add shader to the assigned material, find the shader in the resources filder
         in order to change the shader */
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            // Setting this to 1 makes this branch run once per assignment. It runs again only
            // after ShaderChange is set back to 0.
            ShaderChange = 1;
            //Allow to pass the temporal mateiral if the material is called
            if (tempMaterial != null)
            {
                // DestroyImmediate is used instead of Destroy because Destroy is not allowed in
                // edit mode.
                DestroyImmediate(tempMaterial);
            }
            //This option allows to place materials and delete the temporal material
            if (CanvasSpriteRenderer != null)
            {
                // sharedMaterial is used, so every renderer sharing this asset shows the change
                // and no per-renderer copy is made.
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                // The material goes to the Image only when there is no SpriteRenderer.
                CanvasImage.material = ForceMaterial;
            }
            //Hide Force material flags
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            //Change shader
            ForceMaterial.shader = Shader.Find(shader);
        }

        /*This part determine if the shader is going to be shared or not, if the user wants to pass the material just
        hit the check in the editor */
        if (ForceMaterial == null && ShaderChange == 1)
        {
            //Destroy previous material
            if (tempMaterial != null)
            {
                // The old temporary material is freed before it is replaced, so repeated rebuilds
                // do not pile up materials.
                DestroyImmediate(tempMaterial);
            }
            //Find shader in the sahder folder
            tempMaterial = new Material(Shader.Find(shader));
            //Hide all temporal material flags
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;
            //Add material to the object
            if (CanvasSpriteRenderer != null)
            {
                // Shader.Find must resolve the shader name. Otherwise new Material above receives
                // null and throws before this assignment is reached.
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }
            else if (CanvasImage != null)
            {
                // The Image gets the temporary material only when there is no SpriteRenderer.
                CanvasImage.material = tempMaterial;
            }
            //Assign value to determine if it is time to change
            ShaderChange = 0;
        }
        #endregion

        #region Active
        //This option change the current cutoff with alpha and range between 0 and 1
        if (ActiveChange)
        {
            // sharedMaterial is written every frame, so these values land on the shared asset and
            // affect every user of that material.
            if (CanvasSpriteRenderer != null)
            {

                //CutValue Maximum = 1515
                CanvasSpriteRenderer.sharedMaterial.SetFloat(Shader.PropertyToID("_2dxFX_NewTeleportation2TXT"), (1515) - _Alpha);
                //If use shadow is active, if not just unactivate this option using exclamation mark
                if (_2DxFX.ActiveShadow)
                {
                    //Check if the shdow can be cast, this option allow to make it true
                    if (AddShadow)
                    {
                        //This value determines shadow casting mode, this option turn off or turn on using shadow mode
                        CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
                        /*Control the shadow top or behind the sprite, 
                        making two if allows only one shadow being sorted and prevent some Z fight,
                        this is important to prevent recieve shadow is not top or bottom in the current 
                        hierarchy, this works only if the shadow is not front and no top  */
                        if (ReceivedShadow)
                        {
                            //Receive Shadow this value allows to resive or not the shadow from surrounded objects
                            CanvasSpriteRenderer.receiveShadows = true;
                            //Set Render Queue to the object, render queue is an option from Unity
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -132;
                            //Set an value of 1 in the shader to reproduce top shdaow
                            CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_DstBlend"), 1);

                        }
                        else
                        {
                            //Receive Shadow this value allows to resive or not the shadow from surrounded objects
                            CanvasSpriteRenderer.receiveShadows = false;
                            //Set Render Queue to the object, render queue is an option from Unity
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -200;
                            //Set an value of 0 in the shader to reproduce bottom shadow
                            CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_OffsetY"), 0);


                        }
                    }
                    else
                    {
                        //This value determines shadow casting mode, this option turn off or turn on using shadow mode
                        CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                        //Receive Shadow this value allows to resive or not the shadow from surrounded objects
                        CanvasSpriteRenderer.receiveShadows = false;
                        //Set Render Queue to the object, render queue is an option from Unity
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 5;
                        // The same render queue and blend op are written whether or not AddShadow
                        // is set, as long as ActiveChange is on.
                        CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_BlendOp"), 1);
                    }
                }
                else
                {
                    //This value determines shadow casting mode, this option turn off or turn on using shadow mode
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                    //Receive Shadow this value allows to resive or not the shadow from surrounded objects
                    CanvasSpriteRenderer.receiveShadows = false;
                    //Set Render Queue to the object, render queue is an option from Unity
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 5;
                    // This is the path taken whenever the global _2DxFX.ActiveShadow flag is off,
                    // whatever AddShadow and ReceivedShadow say.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_BlendOp"), 1);
                }
                //Check if it is None Blend Mode to organize values inside the shader Normal = None
                if (BlendMode == 0)
                {

                    // The blocks below are independent ifs, not an else chain. Several blocks can
                    // match one BlendMode, run in order, and the last write to a property wins.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_SrcBlend"), 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Value3"), 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Z"), 68);
                }

                //Check if it is None Blend Mode to organize values inside the shader
                if (BlendMode == 0)
                {
                    //Organize values in shader to get liquid effect, similar to Add just to difference in speed value data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Size"), 1);
                    // BlendMode 0 matches two blocks in a row, so both sets of properties are
                    // written in the same frame.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_ZoomX"), 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_DstBlend"), 1);
                }

                //Check if it is Subtract Blend Mode to organize values inside the shader Subtract = Transparent
                if (BlendMode == 6)
                {

                    //Organize values in shader to get transparent effect, similar to substract just to difference in Rmap data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_BlendOp"), 1);
                    // BlendMode 6 also matches the next block, which writes further properties
                    // after these.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_DstBlend"), 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_SrcBlend"), 5);
                }

                //Check if it is Transparent Blend Mode to organize values inside the shader Transparent = Trap
                if (BlendMode == 6)
                {
                    //Organize values in shader to get trap effect, similar to transparent just to difference in RGB data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_MainTex2"), 6);
                    // BlendMode 6 also matches the previous block, so both blocks apply in the
                    // same frame.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_ClipRight"), 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Value3"), 0);
                }

                //Check if it is Cool Blend Mode to organize values inside the shader Cool = Jelly
                if (BlendMode == 8)
                {
                    //Organize values in shader to get jelly effect, similar to cool just to difference in Manipulate Draw Area to RGB data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("TurnToLiquid"), 2);
                    // A BlendMode with no matching block writes none of these extra properties.
                    // The material then keeps whatever values it already holds.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("2DxFX/Standard/Frozen"), 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_SrcBlend"), 1);
                }

                //Check if it is Negative Blend Mode to organize values inside the shader Negative = Frozen
                if (BlendMode == 1)
                {
                    //Organize values in shader to get liquid effect, similar to negative just to difference in Manipulate Draw Area to RGB data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Alpha"), 4);
                    // Integer values are written through SetInt as the shader expects them.
                    // Negative numbers are passed through unchanged.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Value2"), 93);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_SrcBlend"), -43);
                }

                //Check if it is Negative/Test 1 Blend Mode to organize values inside the shader Negative/Test 1 = Sparkles
                if (BlendMode == 3)
                {
                    //Organize values in shader to get sparkles effect, similar to Negative/Test 1 just to difference in speed and darkness data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_BlendOp"), 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_SrcBlend"), 8);
                    // These values run every frame in which BlendMode is 3, not only when the mode
                    // changes.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Speed"), -54);

                }

                //Check if it is Negative/Test 2 Blend Mode to organize values inside the shader Negative/Test 2 = Test
                if (BlendMode == 4)
                {
                    //Organize values in shader to get test effect, similar to Negative/Test 2 just to difference in speed data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_OffsetY"), 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Distortion"), 1);
                    // This block runs only for BlendMode 4.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Alpha"), 1);

                }

                //Check if it is Super Blend Mode to organize values inside the shader Super = Coil
                if (BlendMode == 7)
                {
                    //Organize values in shader to get coil effect, similar to Super just to difference in Offset Y, UVQueue data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Color1"), 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_OffsetY"), 4);
                    // This block runs only for BlendMode 7.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_BlendOp"), 4);
                }

                //I am using Color 1 and 2 to determine both colors inside the shader, X ZUV and Y ZUV are set to manipulate the color
                CanvasSpriteRenderer.sharedMaterial.SetFloat(Shader.PropertyToID("_BlendOp"), (float)Heat);
                // This runs after the BlendMode blocks, so Heat overwrites any _BlendOp value
                // those blocks set in this frame.
                CanvasSpriteRenderer.sharedMaterial.SetFloat(Shader.PropertyToID("2DxFX/AL/Lightning"), (float)Inside);
                // This runs after the BlendMode blocks, so Speed overwrites any _DstBlend value
                // those blocks set in this frame.
                CanvasSpriteRenderer.sharedMaterial.SetFloat(Shader.PropertyToID("_DstBlend"), (float)Speed);


            }
            else if (CanvasImage != null)
            {
                //CutValue Maximum = 1198
                CanvasImage.material.SetFloat(Shader.PropertyToID("_Value3"), (1198) - _Alpha);
                //I am using Color 1 and 2 to determine both colors inside the shader, X ZUV and Y ZUV are set to manipulate the color
                CanvasImage.material.SetFloat(Shader.PropertyToID("_BlendOp"), (float)Heat);
                // The Image path writes only the cutoff and the three tuning values, with no
                // shadow, render queue or BlendMode handling.
                CanvasImage.material.SetFloat(Shader.PropertyToID("_OffsetY"), (float)Inside);
                // Image.material is used here, so the values go to whichever material the Image
                // currently holds.
                CanvasImage.material.SetFloat(Shader.PropertyToID("_Z"), (float)Speed);
            }
        }
        #endregion
    }


    // LateUpdate is called once per frame after Update
    void LateUpdate()
    {
        #region UObjects
        //Variables for set objects in the begining, only if the object exists to control assets like effects and sprites
        if (CanvasImage == null)
            if (gameObject.GetComponent<Image>() != null)
            {
                // The same lazy lookup as in Update. It matters only when Update found nothing in
                // this frame.
                CanvasImage = gameObject.GetComponent<Image>();
            }

        if (CanvasSpriteRenderer == null)
            if (gameObject.GetComponent<SpriteRenderer>() != null)
            {
                // The SpriteRenderer still takes priority over the Image below.
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            }
        #endregion

        #region NMtel
        /*This option add shader to the assigned material, find the shader in the resources filder
         in order to change the shader */
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            // When Update already handled ForceMaterial in this frame, ShaderChange is 1 and this
            // branch is skipped. It runs only when the value is still 0 here.
            ShaderChange = 0;
            //Allow to pass the temporal mateiral if the material is called
            if (tempMaterial != null)
            {
                // DestroyImmediate works in edit mode.
                DestroyImmediate(tempMaterial);
            }
            //This option allows to place materials and delete the temporal material
            if (CanvasSpriteRenderer != null)
            {
                // sharedMaterial is used, so the shared asset itself is assigned.
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                // The Image gets ForceMaterial only when there is no SpriteRenderer.
                CanvasImage.material = ForceMaterial;
            }
            //Reset Force material flags
            ForceMaterial.hideFlags = HideFlags.None;
            //Change shader
            ForceMaterial.shader = Shader.Find(shader);
        }

        /*This part determine if the shader is going to be shared or not, if the user wants to pass the material just
        hit the check in the editor */
        if (ForceMaterial == null && ShaderChange == 1)
        {
            //Destroy previous material
            if (tempMaterial != null)
            {
                // The previous temporary material is freed before a new one is made.
                DestroyImmediate(tempMaterial);
            }
            //Find shader in the sahder folder
            tempMaterial = new Material(Shader.Find(shader));
            //Reset temporal material flags
            tempMaterial.hideFlags = HideFlags.None;
            //Add material to the object
            if (CanvasSpriteRenderer != null)
            {
                // Shader.Find must resolve the shader name, or new Material above throws first.
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }
            else if (CanvasImage != null)
            {
                // The Image gets the temporary material only when there is no SpriteRenderer.
                CanvasImage.material = tempMaterial;
            }
            //Assign value to determine if it is time to change
            ShaderChange = 1;
        }
        #endregion

        #region Active
        //This option change the current cutoff with alpha and range between 0 and 1
        if (ActiveChange)
        {
            // As in Update, these writes go to the shared material and affect every renderer using
            // it.
            if (CanvasSpriteRenderer != null)
            {

                //CutValue Maximum = 1396
                CanvasSpriteRenderer.sharedMaterial.SetFloat(Shader.PropertyToID("_Z"), (1396) - _Alpha);
                //If use shadow is active, if not just unactivate this option using exclamation mark
                if (_2DxFX.ActiveShadow)
                {
                    //Check if the shdow can be cast, this option allow to make it true
                    if (AddShadow)
                    {
                        //This value determines shadow casting mode, this option turn off or turn on using shadow mode
                        CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;

                        // Receiving follows ReceivedShadow; the branches also differ in render queue
                        // and the property they write.
                        if (ReceivedShadow)
                        {
                            //Receive Shadow this value allows to resive or not the shadow from surrounded objects
                            CanvasSpriteRenderer.receiveShadows = true;
                            //Set Render Queue to the object, render queue is an option from Unity
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = 24;
                            //Set an value of 1 in the shader to reproduce top shdaow
                            CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Distortion"), 1);

                        }
                        else
                        {
                            //Receive Shadow this value allows to resive or not the shadow from surrounded objects
                            CanvasSpriteRenderer.receiveShadows = false;
                            //Set Render Queue to the object, render queue is an option from Unity
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = 146;
                            //Set an value of 0 in the shader to reproduce bottom shadow
                            CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_2dxFX_Gradient"), 0);
                        }
                    }
                    else
                    {
                        //This value determines shadow casting mode, this option turn off or turn on using shadow mode
                        CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                        //Receive Shadow this value allows to resive or not the shadow from surrounded objects
                        CanvasSpriteRenderer.receiveShadows = false;
                        //Set Render Queue to the object, render queue is an option from Unity
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 139;
                        // The same render queue is written on this path and on the
                        // ActiveShadow-off path below.
                        CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_BlendOp"), 1);

                    }
                }
                else
                {
                    //This value determines shadow casting mode, this option turn off or turn on using shadow mode
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                    //Receive Shadow this value allows to resive or not the shadow from surrounded objects
                    CanvasSpriteRenderer.receiveShadows = false;
                    //Set Render Queue to the object, render queue is an option from Unity
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 139;
                    // This path is taken whenever the global _2DxFX.ActiveShadow flag is off.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_BlendOp"), 1);
                }
                //Check if it is None Blend Mode to organize values inside the shader None = Disintegration
                if (BlendMode == 0)
                {

                    // As in Update, these are independent ifs. BlendMode 0 also matches a later
                    // block, and that block's writes come last.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Value1"), 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_BlendOp"), 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Alpha"), 105);
                }

                //Check if it is Add Blend Mode to organize values inside the shader Add = Teleport
                if (BlendMode == 1)
                {
                    //Organize values in shader to get teleport effect, similar to Add just to difference in Manipulate Draw Area data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_2dxFX_NewTeleportation2TXT"), 1);
                    // This runs only for BlendMode 1.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_BlendOp"), 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_SrcBlend"), 0);
                }

                //Check if it is Subtract(blend op) Blend Mode to organize values inside the shader Subtract(blend op) = Illumination
                if (BlendMode == 5)
                {
                    //Organize values in shader to get illumination effect, similar to substract(blend op) just to difference in DstBlen and SrcBlend data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Value2"), 8);
                    // BlendMode 5 matches three blocks in this method. They run in order, and the
                    // last value written to each property wins.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_SrcBlend"), 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_DstBlend"), 3);
                }

                //Check if it is Negative Blend Mode to organize values inside the shader Negative = Gas
                if (BlendMode == 0)
                {
                    //Organize values in shader to get gas effect, similar to negative just to difference in Pixelize data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Value1"), 5);
                    // This second BlendMode 0 block runs after the first, so its _Value1 = 5
                    // replaces the 0 written earlier.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_DstBlend"), 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_SrcBlend"), 1);
                }

                //Check if it is Negative/Test 1 Blend Mode to organize values inside the shader Negative/Test 1 = Flashbang
                if (BlendMode == 6)
                {
                    //Organize values in shader to get flashbang effect, similar to Negative/Test 1 just to difference in DstBlend value data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Value5"), 3);
                    // This runs only for BlendMode 6.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_MainTex2"), 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_InOut"), 1);


                }

                //Check if it is Negative/Test 2 Blend Mode to organize values inside the shader Negative/Test 2 = Test
                if (BlendMode == 2)
                {
                    //Organize values in shader to get test effect, similar to Negative/Test 2 just to difference in BlendOP and Zoom data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("Sprites/Default"), 5);
                    // This runs only for BlendMode 2. Negative values are passed through SetInt
                    // unchanged.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_BlendOp"), -99);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_DstBlend"), -86);


                }

                //Check if it is Super Blend Mode to organize values inside the shader Super = Shield
                if (BlendMode == 3)
                {
                    //Organize values in shader to get shield effect, similar to Super just to difference in Color 1, Color 2, DstBlend data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Alpha"), 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_DstBlend"), 3);
                    // The later of the two _DstBlend writes in this block is the one left on the
                    // material.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_DstBlend"), -49);
                }

                //Check if it is Subtract Blend Mode to organize values inside the shader Subtract = Corruption
                if (BlendMode == 5)
                {
                    //Organize values in shader to get corruption effect, similar to substract just to difference in SrcBlend and InOut data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_SrcBlend"), 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("2DxFX/Standard/DesintegrationFX"), 7);
                    // For BlendMode 5, the block after this one writes _Alpha again, and its value
                    // is the one kept.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Alpha"), 1);



                }

                //Check if it is Transparent Blend Mode to organize values inside the shader Transparent = Vibrate
                if (BlendMode == 5)
                {
                    //Organize values in shader to get divided effect, similar to Transparent just to difference in OffsetY, Saturation and DistorsionXY data
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_Alpha"), 6);
                    // This is the last BlendMode 5 block, so its _Alpha and _DstBlend values are
                    // the ones kept.
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_DstBlend"), 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt(Shader.PropertyToID("_offset"), 7);

                }

                //I am using BlendOP, Zoom, DstBlend to determine how it looks in the screen
                CanvasSpriteRenderer.sharedMaterial.SetFloat(Shader.PropertyToID("_BlendOp"), (float)Heat);
                // This runs after every BlendMode block, so it overwrites their _DstBlend values.
                CanvasSpriteRenderer.sharedMaterial.SetFloat(Shader.PropertyToID("_DstBlend"), (float)Inside);
                CanvasSpriteRenderer.sharedMaterial.SetFloat(Shader.PropertyToID("_BlendOp"), (float)Speed);


            }
            else if (CanvasImage != null)
            {
                //CutValue Maximum = 911
                CanvasImage.material.SetFloat(Shader.PropertyToID("_BlendOp"), (911) - _Alpha);
                //I am using BlendOP, Zoom, DstBlend to determine how it looks in the screen
                CanvasImage.material.SetFloat(Shader.PropertyToID("_DstBlend"), (float)Heat);
                // Image.material is written, so the values go to whichever material the Image
                // currently holds.
                CanvasImage.material.SetFloat(Shader.PropertyToID("_SrcBlend"), (float)Inside);
                CanvasImage.material.SetFloat(Shader.PropertyToID("_DstBlend"), (float)Speed);
            }
        }
        #endregion
    }


    // OnEnable is called when the component becomes enabled
    void OnEnable()
    {
        #region UObjects
        //Variables for set objects in the begining, only if the object exists to control assets like effects and sprites
        if (defaultMaterial == null)
        {
            // defaultMaterial is created only once, while the field is still null.
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }


        // The CanvasSpriteRenderer and CanvasImage caches are filled in Update and LateUpdate, not
        // here. On the first enable both are null, so the material is created but not assigned
        // until a later frame assigns it.
        if (ForceMaterial == null)
        {
            /*Set activate change value to true so the new material gets the values*/
            ActiveChange = true;
            /*Allow to pass the temporal mateiral if the material is not called, just to notice that the shader
            is created from resource folder and not the folder assets*/
            tempMaterial = new Material(Shader.Find(shader));
            //Hide temporal material flags
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;
            //This part of code ensures to set the material in the correct image
            if (CanvasSpriteRenderer != null)
            {
                // The return skips the rest of the method, so the ForceMaterial branch cannot also
                // run in the same call.
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                return;
            }
            else if (CanvasImage != null)
            {
                // The Image is used only when no SpriteRenderer is cached.
                CanvasImage.material = tempMaterial;
                return;
            }
        }

        else if (ForceMaterial != null)
        {
            //Find shader in resource folder
            ForceMaterial.shader = Shader.Find(shader);
            //Set material flags, noticed that materials in the override option can not be destroyed to prevent null objects
            ForceMaterial.hideFlags = HideFlags.None;

            //This part of code ensures to set the material in the correct image
            if (CanvasSpriteRenderer != null)
            {
                // ForceMaterial keeps HideFlags.None here, so it stays visible and is not marked
                // as a hidden temporary object.
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                return;
            }
            else if (CanvasImage != null)
            {
                // The Image is used only when no SpriteRenderer is cached.
                CanvasImage.material = ForceMaterial;
            }
        }
        #endregion
    }

}
