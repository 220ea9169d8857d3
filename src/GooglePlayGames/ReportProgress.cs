/*
 * Delegate that reports progress for an id, with a success callback.
 */
using UnityEngine;
using System;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
