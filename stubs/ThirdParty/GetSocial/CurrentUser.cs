// Stand-in for the GetSocial SDK for Unity (namespace GetSocialSdk.Core): the SDK's signed-in user.
namespace GetSocialSdk.Core
{
	public class CurrentUser
	{
		public CurrentUser(string id)
		{
			Id = id;
		}

		public string Id { get; private set; }
	}
}
