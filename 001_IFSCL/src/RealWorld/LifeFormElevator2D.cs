/*
 * Marker for a life form in the elevator view: Init tints its sprite and every child sprite,
 * including inactive ones, cyan when the name contains "player" or "jeremie" (case-sensitive) and
 * yellow otherwise. Only cyan markers, and their sphere, move to the elevatorCam layer. It then
 * sits 5 units up locally and is activated.
 */
using DG.Tweening;
using UnityEngine;

namespace IFSCL.RealWorld {
    public class LifeFormElevator2D : MonoBehaviour {
        public GameObject sphere;


        public void Init(string nom) {
            if (nom.Contains("player") || nom.Contains("jeremie")) {
                GetComponent<SpriteRenderer>().color = Color.cyan;
                foreach (SpriteRenderer sr in GetComponentsInChildren<SpriteRenderer>(true)) sr.color = Color.cyan;
                gameObject.layer = LayerMask.NameToLayer("elevatorCam");
                sphere.layer = LayerMask.NameToLayer("elevatorCam");
            } else {
                GetComponent<SpriteRenderer>().color = Color.yellow;
                foreach (SpriteRenderer sr in GetComponentsInChildren<SpriteRenderer>(true)) sr.color = Color.yellow;
            }

            transform.localPosition = Vector3.up * 5;
            gameObject.SetActive(true);
        }
    }
}
