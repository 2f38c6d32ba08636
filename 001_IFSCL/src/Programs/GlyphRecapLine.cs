/*
 * Displays a glyph id as four digits and places a circle at a matching x position, tweened in play
 * mode and set directly otherwise.
 */
using DG.Tweening;
using UnityEngine;
using TMPro;

namespace IFSCL.Programs {

    public class GlyphRecapLine : MonoBehaviour {
    	public TextMeshProUGUI txt;
    	public RectTransform circle;

    	public void Set(CodeGlyphType codeGlyphType) {
    		int curId = 0;
    		// The id stays 0 when the lookup returns null.
    		if (CodeGlyphREF.GetByEnum(codeGlyphType, true) != null) {curId = CodeGlyphREF.GetByEnum(codeGlyphType, false).id;}
    		txt.text = string.Format("{0:0000}", curId);
    		if (Application.isPlaying) {
    			// Ids 0 to 9999 map to x from -39 to 73, so id 5000 lands near 17.
    			circle.DOAnchorPosX(Mathf.Lerp(-39f, 73f, curId/9999f), 1, false);
    		} else {
    			Debug.Log(string.Concat("glyphLineUpdate ", base.name, " new X percentage for index ", curId, " = ", (curId/9999f)));
    			circle.anchoredPosition = new Vector2(Mathf.Lerp(-39f, 73f, curId/9999f), circle.anchoredPosition.y);
    		}
    	}
    	
    }
}
