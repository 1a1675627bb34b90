namespace TordeRel.InAppStore
{
	public class InAppStoreSupportedFeatures
	{
		// The store shows its own purchase confirmation; otherwise the game presents its purchase dialog
		public bool displaysConfirmationDialogues;
	}
}
