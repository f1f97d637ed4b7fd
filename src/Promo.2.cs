using System;
using UnityEngine;

[Serializable]
public class Promo
{
    public string name;
    public Texture image;
    public string url;

    /// <summary>
    /// url starts empty, not null; name and image stay null until set.
    /// </summary>
    public Promo()
    {
        url = string.Empty;
    }

}
