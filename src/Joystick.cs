/*
 * Component with no fields or methods beyond those it inherits.
 */
using UnityEngine;
using System;

[Serializable]
public class Joystick : MonoBehaviour
{
}
