// Stand-in for the SocialNetworks share plug-in: nothing is sent; each share prints one line.
using System;

public static class SocialNetworks
{
    public static void ShareURL(string title, string url)
    {
        Console.WriteLine("SocialNetworks.ShareURL: " + title + " " + url);
    }
}
