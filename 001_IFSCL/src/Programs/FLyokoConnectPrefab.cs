/*
 * Animates the connection sequence. StartTheCoroutine stops any running ConnexionRoutine and
 * starts a new one, which completes one square every half second using actionLink.index until the
 * index passes 6. It then reports the end through OnConnexionFinished. Stopping resets the index
 * to 0 and either completes or clears the squares, depending on the connection status. UpdateTXT
 * writes the status text only while the window is open.
 */
using System.Collections;
using UnityEngine;

namespace IFSCL.Programs
{
	public class FLyokoConnectPrefab : FContentPrefab
	{
		public CarreauxSept carreaux;
		public Toile toile;
		public IFSCL.AbstractWorld.GrilleConnexion3D grille;
		public UnityEngine.UI.RawImage rawImg;
		public PrgLyokoConnect actionLink;
		public TMPro.TextMeshProUGUI statusTXT;
		public bool isConnecting;


		private Coroutine connexionRoutineCC;

		public void SetAction(PrgLyokoConnect ac)
		{
			actionLink = ac;
		}
		public void UpdateTXT()
		{
			if (!logicAction.IsOpen(false)) { return; }
			switch (actionLink.GetStatus())
			{
				case ConnexionStatus.CONNECTED:
					statusTXT.text = MSG.GetWord("connectionEstablished");
					break;
				case ConnexionStatus.NOT_CONNECTED:
					statusTXT.text = MSG.GetWord("notConnected");
					break;
				case ConnexionStatus.CONNECTING:
					statusTXT.text = MSG.GetWord("connectionInProgress");
					break;
			}
		}


		public void StopConnexionCoroutine()
		{
			if (connexionRoutineCC != null)
			{
				StopCoroutine(connexionRoutineCC);
				if (actionLink.GetStatus() == ConnexionStatus.CONNECTED)
				{
					actionLink.index = 0;
					carreaux.Complete(false);
				}
				else
				{
					actionLink.index = 0;
					carreaux.Raz(false);
				}
			}
		}

		public void StartTheCoroutine()
		{
			StopConnexionCoroutine();
			connexionRoutineCC = StartCoroutine(ConnexionRoutine());
		}

		public IEnumerator ConnexionRoutine()
		{
			// The index runs 0 to 6, so seven squares. While paused the index holds, but the
			// half-second wait keeps running.
			while (actionLink.index <= 6)
			{
				if (!VarG.modePause)
				{
					carreaux.CompleteCarreau(actionLink.index);
					actionLink.IsVisible();

					actionLink.index++;
				}
				yield return new WaitForSeconds(0.5f);
			}
			actionLink.OnConnexionFinished(false);
			yield return null;
		}
	}
}
