using UnityEngine;

public static class ScreenDimension
{
    const float centimetersPerInch = 2.54f;

    /// <summary>
    /// Returns pixels per centimeter and prefers Screen.dpi, where 0 means unknown. Without dpi,
    /// the screen width is taken as 9.3 cm on touch devices and 45 cm on desktop. Examples: 160 dpi
    /// gives about 63; a 1080-pixel-wide touch screen gives about 116.
    /// </summary>
    public static float GetDotsPerCentimeter()
    {
        float dotsPerCentimeter;

        if (DeviceInput.IsPlatformWithTouchInput())
        {
            // for mobile usage we calculate how many dots/pixel fit into a centimeter

            // this is the estimated value for a not well defined device (no unity dpi supportet)
            // for example android in combination with a unity build

            dotsPerCentimeter = Screen.width / 9.3f;

            if (Screen.dpi != 0.0f)
            {
                // this is the "best case" situation where we can use really diretly "buildin" Unity values
                dotsPerCentimeter = Screen.dpi / centimetersPerInch;
            }
            
        }
        else
        {
            // this is a estimated value for the desktop computers 
            // for example Mac, Linux and Windows

            dotsPerCentimeter = Screen.width / 45.0f;
            
            if (Screen.dpi != 0.0f)
            {
                // this is the "best case" situation where we can use really diretly "buildin" Unity values
                dotsPerCentimeter = Screen.dpi / centimetersPerInch;
            }
        }
        
        return dotsPerCentimeter;
    }
}
