/*
 * Marker attribute taking a Type that it ignores; only its presence matters.
 */
using System;


public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}
