/*
 * Shows or hides its object according to whether GetSocialManager reports the app as
 * authenticated, and re-checks each time that service changes after AwakeEx obtains it.
 */
using System.Collections;

public class IsGetSocialAuthenticated : Visibility
{
    private GetSocialManager getSocialManager;

    protected override IEnumerable AwakeEx()
    {
        yield return WaitAll(base.AwakeEx(), GetService(ref getSocialManager));
    }

    protected override void OnServiceChanged()
    {
        if (HasChanged(getSocialManager))
        {
            SetVisible(getSocialManager.AppAuthenticated());
        }
    }
}
