/*
 * Component holding a list of phrase strings, with no behaviour.
 */
using UnityEngine;
using System;

[Serializable]
public class Monolog : MonoBehaviour
{
    public string[] phrases;
}
