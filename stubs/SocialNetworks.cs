// Stand-in for the phone's share sheet plug-in (SocialNetworks): nothing is shared; the call is reported.
using UnityEngine;

public static class SocialNetworks
{
    public static void ShareURL(string title, string url)
    {
        Host.Report("[share] " + title + " " + url);
    }
}
