/*
 * Serializable UnityEvent subclass that passes a Color to its listeners.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[Serializable]
public class ColorChangedEvent : UnityEvent<Color> { }
