using UnityEngine;

/// <summary>
/// Shows the walking direction of the csMonsterNav on this object on mMonsterSprite's Animator
/// ("back", "front", "left", "right", as the scripted monsters' clips are named), and, once
/// mPlayerObject holds the heroine, kills her on contact like csMonster.
/// </summary>
public class csMonsterDirection : MonoBehaviour
{
	public GameObject mPlayerObject;
	public GameObject mMonsterSprite;

	private string mCurrentDirection = string.Empty;
	private float mContactDistance = 0.2f;

	void Start()
	{
	}

	void Update()
	{
		csMonsterNav monsterNav = GetComponent<csMonsterNav>();

		if ( monsterNav != null && monsterNav.mMoveDirection != mCurrentDirection )
		{
			mCurrentDirection = monsterNav.mMoveDirection;

			string trigger = "front";
			if ( mCurrentDirection == "UP" )
				trigger = "back";
			else if ( mCurrentDirection == "LEFT" )
				trigger = "left";
			else if ( mCurrentDirection == "RIGHT" )
				trigger = "right";

			mMonsterSprite.GetComponent<Animator>().SetTrigger( trigger );
		}

		if ( mPlayerObject == null )
			return;

		csCharacterController character = mPlayerObject.GetComponent<csCharacterController>();

		bool sameTile = monsterNav != null && monsterNav.mCurrentTile != null && monsterNav.mCurrentTile == character.mCurrentPlayerTile;
		float distance = Vector2.Distance( transform.position, mPlayerObject.transform.position );

		if ( sameTile || distance < mContactDistance )
		{
			character.CharacterDie();
		}
	}
}
