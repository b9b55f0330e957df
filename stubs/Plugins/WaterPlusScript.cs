// Stand-in for the water asset's script: only the texture scroll the game drives through velocity.
using UnityEngine;

public class WaterPlusScript : MonoBehaviour
{
	/// <summary>
	/// Texture offset change per second.
	/// </summary>
	public Vector2 velocity;

	public WaterPlusScript()
	{
	}

	void Update()
	{
		if (renderer != null)
		{
			renderer.material.mainTextureOffset += velocity * Time.deltaTime;
		}
	}
}
