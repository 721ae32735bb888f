/*
 * An empty ScriptableObject type with no fields or methods.
 */
using UnityEngine;

public class PropStyleData : ScriptableObject
{
}
