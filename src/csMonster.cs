using UnityEngine;

/// <summary>
/// Deadly to the heroine once mPlayerObject holds her: on contact (the tile of a csMonsterNav on
/// this object is hers, or it comes within mContactDistance of her) she dies through
/// csCharacterController.CharacterDie. Also on the thrown knife of map 7-2.
/// </summary>
public class csMonster : MonoBehaviour
{
	public GameObject mPlayerObject;

	private float mContactDistance = 0.2f;

	void Start()
	{
	}

	void Update()
	{
		if ( mPlayerObject == null )
			return;

		csCharacterController character = mPlayerObject.GetComponent<csCharacterController>();
		csMonsterNav monsterNav = GetComponent<csMonsterNav>();

		bool sameTile = monsterNav != null && monsterNav.mCurrentTile != null && monsterNav.mCurrentTile == character.mCurrentPlayerTile;
		float distance = Vector2.Distance( transform.position, mPlayerObject.transform.position );

		if ( sameTile || distance < mContactDistance )
		{
			character.CharacterDie();
		}
	}
}
