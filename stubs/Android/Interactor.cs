// Stand-in for the Android side: the player activity and the project's Java plug-in class that fronts the ad,
// store, leaderboard, analytics and rating services. It prints each request; a purchase or restore is answered
// unpaid (only a test's own call to AnswerPaid makes it paid), a video ad as watched; other requests get no answer.
// Answers go to CallBackReceiver on the scene object named UnityInteractor, as the Android side's message does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AndroidSide
{
    public static class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject("android.app.Activity");
    }

    public static class Interactor
    {
        const int VideoAd = 4, Purchase = 12, Restore = 13;
        static bool paid;

        /// <summary>Every request received: its number, id and value.</summary>
        public static readonly List<(int type, string id, string value)> Requests = new List<(int, string, string)>();

        /// <summary>For a test only: purchases and restores answer paid from now on.</summary>
        public static void AnswerPaid(bool value) => paid = value;

        public static void Send(AndroidJavaObject activity, int reqType, string strId, string strVal)
        {
            Requests.Add((reqType, strId, strVal));
            Console.WriteLine($"[android] request {reqType} id={strId} value={strVal}");
            if (reqType == Purchase || reqType == Restore) Answer($"InApp,{strId},{(paid ? "TRUE" : "FALSE")}");
            else if (reqType == VideoAd) Answer("VideoAd,0,TRUE");
        }

        static void Answer(string message)
        {
            Console.WriteLine("[android] answer " + message);
            GameObject.Find("UnityInteractor")?.SendMessage("CallBackReceiver", message);
        }
    }
}
