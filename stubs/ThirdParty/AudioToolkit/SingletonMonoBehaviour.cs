// Stand-in for the global SingletonMonoBehaviour<T> that ships with the ClockStone Audio Toolkit
// (AudioController derives from it); the game's singletons use the same base.
using UnityEngine;

public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	public static T Instance
	{
		get
		{
			if (!_instance)
			{
				_instance = FindObjectOfType<T>();
			}
			return _instance;
		}
	}

	public static bool DoesInstanceExist()
	{
		return Instance != null;
	}

	protected virtual void Awake()
	{
		if (!_instance)
		{
			_instance = this as T;
		}
	}

	protected virtual void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}
}
