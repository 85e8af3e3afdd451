/*
 * Serializable wrapper around a list of GameObjects, so the list can sit inside other
 * inspector-edited data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GlassButton
{
    public List<GameObject> GlassButton_list;
}
