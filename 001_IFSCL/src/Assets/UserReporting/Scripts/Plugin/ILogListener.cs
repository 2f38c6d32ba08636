/*
 * Contract for receiving one log message with its stack trace and Unity LogType.
 */
using UnityEngine;

namespace Assets.UserReporting.Scripts.Plugin
{
	public interface ILogListener
	{
		void ReceiveLogMessage(string logString, string stackTrace, LogType logType);
	}
}
