// Stand-in for the SocialConnector plugin's share sheet: prints the three values it is handed.
using System;

public static class SocialConnector
{
    public static void Share(string text, string url, string textureUrl)
    {
        Console.WriteLine("Share: " + text + " | " + url + " | " + textureUrl);
    }
}
