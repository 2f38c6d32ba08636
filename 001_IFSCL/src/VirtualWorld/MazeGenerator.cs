/*
 * Drives the shutdown of a maze built from this object's direct children, each supplying a mesh
 * renderer and a collider that are stored at matching indexes in two static lists. Awake fills the
 * lists, and Start and OnMazeOpenEnded re-enable every tile. StartClose either ends at once
 * through DirectClose or disables the colliders, shrinks the texture tiling and runs Closing.
 * Closing shrinks the shared static distance until it reaches 25, then disables the disc and calls
 * CloseMaze_End.
 */
using DG.Tweening;

namespace IFSCL.VirtualWorld
{
public class MazeGenerator : UnityEngine.MonoBehaviour
{
    public static MazeGenerator Instance;
    /// <summary>
    /// Static, so Awake clears both lists before refilling them; index i in each list refers to the
    /// same child.
    /// </summary>
    public static System.Collections.Generic.List<UnityEngine.MeshRenderer> alltilesMeshes = new System.Collections.Generic.List<UnityEngine.MeshRenderer>();
    public static System.Collections.Generic.List<UnityEngine.Collider> alltilesColliders = new System.Collections.Generic.List<UnityEngine.Collider>();
    private UnityEngine.Coroutine closingCC;
    public UnityEngine.GameObject carthageKeyModel;
    public static float distance = 300f;
    private void Awake()
    {
        Instance = this;
        alltilesMeshes.Clear();
        alltilesColliders.Clear();
        carthageKeyModel.SetActive(false);
        foreach (UnityEngine.Transform b in transform)
        {
            alltilesMeshes.Add(b.GetComponent<UnityEngine.MeshRenderer>());
            alltilesColliders.Add(b.GetComponent<UnityEngine.Collider>());
        }
        alltilesMeshes[0].sharedMaterial.DOTiling(new UnityEngine.Vector2(1f, 1f), "_BaseMap", 0.1f);
    }
    private void Start()
    {
        ResetColliders();
        carthageKeyModel.SetActive(false);
    }
    public void DirectClose()
    {
        // The loop is bounded by the mesh count but indexes colliders, so it relies on the two
        // lists having equal length.
        for (int a = 0; a < alltilesMeshes.Count; a++) alltilesColliders[a].enabled = false;
        VarG.carthageParam.KillMazeDisc();
        VarG.carthage.GetMaze().CloseMaze_End();
    }
    public void ResetColliders()
    {
        for (int a = 0; a < alltilesMeshes.Count; a++)
        {
            alltilesMeshes[a].enabled = true;
            alltilesMeshes[a].gameObject.layer = 25;
            alltilesColliders[a].enabled = true;
        }
        alltilesMeshes[0].sharedMaterial.DOTiling(new UnityEngine.Vector2(1f, 1f), "_BaseMap", 0.1f);
        if (VarG.carthage) VarG.carthageParam.antiFallMazeClosingCollider.SetActive(false);
    }
    public void InterruptClosing_IfStarted()
    {
        VarG.carthageParam.KillMazeDisc();
        // Colliders and tiling stay as StartClose left them.
        if (closingCC != null) StopCoroutine(closingCC);
    }
    public void OnMazeOpenEnded()
    {
        carthageKeyModel.SetActive(true);
        ResetColliders();
    }
    public void StartClose(bool direct = false)
    {
        if (direct) DirectClose();
        else
        {
            distance = 300f;
            VarG.carthageParam.EnableMazeDisc(distance);
            for (int a = 0; a < alltilesColliders.Count; a++) alltilesColliders[a].enabled = false;
            alltilesMeshes[0].sharedMaterial.DOTiling(new UnityEngine.Vector2(0.01f, 0.01f), "_BaseMap", 2f);
            VarG.carthageParam.antiFallMazeClosingCollider.SetActive(true);
            // Stopping any earlier run keeps two coroutines from decrementing the shared distance
            // together.
            if (closingCC != null) StopCoroutine(closingCC);
            closingCC = StartCoroutine(Closing());
        }
    }
    public System.Collections.IEnumerator Closing()
    {
        // When restarting or paused, the coroutine exits before CloseMaze_End is reached.
        if (RAZ.restarting || VarG.modePause) yield break;
        while (distance > 25f)
        {
            // At timeScale 1, going from 300 to 25 takes 550 steps of 0.5, so at least 11 seconds
            // of 0.02-second waits.
            distance = UnityEngine.Mathf.Clamp(distance - 0.5f * UnityEngine.Time.timeScale, 0f, 300f);
            VarG.carthageParam.UpdateMazeDiscSize(distance);
            yield return new UnityEngine.WaitForSeconds(0.02f);
        }
        VarG.carthageParam.DisableMazeDisc();
        VarG.carthage.GetMaze().CloseMaze_End();
    }
}
}
