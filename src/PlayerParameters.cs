/*
 * Component holding only text: the death message, two resurrection texts and three button labels.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerParameters : MonoBehaviour
{
    //texts shown when the player dies
    public string deadText;
    public string resurect1Text;
    public string resurect2Text;
    public string resurrectButtonText;
    public string menuButtonText;
    public string tryAgainButtonText;
}
