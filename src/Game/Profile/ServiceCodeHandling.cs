namespace TordeRel.UnlockCode
{
	/// <summary>
	/// Settings of the unlock-code system: which app and version a service code must be made for, and
	/// the scene to go back to when the unlock-code screen is left.
	/// </summary>
	public static class ServiceCodeHandling
	{
		public static string sceneToLoadOnExit;
		public static int appID;
		public static string productLine;
		public static int codeVersion;
		public static int codeVersionSecret;
		public static int appVersionMajor;
		public static int appVersionMinor;
	}
}
