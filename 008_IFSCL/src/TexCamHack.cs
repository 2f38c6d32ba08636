/*
 * Each frame, the pointer's UV hit on a surface seen by the main camera becomes a viewport ray
 * from the texture camera, and whatever that ray hits is deactivated.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TexCamHack : MonoBehaviour
{
    public Camera camMain;
    public Camera camTexture;

    void Update()
    {
        RaycastHit hit = new RaycastHit();

        Ray Mouseray = camMain.ScreenPointToRay(Input.mousePosition);

        Debug.DrawRay(Mouseray.origin, Mouseray.direction * 1000f, Color.gray, 1);

        if (Physics.Raycast(Mouseray, out hit))
        {
            // UV coordinates run from 0 to 1 like viewport space, so UV (0.5, 0.5) casts through
            // the texture camera's centre.
            Ray ray = camTexture.ViewportPointToRay(new Vector3(hit.textureCoord.x, hit.textureCoord.y, 0));

            Debug.DrawRay(ray.origin, ray.direction * 1000f, Color.white, 1);

            GameObject surface = hit.transform.gameObject;
            // The surface is hidden during the second cast so it cannot block that ray, and
            // restored afterwards.
            surface.SetActive(false);

            if (Physics.Raycast(ray, out hit))
            {
                Debug.Log("hit " + hit.collider);
                hit.transform.gameObject.SetActive(false);
            }

            surface.SetActive(true);
        }
    }
}
