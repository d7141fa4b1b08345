using UnityEngine;

// Marks a serialized field that the normal inspector does not show.
[System.AttributeUsage(System.AttributeTargets.Field)]
public class HideInNormalInspectorAttribute : PropertyAttribute {
}
