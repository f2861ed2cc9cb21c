// Stand-in for the NGUI kit: the widgets that the scripts set, with no drawing.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = string.Empty;
	public UIAtlas atlas;
	public Color color = new Color(1f, 1f, 1f, 1f);
}

/// <summary>Lays its children out in rows, one cell each.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 60f;

	public void Reposition()
	{
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).localPosition = new Vector3(0f, -cellHeight * i, 0f);
	}
}
