/*
 * Close policies. The obsolete AskIfNotFinish still holds value 1, which keeps AlwaysAllow at 2.
 */
using System;

namespace EltaLix
{
	public enum AllowClose
	{
		Ask = 0,
		[Obsolete("Use AllowClose.Ask instead")]
		AskIfNotFinish,
		AlwaysAllow
	}
}
