/*
 * Serializable choice of user reporting platform; Default is 0, Async is 1.
 */
using System;

[Serializable]
public enum UserReportingPlatformType
{
	Default,
	Async
}
