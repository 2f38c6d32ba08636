/*
 * Captures game views as images. CaptureScreenshot hides the pointer, saves a full-screen PNG
 * named with a cleaned-up timestamp, and restores the overlay after a short delay. Capture renders
 * a camera offscreen through RTImage, shrinks the result with ScaleTexture and writes JPG bytes.
 * Both do nothing unless a GameScene or QuickScene instance exists.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using System;
using System.IO;
using UnityEngine;

namespace IFSCL
{
	public class ScreenshotTool
	{
		/// <summary>
		/// Runs from the delayed coroutine, so the hidden pointer reappears only after the capture
		/// has been taken.
		/// </summary>
		private static void CaptureScreenshotComplete()
		{
			SystemWorldCanvas.instance._fScreenshot.SetActive(true);
			RealWorldCanvas.instance.fpsPointer.Show();
		}

		public static Texture2D RTImage()

		{
			Debug.Log("RTImage " + Screen.width.ToString() + "_" + Screen.height.ToString());
			Debug.Log("RTImage " + Screen.currentResolution.width.ToString() + "_" + Screen.currentResolution.height.ToString());
			// Size comes from the monitor's current resolution, not the window size.
			int width = Screen.currentResolution.width;
			int height = Screen.currentResolution.height;
			Rect source = new Rect(0f, 0f, width, height);
			RenderTexture renderTexture = new RenderTexture(width, height, 24);
			Texture2D texture2D = new Texture2D(width, height, TextureFormat.RGB24, false);
			// In pupitre mode the event stage camera renders instead, and its previous target
			// texture is put back afterwards.
			if (CameraBrain.instance.realCameraType == RealCameraType.pupitre)
			{
				RenderTexture targetTexture = CameraBrain.instance.eventStage.worldCamera.targetTexture;
				CameraBrain.instance.eventStage.worldCamera.targetTexture = renderTexture;
				CameraBrain.instance.eventStage.worldCamera.Render();
				// ReadPixels copies from the active render texture, so it must be set first.
				RenderTexture.active = renderTexture;
				texture2D.ReadPixels(source, 0, 0);
				RenderTexture.active = null;
				CameraBrain.instance.eventStage.worldCamera.targetTexture = targetTexture;
			}
			else
			{
				CameraBrain.instance.cam.targetTexture = renderTexture;
				CameraBrain.instance.cam.Render();
				RenderTexture.active = renderTexture;
				texture2D.ReadPixels(source, 0, 0);
				CameraBrain.instance.cam.targetTexture = null;
				RenderTexture.active = null;
			}
			UnityEngine.Object.Destroy(renderTexture);
			return texture2D;
		}

		public static void CaptureScreenshot()
		{
			if (!(GameScene.Instance == null) || !(QuickScene.instance == null))
			{
				// Separators in the locale-formatted date and time are replaced or removed so the
				// result is a valid file name.
				string timeStamp = DateTime.Now.ToShortDateString() + "_" + DateTime.Now.ToShortTimeString() + DateTime.Now.Second;
				timeStamp = timeStamp.Replace("_", "-");
				timeStamp = timeStamp.Replace("/", "_");
				timeStamp = timeStamp.Replace(":", "_");
				timeStamp = timeStamp.Replace(" ", "");
				timeStamp = timeStamp.Replace(",", "");
				Debug.Log("screenshot toTime" + timeStamp);
				RealWorldCanvas.instance.fpsPointer.Hide();
				ScreenCapture.CaptureScreenshot(Path.Combine(VarG.screenshotPath, "IFSCL" + VarG.followTxtVersion + "_" + timeStamp + ".png"));
				(GameScene.Instance != null ? (MonoBehaviour)GameScene.Instance : QuickScene.instance).StartCoroutine(GameSceneTime.instance.DelayedAction(0.1f, delegate
				{
					CaptureScreenshotComplete();
				}));
			}
		}

		public static Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
		{
			Texture2D texture2D = new Texture2D(targetWidth, targetHeight, source.format, true);
			Color[] pixels = texture2D.GetPixels(0);
			// This reduces to 1/targetWidth, so at width 640, i=1300 samples column 20, row 2, at
			// u=0.03125.
			float uStep = 1f / source.width * (source.width / (float)targetWidth);
			float vStep = 1f / source.height * (source.height / (float)targetHeight);
			for (int i = 0; i < pixels.Length; i++)
			{
				pixels[i] = source.GetPixelBilinear(uStep * (i % (float)targetWidth), vStep * Mathf.Floor(i / targetWidth));
			}
			texture2D.SetPixels(pixels, 0);
			texture2D.Apply();
			return texture2D;
		}

		public static void Capture(string path)
		{
			if (!(GameScene.Instance == null) || !(QuickScene.instance == null))
			{
				byte[] bytes = ScaleTexture(RTImage(), 640, 360).EncodeToJPG();
				File.WriteAllBytes(path, bytes);
			}
		}
	}
}
