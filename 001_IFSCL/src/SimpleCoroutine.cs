using UnityEngine;
using System.Collections;

public class SimpleCoroutine : MonoBehaviour
{
    public bool aaa;
    public static SimpleCoroutine Instance;

    private void Start()
    {
        aaa = true;
        // RESTART_Coroutine reads Instance, so Start must run before it is called.
        Instance = this;
        StartCoroutine(Ticking());
    }

    public static void RESTART_Coroutine()
    {
        // Each call starts a new Ticking loop alongside any loop already running.
        Instance.StartCoroutine(Instance.Ticking());
    }

    public System.Collections.IEnumerator Ticking() {
        Debug.Log("=> startX");
        // The loop ends only once aaa is false, checked after each 1.5-second wait.
        while (aaa) {
            Debug.Log("=> tickX");
            yield return new WaitForSeconds(1.5f);
        }
    }
}
