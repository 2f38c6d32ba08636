/*
 * Stores an authored list of CineExchange questions and the subtitle folder they are resolved in.
 * GetIndividualQuestion turns one index into display text, logging and returning "UNKNOWN DATA"
 * when the index, list or folder is unusable, and Execute passes the whole asset to the question
 * banner.
 */
using System;
using IFSCL.Cutscenes;
using UnityEngine;

namespace IFSCL
{
	[Serializable, CreateAssetMenu(fileName = "Cine Event Question", menuName = "Evdevo/Cine Event Question")]
	public class CineEventQuestion : ScriptableObject
	{
		public CineExchange[] valueCineExchanges;
		public string folderName = "";
		public string GetIndividualQuestion(int idQuestion){
			DebugLogList.LogDialogs("GetIndividualQuestion "+idQuestion);
			// An index at or past the end stops here with the placeholder text, and so does any
			// index into an empty list.
			if (idQuestion >= valueCineExchanges.Length)
			{
				MSG.AffCriticalInfo("cannot find valueCineExchange of ID " + idQuestion + " in " + base.name);

				return "UNKNOWN DATA";
			}
			if (valueCineExchanges.Length == 0)
			{
				MSG.AffCriticalInfo("cannot find valueCineExchange of ID " + idQuestion + " in " + base.name + " valueCineExchange lenght is equal to 0");
				return "UNKNOWN DATA";
			}
			if (folderName == "")
			{
				MSG.AffCriticalInfo("subtitle folderName is NULL");
				return "UNKNOWN DATA";
			}
			if (valueCineExchanges[idQuestion] == null)
			{
				MSG.AffCriticalInfo("cannot find valueCineExchange of ID " + idQuestion + " in " + base.name);
				return "UNKNOWN DATA";
			}
			// Only the first entry returned by the exchange lookup for this folder is turned into
			// text.
			return SubtitleBanner.GetText(MSG.GetDynamic_Exchange (folderName, valueCineExchanges [idQuestion].GetValueString ()) [0], folderName);
		}

		public CineExchange GetIndividualQuestion_CE(int idQuestion){
			// Nothing checks the index here, so an index outside the array throws instead of
			// returning the placeholder.
			return valueCineExchanges[idQuestion];
		}

		public int GetTotalQuestion()
		{
			return valueCineExchanges.Length;
		}

		public void Execute()
		{
			SubtitleAndQuestionManager.GetQuestionBanner().Display(this);
		}

		public CineEventQuestion()
		{
		}
	}
}
