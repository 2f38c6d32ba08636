/*
 * Two launcher coroutines read from streaming assets: one parses a limit date from a text file,
 * sets isBugReportOutdated and disables logging once that date has passed; the other loads an
 * image file as a texture and shows it on the icon.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Networking;
using TMPro;
using System.IO;
using UnityEngine.UI;
using System.Globalization;

namespace IFSCL.UI
{
    public partial class LauncherScene : MonoBehaviour
    {
        private IEnumerator checkDateReportLimit(string _path)
        {
            UnityWebRequest request =
                new UnityWebRequest(Path.Combine(Application.streamingAssetsPath, _path));

            yield return request;
            // The text must match dd/MM/yyyy exactly, or ParseExact throws and the coroutine ends
            // before the flag is set.
            DateTime dateLimit = DateTime.ParseExact(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, _path)), "dd/MM/yyyy", CultureInfo.InvariantCulture);

            // The parsed date is midnight local time, so it counts as outdated from the start of
            // the limit day.
            if (dateLimit > System.DateTime.Now)
            {
                Debug.Log("reportLimitDate is OK : " + dateLimit.ToShortDateString());
                isBugReportOutdated = false;
            }
            else
            {
                Debug.Log("reportLimitDate is now OUTDATED : " + dateLimit.ToShortDateString());
                isBugReportOutdated = true;
                DebugLogList.DisableLogs();
            }
        }

        IEnumerator _Fade(string _path)
        {
            UnityWebRequest request = new UnityWebRequest("file://" + System
                .IO.Path
                .Combine(Application.streamingAssetsPath, _path));
            DownloadHandlerTexture textureHandler = new DownloadHandlerTexture();
            request.downloadHandler = textureHandler;
            yield return request.SendWebRequest();
            Texture myTexture = textureHandler
                .texture;

            // The rect covers the whole texture, and Vector2.zero puts the pivot at the
            // bottom-left corner.
            icon.sprite = Sprite.Create((Texture2D)myTexture, new Rect(0f, 0f,
                myTexture.width, myTexture.height),
                Vector2.zero);
        }
    }
}
