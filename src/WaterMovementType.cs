/*
 * Four water movement modes, with underlying values from 0 (directional) to 3 (still).
 */
using UnityEngine;

public enum WaterMovementType
{
    directional,
    island,
    flowmap,
    still
}
