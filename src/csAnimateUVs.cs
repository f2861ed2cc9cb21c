/*
 * Scrolls the main texture offset diagonally by mSpeed per second, on the Foreground sorting
 * layer.
 */
using UnityEngine;

public class csAnimateUVs : MonoBehaviour
{
	public float mSpeed;

	void Start()
	{
		this.renderer.sortingLayerName = "Foreground";
	}
	
	void Update()
	{
		this.renderer.material.mainTextureOffset = new Vector2(Time.time * mSpeed, Time.time * mSpeed);
	}
}
