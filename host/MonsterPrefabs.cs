// The start's part of the editor: the five monster prefabs.
using System.Text;
using UnityEngine;

namespace GameHost
{
	public static class MonsterPrefabs
	{
		public static void Register()
		{
			EngineHost.RegisterPrefab("MonsterSkullBase", () => Build("MonsterSkullBase", true, true));
			EngineHost.RegisterPrefab("MonsterRabbitBase", () => Build("MonsterRabbitBase", false, true));
			EngineHost.RegisterPrefab("MonsterGakgiBase", () => Build("MonsterGakgiBase", false, false));
			EngineHost.RegisterPrefab("Monster_plants_Base", () => Build("Monster_plants_Base", false, false));
			EngineHost.RegisterPrefab("Monster_HorrorGirlBase", () => Build("Monster_HorrorGirlBase", false, true));
		}

		/// <summary>A root with csMonsterNav and csMonsterDirection (plus csMonster for the skull and
		/// csMonsterNavAni for the three monsters of floor 5's staged encounters) and a "Sprite" child
		/// with the Animator.</summary>
		public static GameObject Build(string _name, bool _withMonster, bool _withNavAni)
		{
			GameObject root = new GameObject(_name);
			GameObject sprite = Ui.Make("Sprite", root.transform);
			sprite.AddComponent<SpriteRenderer>();
			Animator animator = sprite.AddComponent<Animator>();

			root.AddComponent<csMonsterNav>();
			root.AddComponent<csMonsterDirection>().mMonsterSprite = sprite;
			if (_withMonster)
				root.AddComponent<csMonster>();
			if (_withNavAni)
				root.AddComponent<csMonsterNavAni>().mAnimator = animator;
			return root;
		}

		/// <summary>A line for each chaser on the screen, "monster NAME at x,y", and for each figure
		/// that walks a scripted way, "NAME at x,y".</summary>
		public static string Describe()
		{
			StringBuilder text = new StringBuilder();
			foreach (GameObject go in EngineHost.Objects)
			{
				csMonsterNav nav = go.GetComponent<csMonsterNav>();
				if (!go.activeInHierarchy)
					continue;
				if (nav != null && nav.mCurrentTile != null)
				{
					csTileInfo tile = nav.mCurrentTile.GetComponent<csTileInfo>();
					text.AppendLine("  monster " + go.name + " at " + tile.mTileIndexX + "," + tile.mTileIndexY);
				}
				else if (go.GetComponent<csMonsterNavAni>() != null)
				{
					Vector3 position = go.transform.position;
					text.AppendLine("  " + go.name + " at " + ((int)System.Math.Round(position.x) - 1) + "," + (-(int)System.Math.Round(position.y) - 1));
				}
			}
			return text.ToString();
		}
	}
}
