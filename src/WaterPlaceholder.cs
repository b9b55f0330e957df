/*
 * Internal class with no fields and an empty parameterless constructor.
 */
using UnityEngine;
internal class WaterPlaceholder
{
	public WaterPlaceholder ()
	{
	}
}
