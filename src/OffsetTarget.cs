/*
 * Holds a position offset and a rotation offset as serializable vectors.
 */
using UnityEngine;
using System;

[System.Serializable]
public class OffsetTarget
{
    public Vector3 posOffset;
    public Vector3 rotOffset;
}
