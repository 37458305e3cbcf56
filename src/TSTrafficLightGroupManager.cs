/*
 * Holds inspector-editable green (25) and yellow (5) light durations for a group.
 */
using UnityEngine;

public class TSTrafficLightGroupManager : MonoBehaviour
{
    public float greenLightTime = 25f;
    public float yellowLightTime = 5f;
}
