/*
 * Marker attribute; its constructor ignores the given type.
 */
using UnityEngine;
using System;
 
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
 
    }
}
