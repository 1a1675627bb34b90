// Stand-in for 2D Toolkit's (Unikron Software) tk2dBaseSprite: a sprite showing one definition of its collection.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	[SerializeField] tk2dSpriteCollectionData collection;
	[SerializeField] int _spriteId;
	[SerializeField] Vector3 _scale = new Vector3(1.0f, 1.0f, 1.0f);

	public tk2dSpriteCollectionData Collection
	{
		get { return collection; }
		set { collection = value; }
	}

	public int spriteId
	{
		get { return _spriteId; }
		set { _spriteId = value; }
	}

	public Vector3 scale
	{
		get { return _scale; }
		set { _scale = value; }
	}

	public tk2dSpriteDefinition CurrentSprite
	{
		get
		{
			if (collection == null || _spriteId < 0 || _spriteId >= collection.spriteDefinitions.Length)
			{
				return null;
			}
			return collection.spriteDefinitions[_spriteId];
		}
	}

	public bool SetSprite(string name)
	{
		if (collection == null)
		{
			return false;
		}
		int id = collection.GetSpriteIdByName(name);
		if (id < 0)
		{
			return false;
		}
		_spriteId = id;
		return true;
	}

	public void SwitchCollectionAndSprite(tk2dSpriteCollectionData newCollection, int newSpriteId)
	{
		collection = newCollection;
		_spriteId = newSpriteId;
	}
}
