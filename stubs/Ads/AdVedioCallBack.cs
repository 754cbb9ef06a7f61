// Stand-in for the AdUnion video callback: calls back once the video shown last has ended (at once here).
using System;

public class AdVedioCallBack
{
    public static readonly AdVedioCallBack Instance = new AdVedioCallBack();

    private Action callback;
    private bool videoFinished;

    // The game shows the video first and sets the callback right after: a video that has already ended calls back at once.
    public void SetCallback(Action onVideoWatched)
    {
        callback = onVideoWatched;
        if (videoFinished)
            CallBack();
    }

    internal void VideoFinished()
    {
        videoFinished = true;
        if (callback != null)
            CallBack();
    }

    internal void Reset()
    {
        callback = null;
        videoFinished = false;
    }

    private void CallBack()
    {
        Action watched = callback;
        callback = null;
        videoFinished = false;
        watched();
    }
}
