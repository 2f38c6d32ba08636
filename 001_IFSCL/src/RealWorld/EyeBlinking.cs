/*
 * Makes a character's head blink at roughly regular intervals, either by swapping the skinned mesh
 * or by overriding the head texture, as chosen by isMesh. A countdown in blinkTimerR drops by the
 * frame time in Start and in every Update. When it reaches zero the Blink coroutine starts. Blink
 * reloads the countdown, shows the blink asset, waits blinkTransition seconds, then restores the
 * default asset.
 */
using UnityEngine;
using System.Collections;

namespace IFSCL.RealWorld
{
    public class EyeBlinking : MonoBehaviour
    {
        /// <summary>
        /// Base interval in seconds between blinks, to which Blink adds a jitter of -1 or 0.
        /// </summary>
        public float blinkTimer = 4.0f;
        public float blinkTransition = 0.1f;
        public Renderer headRenderer;
        public Texture defaultHead;
        public Texture blinkHead;
        public SkinnedMeshRenderer headMeshFilter;
        public Mesh defaultHeadMesh;
        public Mesh blinkHeadMesh;
        public bool isMesh;
        /// <summary>
        /// Seconds left before the next blink; it starts at 0, so a blink is due at once.
        /// </summary>
        float blinkTimerR;
        /// <summary>
        /// Created on first use and reused by BlinkOn and BlinkOff, so no new block is allocated
        /// per blink.
        /// </summary>
        MaterialPropertyBlock _propBlock;
        void Start()
        {
            // blinkTimerR starts at zero, so this makes it negative and the checks below start a
            // blink in Start whenever the needed assets are present.
            blinkTimerR -= Time.deltaTime;

            // Exceptions from these checks, such as a renderer whose shared material is missing,
            // are swallowed so Start itself does not throw.
            try
            {
                if (isMesh)
                {
                    if (defaultHeadMesh && blinkHeadMesh && blinkTimerR <= 0)
                    {
                        StartCoroutine(Blink());
                    }
                }
                else
                {
                    if (headRenderer && headRenderer.sharedMaterial.HasProperty("_MainTex") && blinkTimerR <= 0)
                    {
                        StartCoroutine(Blink());
                    }
                }
            }
            catch
            {

            }
        }

        void Update()
        {
            blinkTimerR -= Time.deltaTime;

            // Blink reloads blinkTimerR before its first yield, and StartCoroutine runs that far
            // at once, so each countdown starts one coroutine.
            if (blinkTimerR <= 0)
            {
                StartCoroutine(Blink());
            }
        }

        IEnumerator Blink()
        {
            // Random.Range with int arguments excludes the maximum, so the jitter is -1 or 0; with
            // blinkTimer 4 the next blink comes after 3 or 4 seconds.
            blinkTimerR = blinkTimer + Random.Range(-1, 1);

            BlinkOn();

            yield return new WaitForSeconds(blinkTransition);

            BlinkOff();
        }

        void BlinkOn()
        {
            try
            {

                if (isMesh)
                {
                    headMeshFilter.sharedMesh = blinkHeadMesh;
                }
                else
                {
                    if (headRenderer != null && blinkHead != null)
                    {
                        _propBlock ??= new MaterialPropertyBlock();
                        // Reading the current block first keeps any other per-renderer overrides,
                        // and applying it through the renderer leaves the shared material
                        // unchanged for other renderers.
                        headRenderer.GetPropertyBlock(_propBlock);

                        _propBlock.SetTexture("_MainTex", blinkHead);

                        headRenderer.SetPropertyBlock(_propBlock);
                    }
                    else
                    {
                        StopCoroutine(Blink());
                    }
                }
            }
            catch (System.Exception arg)
            {
                Debug.LogError(arg);
            }
        }

        void BlinkOff()
        {

            if (isMesh)
            {
                headMeshFilter.sharedMesh = defaultHeadMesh;
            }
            else
            {


                if (headRenderer && defaultHead)
                {
                    _propBlock ??= new MaterialPropertyBlock();
                    headRenderer.GetPropertyBlock(_propBlock);

                    _propBlock.SetTexture("_MainTex", defaultHead);

                    headRenderer.SetPropertyBlock(_propBlock);
                }
                else
                {
                    StopCoroutine(Blink());
                }
            }
        }
    }
}
