/*
 * Tints a 2D elevator marker cyan or yellow by name, places it five units above its parent and
 * hides it.
 */
using UnityEngine;

namespace IFSCL
{
    public class LifeFormElevator2D : MonoBehaviour
    {
        public void Init(string nom)
        {
            // Contains is case-sensitive, so "Player" takes the yellow branch.
            if (nom.Contains("player") || nom.Contains("jeremie"))
            {
                GetComponent<SpriteRenderer>().color = Color.cyan;
                // The true flag also tints inactive children.
                foreach (SpriteRenderer sr in GetComponentsInChildren<SpriteRenderer>(true)) sr.color = Color.cyan;
            }
            else
            {
                GetComponent<SpriteRenderer>().color = Color.yellow;
                foreach (SpriteRenderer sr in GetComponentsInChildren<SpriteRenderer>(true)) sr.color = Color.yellow;
            }

            this.transform.localPosition = Vector3.up * (5);
            this.gameObject.SetActive(false);
        }
    }
}
