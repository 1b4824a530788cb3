/*
 * Sets up a display ad through AdController, caches it and then loads it, both from the static
 * loadDisplayAd and again whenever onModuleFailedEvent is called; Start, Update and Main do
 * nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class LeadboltAd : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void onModuleFailedEvent()
    {
        loadDisplayAd();
    }

    public static void loadDisplayAd()
    {
        AdController.initAdWithSectionId("YOUR_SECTION_ID", AdController.TYPE_DISPLAY);
        AdController.loadAdToCache();
        AdController.loadAd();
    }

    public virtual void Main()
    {
    }
}
