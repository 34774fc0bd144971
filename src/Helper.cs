/*
 * Formats a float second count through placeholders {0} for minutes, {1} for seconds and {2} for
 * the fraction; 125.5 gives 2, 5 and 0.5.
 */
using UnityEngine;

public static class Helper 
{

	public static string SecondsToTime(float seconds, string format)
	{
		int secondsCount = (int)seconds % 60;
		int minutesCount = (int)seconds /60;
		float milliseconds = seconds - (int)seconds;

		return string.Format(format, minutesCount, secondsCount, milliseconds);
	}
}
