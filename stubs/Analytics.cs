// Stand-ins for Firebase Analytics and Unity Analytics, services that are not rebuilt: each screen visit and each
// event is printed as one line with its parameters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string Text;
        public Parameter(string name, string value) { Text = name + "=" + value; }
        public Parameter(string name, long value) { Text = name + "=" + value; }
    }

    public static class FirebaseAnalytics
    {
        public static void SetCurrentScreen(string screenName, string screenClass) =>
            Console.WriteLine($"firebase screen: {screenName} ({screenClass})");

        public static void LogEvent(string name, params Parameter[] parameters) =>
            Console.WriteLine($"firebase event: {name} {string.Join(" ", parameters.Select(p => p.Text))}");
    }
}

namespace UnityEngine.Analytics
{
    public static class AnalyticsEvent
    {
        public static void ScreenVisit(string screenName) => Console.WriteLine("unity analytics screen: " + screenName);
    }

    public static class Analytics
    {
        public static void CustomEvent(string name, IDictionary<string, object> data) =>
            Console.WriteLine($"unity analytics event: {name} {string.Join(" ", data.Select(p => p.Key + "=" + p.Value))}");
    }
}
