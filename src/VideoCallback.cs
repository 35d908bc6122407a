/*
 * Records whether the last non-skippable video load failed: a load clears isVideoFail, a failed
 * load sets it, and other events do nothing.
 */
using AppodealAds.Unity.Common;
using UnityEngine;
using SmartLocalization;
using AppodealAds.Unity.Api;

public class VideoCallback : INonSkippableVideoAdListener
{
    /// <summary>
    /// Static, so it is shared across instances and stays false until a failure.
    /// </summary>
    public static bool isVideoFail;

    public void onNonSkippableVideoLoaded()
    {
        isVideoFail = false;
    }

    public void onNonSkippableVideoFailedToLoad()
    {
        isVideoFail = true;
    }

    public void onNonSkippableVideoShown()
    {
    }

    public void onNonSkippableVideoFinished()
    {
    }

    public void onNonSkippableVideoClosed()
    {
    }
}
