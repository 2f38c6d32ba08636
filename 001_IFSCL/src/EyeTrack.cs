/*
 * Each frame, in the editor too, turns the object's negated local position into a clamped
 * main-texture offset on a renderer's shared material.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EyeTrack : MonoBehaviour
{
    public Vector2 eyeOffset;

    public float eyeMaxOffset = 0.3f;

    public float eyeMaxOffsetY = 0.3f;

    public float eyeMinOffsetY = -0.3f;

    public Renderer eyeRend;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (eyeRend == null)
            return;
        else if (eyeRend.sharedMaterial == null)
            return;

        // For example, local position (0.5, -0.1) gives offset (-0.5, 0.1), which the clamps turn
        // into (-0.3, 0.1).
        eyeOffset = new Vector2(-transform.localPosition.x, -transform.localPosition.y);
        if ((eyeOffset.x < eyeMaxOffset) || (eyeOffset.x > -eyeMaxOffset))
        {
            eyeOffset.x = Mathf.Clamp(eyeOffset.x, -eyeMaxOffset, eyeMaxOffset);
        }
        if ((eyeOffset.y < eyeMinOffsetY) || (eyeOffset.y > eyeMaxOffsetY))
        {
            eyeOffset.y = Mathf.Clamp(eyeOffset.y, eyeMinOffsetY, eyeMaxOffsetY);
        }

        // Writing to the shared material changes every renderer that uses it.
        eyeRend.sharedMaterial.SetTextureOffset("_MainTex", eyeOffset);
    }
}
