// Stand-in for the ad network's plug-in (AdController), an ad service that cannot be reached here:
// each call logs what was asked (section id and type); it serves no ad and calls nothing back.
using UnityEngine;

public static class AdController
{
    public const int TYPE_DISPLAY = 1;

    private static string section;
    private static int type;

    public static void initAdWithSectionId(string sectionId, int adType)
    {
        section = sectionId;
        type = adType;
        Engine.Log("AdController.initAdWithSectionId(\"" + sectionId + "\", " + adType + ")");
    }

    public static void loadAdToCache()
    {
        Engine.Log("AdController.loadAdToCache() section " + section + " type " + type + ": no ad served");
    }

    public static void loadAd()
    {
        Engine.Log("AdController.loadAd() section " + section + " type " + type + ": no ad served");
    }
}
