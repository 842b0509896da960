/*
 * Constructs an Android Java object with the message and duration; LENGTH_SHORT is 0.
 */
using UnityEngine;

public class Toast
{
	public static int LENGTH_SHORT;

	public static int LENGTH_LONG = 1;

	public static void showText (string message, int duration)
	{
		new AndroidJavaObject ("admob.admob", new object[] {
			message,
			duration
		});
	}
}
