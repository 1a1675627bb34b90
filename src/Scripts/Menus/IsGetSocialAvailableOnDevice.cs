using UnityEngine;
using GetSocialSdk.Core;

public class IsGetSocialAvailableOnDevice : Visibility
{
    void Start()
    {
        //make sure it is invisible for not supported platforms
        SetVisible(false);
    }
}
