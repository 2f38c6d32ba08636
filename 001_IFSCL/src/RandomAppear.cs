/*
 * Disables this object at start with even odds, since the integer range yields 0 or 1.
 */
using UnityEngine;

public class RandomAppear : MonoBehaviour
{
    void Start()
    {
        if (Random.Range(0, 2) == 1)//50% appear
        {
            gameObject.SetActive(false);
        }
    }
}
