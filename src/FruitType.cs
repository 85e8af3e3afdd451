/*
 * Serializable data holder carrying one coctailType value, so it can be edited in the Unity
 * inspector.
 */
using System;
using GlobalStatsLib;

[Serializable]
public class FruitType
{
    public coctailType thisTypeToStickers;
}
