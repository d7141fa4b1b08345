/*
 * Passes text to Debug.Log only while isLogAvailable, false by default, is set.
 */
using UnityEngine;
public static class DCDebug  {
	public static bool isLogAvailable;
	public static void Log( string str ) {
		if ( isLogAvailable ) {
			Debug.Log( str );
		}
	}
}
