/*
 * Makes a head blink by briefly swapping its mesh, or its first material's _MainTex, to a
 * closed-eye version and then restoring it. Update counts blinkTimerR down each frame, and at zero
 * it starts Blink, which resets the timer, applies the blink look, waits blinkTransition seconds
 * and restores the default.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EyeBlinking : MonoBehaviour {
	public Renderer headRenderer;
	public Texture defaultHead;
	public Texture blinkHead;

	public SkinnedMeshRenderer headMeshFilter;
	public Mesh defaultHeadMesh;
	public Mesh blinkHeadMesh;

	public bool isMesh;

	public float blinkTimer = 4f;
	public float blinkTransition = 0.1f;
	private float blinkTimerR;

	private void Start () {
		blinkTimerR -= Time.deltaTime;

        try
        {
        	if (isMesh) {
    			if(defaultHeadMesh && blinkHeadMesh && blinkTimerR <= 0) StartCoroutine(Blink());
    		} else {
    			if(headRenderer && headRenderer.sharedMaterial.HasProperty("_MainTex") && blinkTimerR <= 0) StartCoroutine(Blink());
    		}
        }catch {}
    }

    private void Update() {
    	blinkTimerR -= Time.deltaTime;

    	if(blinkTimerR <= 0) StartCoroutine(Blink());
    }

    IEnumerator Blink() {
		// Integer Random.Range excludes its maximum, so the offset is -1 or 0: with blinkTimer 4,
		// the next blink comes 3 or 4 seconds later.
		blinkTimerR = blinkTimer + Random.Range(-1, 1);

		BlinkOn();
        yield return new WaitForSeconds(blinkTransition);
        BlinkOff();
    }

    private void BlinkOn() {
        if(isMesh) {
    		headMeshFilter.sharedMesh = blinkHeadMesh;
    		return;
    	}
    	if(headRenderer && blinkHead != null) {
    		headRenderer.sharedMaterials[0].SetTexture ("_MainTex", blinkHead);
    	} else StopCoroutine(Blink());
	}

	private void BlinkOff() {
		if(isMesh) {
    		headMeshFilter.sharedMesh = defaultHeadMesh;
    		return;
    	}
    	if(headRenderer && defaultHead) {
	    	headRenderer.sharedMaterials[0].SetTexture ("_MainTex", defaultHead);
	    } else StopCoroutine(Blink());
	}

	public void OnApplicationQuit() {
		// In the editor, edits to a shared material stay on the asset, so the default texture is
		// put back on exit.
		if(Application.isEditor) BlinkOff();
	}
}
