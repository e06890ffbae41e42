// Stand-in for 2D Toolkit (tk2d): sprites over the sprite names their collection holds; nothing is drawn.
using UnityEngine;
using System.Collections.Generic;

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dBaseSprite : MonoBehaviour
{
	// The sprite collection: a sprite id is an index into these names (set by whoever builds the scene).
	public List<string> spriteNames = new List<string>();

	public int spriteId { get; set; }
	public Color color { get; set; } = Color.white;

	// Name of the current sprite; "" when the id is outside the collection.
	public tk2dSpriteDefinition CurrentSprite
	{
		get
		{
			tk2dSpriteDefinition def = new tk2dSpriteDefinition();
			def.name = (spriteId >= 0 && spriteId < spriteNames.Count) ? spriteNames[spriteId] : "";
			return def;
		}
	}

	// A name the collection lacks is added, so missing art stays blank but the id is valid.
	public int GetSpriteIdByName(string name)
	{
		int id = spriteNames.IndexOf(name);
		if (id < 0)
		{
			spriteNames.Add(name);
			id = spriteNames.Count - 1;
		}
		return id;
	}

	public void SetSprite(string spriteName)
	{
		spriteId = GetSpriteIdByName(spriteName);
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}
