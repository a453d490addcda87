using UnityEngine.UI;
using Xunit;

// What the tests do on screen: tap a button and let the fades settle, see whether an object shows, read a text.
static class OnScreen
{
    public static void Tap(string name)
    {
        Assert.Null(Host.Tap(name));
        Host.Wait(0.5f);
    }

    public static bool On(string name)
    {
        return Host.Find(name) != null;
    }

    public static string Text(string name)
    {
        return Host.Find<Text>(name).text;
    }
}
