/*
 * Serializable data: a window caption and elements that each hold only a caption.
 */
using UnityEngine;
using System;

[Serializable]
public class MenuElement
{
    public string caption;
}

[Serializable]
public class MenuWindow : MonoBehaviour
{
    public string caption;
    public MenuElement[] Elements;
}
