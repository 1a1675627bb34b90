using UnityEngine;

namespace TordeRel
{
	/// <summary> Keeps its object alive across scene loads. </summary>
	public class Persistent : MonoBehaviour
	{
		void Awake()
		{
			DontDestroyOnLoad(gameObject);
		}
	}
}
