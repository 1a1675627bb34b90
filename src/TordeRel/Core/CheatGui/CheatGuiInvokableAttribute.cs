using System;

namespace TordeRel.CheatGui
{
	/// <summary> Marks a method the cheat GUI offers as a button. </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class CheatGuiInvokableAttribute : Attribute
	{
		public CheatGuiInvokableAttribute(bool inEditor, bool inPlayer)
		{
			InEditor = inEditor;
			InPlayer = inPlayer;
		}

		public bool InEditor { get; private set; }
		public bool InPlayer { get; private set; }
	}
}
