/*
 * Moves the material to the next colour in colors, wrapping; an unlisted colour gives the first.
 */
using System;
using UnityEngine;

public class LevelTheme : MonoBehaviour
{
    public Color[] colors;
    public Material material;

    public void NewTheme()
    {
        material.color = colors[(Array.IndexOf(colors, material.color) + 1) % colors.Length];
    }
}
