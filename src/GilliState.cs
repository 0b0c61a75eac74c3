/*
 * Gilli states; SwipeGesture only flicks while eFLICKABLE, then sets eFLYING.
 */
using UnityEngine;

public enum GilliState
{
    eNONE = 0,
    eJUMPING,
    eFLICKABLE,
    eFLYING,
}
