using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    /// <summary>
    /// The game's helpers on engine types: an image's transparency, a rect's canvas, whether an
    /// animator has a parameter, and a camera's culled layers. Called as extensions or as
    /// Extensions.X(target, ...).
    /// </summary>
    public static class Extensions
    {
        /// <summary>Sets the image colour's alpha (0 transparent, 1 opaque).</summary>
        public static void SetTransparency(this Image image, float alpha)
        {
            Color color = image.color;
            color.a = alpha;
            image.color = color;
        }

        public static float GetTransparency(this Image image)
        {
            return image.color.a;
        }

        /// <summary>The canvas this rect is drawn in (on itself or its nearest parent).</summary>
        public static Canvas GetParentCanvas(this RectTransform rect)
        {
            return rect.GetComponentInParent<Canvas>();
        }

        public static bool HasParameter(this Animator animator, string name)
        {
            int hash = Animator.StringToHash(name);
            foreach (AnimatorControllerParameter parameter in animator.parameters)
            {
                if (parameter.nameHash == hash)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The camera stops drawing that layer.</summary>
        public static void LayerCullingHide(this Camera camera, string layerName)
        {
            int layer = LayerMask.NameToLayer(layerName);
            if (layer >= 0)
            {
                camera.cullingMask &= ~(1 << layer);
            }
        }

        /// <summary>Whether the camera draws that layer.</summary>
        public static bool LayerCullingIncludes(this Camera camera, string layerName)
        {
            int layer = LayerMask.NameToLayer(layerName);
            return layer >= 0 && (camera.cullingMask & (1 << layer)) != 0;
        }
    }
}
