// Stand-ins for the small plug-ins: UTNotifications, GameAnalytics, Firebase.DynamicLinks, NativeShare, UniPasteBoard.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UTNotifications
{
    // Keeps the scheduled local notifications by id (the same id replaces the earlier one) and prints them.
    public class Manager
    {
        public class Notification
        {
            public int triggerInSeconds;
            public string title, text;
        }

        public static Manager Instance { get; } = new Manager();
        public readonly Dictionary<int, Notification> Scheduled = new Dictionary<int, Notification>();

        public void Initialize(bool willHandleReceivedNotifications, int startId, bool incrementalId) { }

        public void ScheduleNotification(int triggerInSeconds, string title, string text, int id)
        {
            Scheduled[id] = new Notification { triggerInSeconds = triggerInSeconds, title = title, text = text };
            Console.WriteLine("Notification " + id + " in " + triggerInSeconds + " s: " + title + " - " + text);
        }
    }
}

namespace GameAnalyticsSDK
{
    public enum GAErrorSeverity { Error }

    // Prints what would be sent to GameAnalytics.
    public static class GameAnalytics
    {
        public static void SetCustomId(string customId) { Console.WriteLine("GameAnalytics custom id: " + customId); }
        public static void NewErrorEvent(GAErrorSeverity severity, string message) { Console.WriteLine("GameAnalytics " + severity + ": " + message); }
    }
}

namespace Firebase.DynamicLinks
{
    public sealed class ShortDynamicLink
    {
        public Uri Url { get; }
    }

    public sealed class DynamicLinkComponents
    {
        public DynamicLinkComponents(Uri link, string domainUriPrefix)
        {
            LongDynamicLink = new Uri(domainUriPrefix + "/?link=" + Uri.EscapeDataString(link.AbsoluteUri));
        }

        public Uri LongDynamicLink { get; }
    }

    // No link service can be reached here: the short-link request fails.
    public static class DynamicLinks
    {
        public static Task<ShortDynamicLink> GetShortLinkAsync(DynamicLinkComponents components)
        {
            return Task.FromException<ShortDynamicLink>(new InvalidOperationException("no dynamic link service"));
        }
    }
}

// Prints and keeps what would be shared.
public static class NativeShare
{
    public static readonly List<string> Shared = new List<string>();

    public static void Share(string body, string subject, bool chooser, string mimeType, string chooserText)
    {
        Shared.Add(body);
        Console.WriteLine("Share (" + subject + "): " + body);
    }
}

// Keeps and prints the text copied to the clipboard.
public static class UniPasteBoard
{
    public static string text;

    public static void SetClipBoardString(string value)
    {
        text = value;
        Console.WriteLine("Clipboard: " + value);
    }
}
