using System;

namespace TordeRel.CheatGui
{
	/// <summary> Marks a property or field the cheat GUI displays. </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class CheatGuiDisplayableAttribute : Attribute
	{
		public CheatGuiDisplayableAttribute(bool inEditor, bool inPlayer)
		{
			InEditor = inEditor;
			InPlayer = inPlayer;
		}

		public bool InEditor { get; private set; }
		public bool InPlayer { get; private set; }
	}
}
