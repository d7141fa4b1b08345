/*
 * Extends DCObject with a string objectID field.
 */
using UnityEngine;

public class DCObjectWithID : DCObject
{
	public string objectID;
}
