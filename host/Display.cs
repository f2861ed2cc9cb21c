// The start: prints what the screen shows: the scene, the map, the heroine, the chasers and the
// blocks, each visible panel with its labels, pictures and buttons, the sounds started and the log
// lines since the last print.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace GameHost
{
	/// <summary>
	/// Each call prints the whole screen afresh, except sounds and log lines: the two counters
	/// remember how many entries were already printed, so later calls show only newer ones.
	/// </summary>
	public static class Display
	{
		private static int mSoundsShown;
		private static int mLogShown;

		public static string Describe()
		{
			StringBuilder text = new StringBuilder();
			text.Append("scene " + EngineHost.CurrentScene);
			// Find returns only an active object, so in the title scene the first line holds just
			// the scene name.
			GameObject playObject = GameObject.Find("PlayGameController");
			csPlayGameController play = playObject == null ? null : playObject.GetComponent<csPlayGameController>();
			if (play != null && play.mPlayerObject != null)
			{
				csCharacterController heroine = play.mPlayerObject.GetComponent<csCharacterController>();
				// Uses the heroine's grid index, not her transform; e.g. index (3,4) prints
				// 'heroine at 3,4', with ' (hidden)' added while her own object is inactive.
				text.Append(" | map " + play.mCurrentMapString + " | heroine at " + heroine.mCurrentIndex.x + "," + heroine.mCurrentIndex.y + " facing " + heroine.mCharacterDirection + (heroine.gameObject.activeSelf ? "" : " (hidden)"));
				GameObject shown = play.mPlayerCamera.GetComponent<csCameraTracking>().mTargetObject;
				if (shown != null && shown != play.mPlayerObject)
					text.Append(" | camera on " + shown.name);
			}
			text.AppendLine();
			text.Append(MonsterPrefabs.Describe());
			foreach (GameObject go in EngineHost.Objects)
			{
				csMoveableObject block = go.GetComponent<csMoveableObject>();
				// A block is shown only while it is active and on a tile, and it is placed by that
				// tile's indices.
				if (block == null || block.mCurrentTile == null || !go.activeInHierarchy)
					continue;
				csTileInfo tile = block.mCurrentTile.GetComponent<csTileInfo>();
				text.AppendLine("  block at " + tile.mTileIndexX + "," + tile.mTileIndexY);
			}
			GameObject uiRoot = GameObject.Find("UI Root");
			if (uiRoot != null)
			{
				for (int i = 0; i < uiRoot.transform.childCount; i++)
				{
					GameObject panel = uiRoot.transform.GetChild(i).gameObject;
					// The prefix test drops both BlackCover and BlackCoverUnderUI; Shadow is
					// dropped by exact name.
					if (!panel.activeInHierarchy || panel.name.StartsWith("BlackCover") || panel.name == "Shadow")
						continue;
					List<string> parts = new List<string>();
					Collect(panel.transform, parts);
					text.AppendLine("  [" + panel.name + "] " + string.Join("  ", parts));
				}
			}
			// With 5 sounds played and 3 already shown, Skip(3) yields the last two and the
			// counter becomes 5.
			List<string> sounds = AudioController.Played.Skip(mSoundsShown).ToList();
			mSoundsShown = AudioController.Played.Count;
			if (sounds.Count > 0)
				text.AppendLine("  sounds: " + string.Join(", ", sounds));
			foreach (string line in EngineHost.Log.Skip(mLogShown))
				text.AppendLine("  log: " + line);
			mLogShown = EngineHost.Log.Count;
			return text.ToString();
		}

		/// <summary>
		/// Walks depth first, in child order, adding quoted label text, the sprite name in
		/// parentheses and, for a BoxCollider object that Ui.IsButton accepts, its name in angle
		/// brackets, marked ' off' when the collider is disabled; an inactive node hides its whole
		/// subtree.
		/// </summary>
		private static void Collect(Transform _node, List<string> _parts)
		{
			GameObject go = _node.gameObject;
			if (!go.activeInHierarchy)
				return;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.text != string.Empty)
				_parts.Add("\"" + label.text + "\"");
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
				_parts.Add("(" + sprite.spriteName + ")");
			if (go.GetComponent<BoxCollider>() != null && Ui.IsButton(go))
				_parts.Add("<" + go.name + (go.collider.enabled ? "" : " off") + ">");
			for (int i = 0; i < _node.childCount; i++)
				Collect(_node.GetChild(i), _parts);
		}
	}
}
