/*
 * Pairs the names simple and touch with the fixed values 1 and 2.
 */
using UnityEngine;

public enum ControlMode {simple=1,  touch=2}
