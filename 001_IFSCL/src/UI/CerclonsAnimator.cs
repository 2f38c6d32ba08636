/*
 * Randomly flickers sprites on a set of UI images while the component is enabled, and tints each
 * image white or red from a flag array.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
  public class CerclonsAnimator : MonoBehaviour
  {
    public Sprite[] sprites;
    public Image[] cerclons;
    public Color red;

    private Sprite GetRandomSprite()
    {
      return sprites[UnityEngine.Random.Range(0, sprites.Length)];
    }

    public void OnEnable()
    {
      StartCoroutine(Looping());
    }

    private void Start()
    {
    }

    public IEnumerator Looping()
    {
      while (enabled)
      {
        foreach (Image cerclon in cerclons)
        {
          cerclon.sprite = GetRandomSprite();
          // Staggers the swaps 0.01 s apart; each full pass then pauses 0.1–0.3 s.
          yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.3f));
      }
    }

    public void UpdateColors(bool[] whiteOrRed)
    {
      // whiteOrRed needs at least cerclons.Length entries; true gives white.
      for (int i = 0; i < cerclons.Length; i++)
      {
        if (whiteOrRed[i])
          cerclons[i].color = Color.white;
        else
          cerclons[i].color = red;
      }
    }
  }
}
