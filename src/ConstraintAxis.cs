/*
 * Names the three spatial axes as a serializable enum numbered 0 to 2.
 */
using System;
using UnityEngine;


[System.Serializable]
public enum ConstraintAxis {
    X = 0,
    Y = 1,
    Z = 2,
}
