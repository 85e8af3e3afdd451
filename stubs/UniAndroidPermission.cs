// Stand-in for the UniAndroidPermission plug-in, the phone's runtime permission dialog: a request
// waits until the host answers it (Answer), and its callback runs on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AndroidPermission
{
    CAMERA
}

public static class UniAndroidPermission
{
    private static readonly HashSet<AndroidPermission> granted = new HashSet<AndroidPermission>();
    private static readonly List<(AndroidPermission permission, Action allow, Action deny)> pending =
        new List<(AndroidPermission, Action, Action)>();
    private static bool? answer;

    public static bool IsPermitted(AndroidPermission permission)
    {
        return granted.Contains(permission);
    }

    public static void RequestPremission(AndroidPermission permission, Action onAllow = null, Action onDeny = null)
    {
        Engine.Say("permission", permission + " asked");
        pending.Add((permission, onAllow, onDeny));
    }

    /// <summary>
    /// The player's answer to every pending request; false when none is pending.
    /// </summary>
    public static bool Answer(bool allow)
    {
        if (pending.Count == 0) return false;
        answer = allow;
        return true;
    }

    internal static void Tick()
    {
        if (answer == null) return;
        bool allow = answer.Value;
        answer = null;
        var requests = pending.ToArray();
        pending.Clear();
        foreach (var request in requests)
        {
            Engine.Say("permission", request.permission + (allow ? " allowed" : " denied"));
            if (allow) granted.Add(request.permission);
            (allow ? request.allow : request.deny)?.Invoke();
        }
    }

    internal static void Reset()
    {
        granted.Clear();
        pending.Clear();
        answer = null;
    }
}
