/*
 * Wraps a row of colliders in a serializable class, so an array of these can hold rows of
 * colliders.
 */
using UnityEngine;

[System.Serializable]
public class mapCollider{
	public Collider[] row;
}
