/*
 * Two serializable enums: five marker kinds and three axis choices named x, y and z.
 */
using UnityEngine;
using System;

[Serializable]
public enum MarkerType { Smooth, Transform, Beizer, BeizerCorner, Corner }
[Serializable]
public enum SplineBendAxis { x, y, z }
