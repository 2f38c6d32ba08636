using UnityEngine;
using UnityEngine.UI;



public class SpriteSwap : MonoBehaviour
{
    public Sprite[] sprites;
    public Image target;

    public int defaultSpriteID;



	public void OnEnable()
    {
        // defaultSpriteID must index into sprites, or this throws.
        target.sprite = sprites[defaultSpriteID];
    }

	/// <summary>
	/// Unity calls only a method named Start by itself.
	/// </summary>
	public void OnStart()
    {
        target.sprite = sprites[defaultSpriteID];
    }

	/// <summary>
    /// Set the image sprite to the sprite at the index given by the variable "_spriteID"
    /// </summary>
    /// <param name="_spriteID">The Index where the sprite to load is.</param>
    public void SwapToSpriteID(int _spriteID){
        // The index must lie between zero and the array length minus one.
        target.sprite = sprites[_spriteID];
    }
}
