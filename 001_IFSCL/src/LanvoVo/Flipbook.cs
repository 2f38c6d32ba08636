/*
 * Cycles an Image through a sprite array on a timer, restarting each time the component is enabled
 * and stopping once the delay becomes zero.
 */
namespace LanvoVo
{
	using System.Collections;
	using UnityEngine;
	using UnityEngine.UI;

	public class Flipbook : MonoBehaviour
	{
		public Image image;
		public Sprite[] sprites;
		public int frameID;
		public float waitBetweenFrames = .1f;

		private Coroutine LoopCC;

		private void OnEnable()
		{
			// Stops any earlier loop so that two loops never advance frameID together.
			if (this.LoopCC != null)
			{
				this.StopCoroutine(this.LoopCC);
			}
			this.LoopCC =  base.StartCoroutine(Loop());
		}

		private IEnumerator Loop()
		{
			while(waitBetweenFrames != 0f)
			{
                // Wraps the index around, so with 4 sprites, index 4 becomes 0.
                if (frameID >= sprites.Length)
                {
                    frameID = 0;
                }


                image.sprite = sprites[frameID];
                yield return new WaitForSeconds(waitBetweenFrames);
                frameID += 1;
            }
		}
	}
}
