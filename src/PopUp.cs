using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using System;

public class PopUp : MonoBehaviour
{
    private Animator anim;
    private Text message;
    /// <summary>
    /// Static, so messages queued from any scene survive and drain through whichever PopUp is
    /// active.
    /// </summary>
    public static Queue<string> messages = new Queue<string>();
    public bool isRunning = false;

    public void Start()
    {
        anim = GetComponent<Animator>();

        message = GetComponentInChildren<Text>();
    }

    /// <summary>
    /// Duplicate text already waiting is dropped; the same text may be queued again once dequeued.
    /// </summary>
    public static void PopIn(string text)
    {
        if (!messages.Contains(text))
        {
            messages.Enqueue(text);
        }
    }

    public void SendMessage()
    {
        // The last message sent has not reached the PopIn clip yet.
        if (isRunning)
            return;
        isRunning = true;
        message.text = messages.Dequeue();
        anim.SetTrigger("PopIn");
        OtherAudioSources.Instance.PlayPlopIn();
    }
    /// <summary>
    /// Shows one message at a time: it waits until the message sent last has reached the "PopIn"
    /// clip on layer 0 and while that clip plays, and sends the next message as soon as any other
    /// clip or no clip is playing.
    /// </summary>
    public void FixedUpdate()
    {
        if (messages.Count > 0 || isRunning)
        {
            var currentAnim = anim.GetCurrentAnimatorClipInfo(0);

            if (currentAnim.Length == 0)
            {
                SendMessage();
            }
            else
            {
                for (int i = 0; i < currentAnim.Length; i++)
                {
                    if (currentAnim[i].clip.name == "PopIn")
                    {
                        isRunning = false;
                        return;
                    }
                }


                SendMessage();
            }


        }
    }
}
