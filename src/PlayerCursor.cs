/*
 * Remembers the last tagged, non-player collider staying inside this trigger and exposes its tag,
 * clearing it when that object leaves.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerCursor : MonoBehaviour
{
    public GameObject triggeredObject;
    public String GetTriggeredObjectTag()
    {
        if (triggeredObject)
            return triggeredObject.tag;
        // Returns the text "null" rather than a null reference, which is the value the tag lookups
        // check for.
        return "null";
    }
    public void OnTriggerStay(Collider other)
    {
        if (other && other.tag != "Untagged" && other.tag != "Player")
        {
            triggeredObject = other.gameObject;
        }
        else if (other == null) triggeredObject = null;
    }
    public void OnTriggerExit(Collider other)
    {
        // Clears only when the stored object exits, so leaving another overlapping collider keeps
        // the current target.
        if (other == null || other.gameObject == triggeredObject)
            triggeredObject = null;
    }
    public void OnDrawGizmos()
    {
        if (triggeredObject)
            Gizmos.color = new Color(1, 0, 0, 0.5f);
        else
            Gizmos.color = new Color(0, 1, 0, 0.5f);
        Gizmos.DrawCube(transform.position, collider.bounds.size);
    }
}
