/*
 * Lists four end-of-game outcomes: success, fail, time up and crashed.
 */
using UnityEngine;

public enum GameOverState { success, fail, timeUp, crashed }
