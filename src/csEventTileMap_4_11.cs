using UnityEngine;

/// <summary>
/// Second bedroom with the devil: the same drama as 4_10, on the same flags, so it plays once
/// across both rooms.
/// </summary>
public class csEventTileMap_4_11 : csEventTileMap_4_10
{
}
