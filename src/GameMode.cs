/*
 * Names the two game modes: free play and career.
 */
using UnityEngine;

public enum GameMode { FreeMode, CareerMode }
