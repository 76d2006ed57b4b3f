/*
 * Declares two delegates for feature-showing notifications: one takes event args, the other a
 * window handle and function id.
 */
using System;

using Syromex.AppFramework.Common;
using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    public delegate void FeatureShowingEventHandler(object sender, FeatureShowingEventArgs e);
    public delegate void FeatureShowEventHandler(IntPtr hwnd, string functionId);
}
