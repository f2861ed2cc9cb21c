/*
 * Empty component: its constructor, Start and Update do nothing.
 */
using UnityEngine;

public class csEventTileMap_3_11 : MonoBehaviour
{
    public csEventTileMap_3_11() {}

    void Start()
    {
    }

    void Update()
    {
    }
}
