// Stand-in for the Facebook-login plug-in's FacebookAuthorizerController: holds the Facebook URL-scheme suffix
// that lets the free and the full build share one Facebook app.
using UnityEngine;

public class FacebookAuthorizerController : MonoBehaviour
{
	public string urlSchemeSuffix;
}
