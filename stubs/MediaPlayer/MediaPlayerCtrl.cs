// Stand-in for the MediaPlayerCtrl video player plug-in component; the plug-in is not available here.
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays nothing on screen: a loaded file has the duration its mp4 header ('mvhd' box) gives;
/// playing moves the position with game time and reaching the duration raises OnEnd. A missing
/// file, or one without a readable duration, raises OnVideoError on the next frame.
/// </summary>
public class MediaPlayerCtrl : MonoBehaviour
{
    public enum MEDIAPLAYER_STATE { NOT_READY, READY, END, PLAYING, PAUSED, STOPPED, ERROR }

    public enum MEDIAPLAYER_ERROR { MEDIA_ERROR_NONE, MEDIA_ERROR_IO, MEDIA_ERROR_UNSUPPORTED }

    public delegate void VideoEnd();
    public delegate void VideoError(MEDIAPLAYER_ERROR errorCode, MEDIAPLAYER_ERROR errorCodeExtra);

    public VideoEnd OnEnd;
    public VideoError OnVideoError;
    public bool m_bAutoPlay = true;

    MEDIAPLAYER_STATE state = MEDIAPLAYER_STATE.NOT_READY;
    MEDIAPLAYER_ERROR pendingError;
    float duration;
    float position;

    public void Load(string url)
    {
        string path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
        position = 0f;
        duration = 0f;
        pendingError = MEDIAPLAYER_ERROR.MEDIA_ERROR_NONE;
        if (!File.Exists(path))
        {
            pendingError = MEDIAPLAYER_ERROR.MEDIA_ERROR_IO;
        }
        else
        {
            duration = ReadDuration(File.ReadAllBytes(path));
            if (duration <= 0f)
            {
                pendingError = MEDIAPLAYER_ERROR.MEDIA_ERROR_UNSUPPORTED;
            }
        }
        if (pendingError != MEDIAPLAYER_ERROR.MEDIA_ERROR_NONE)
        {
            state = MEDIAPLAYER_STATE.ERROR;
            return;
        }
        state = m_bAutoPlay ? MEDIAPLAYER_STATE.PLAYING : MEDIAPLAYER_STATE.READY;
    }

    public void Play()
    {
        if (state == MEDIAPLAYER_STATE.END)
        {
            position = 0f;
        }
        if (state != MEDIAPLAYER_STATE.NOT_READY && state != MEDIAPLAYER_STATE.ERROR)
        {
            state = MEDIAPLAYER_STATE.PLAYING;
        }
    }

    public void Pause()
    {
        if (state == MEDIAPLAYER_STATE.PLAYING)
        {
            state = MEDIAPLAYER_STATE.PAUSED;
        }
    }

    public void Stop()
    {
        if (state != MEDIAPLAYER_STATE.NOT_READY && state != MEDIAPLAYER_STATE.ERROR)
        {
            state = MEDIAPLAYER_STATE.STOPPED;
            position = 0f;
        }
    }

    public MEDIAPLAYER_STATE GetCurrentState()
    {
        return state;
    }

    // The position as a fraction 0..1 of the duration.
    public float GetSeekBarValue()
    {
        return duration > 0f ? position / duration : 0f;
    }

    public void SetSeekBarValue(float value)
    {
        position = Mathf.Clamp01(value) * duration;
    }

    void Update()
    {
        if (pendingError != MEDIAPLAYER_ERROR.MEDIA_ERROR_NONE)
        {
            MEDIAPLAYER_ERROR error = pendingError;
            pendingError = MEDIAPLAYER_ERROR.MEDIA_ERROR_NONE;
            OnVideoError?.Invoke(error, MEDIAPLAYER_ERROR.MEDIA_ERROR_NONE);
        }
        if (state == MEDIAPLAYER_STATE.PLAYING)
        {
            position += Time.deltaTime;
            if (position >= duration)
            {
                position = duration;
                state = MEDIAPLAYER_STATE.END;
                OnEnd?.Invoke();
            }
        }
    }

    // Seconds from the movie header: 'mvhd', version, flags, then (32 or 64-bit) creation and
    // modification times, timescale, duration; all big-endian.
    static float ReadDuration(byte[] data)
    {
        byte[] tag = Encoding.ASCII.GetBytes("mvhd");
        for (int i = 0; i + 4 <= data.Length; i++)
        {
            if (data[i] != tag[0] || data[i + 1] != tag[1] || data[i + 2] != tag[2] || data[i + 3] != tag[3])
            {
                continue;
            }
            int p = i + 4;
            bool v1 = p < data.Length && data[p] == 1;
            p += 4 + (v1 ? 16 : 8);
            if (p + (v1 ? 12 : 8) > data.Length)
            {
                return 0f;
            }
            ulong timescale = ReadBig(data, p, 4);
            ulong length = ReadBig(data, p + 4, v1 ? 8 : 4);
            return timescale == 0 ? 0f : (float)((double)length / timescale);
        }
        return 0f;
    }

    static ulong ReadBig(byte[] data, int offset, int count)
    {
        ulong value = 0;
        for (int i = 0; i < count; i++)
        {
            value = (value << 8) | data[offset + i];
        }
        return value;
    }
}
