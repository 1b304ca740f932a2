/*
 * Plays a frame-by-frame animation on the attached SpriteRenderer. Update adds elapsed time and
 * steps through mSpriteList. On the last frame it wraps to frame 0 when Loop is set, or otherwise
 * disables the component. Play resets the timer, shows frame 0 and re-enables the component.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(SpriteRenderer))]
public class AnimSprite : MonoBehaviour
{
    public SpriteRenderer mSprite;
    public List<Sprite> mSpriteList = new List<Sprite>();

    public bool Loop;

    /// <summary>
    /// Seconds per frame, not frames per second; the default 1/18 shows about 18 frames each
    /// second.
    /// </summary>
    public float fps = 1.0f/18.0f;

    private float _time;
    private int mFrame;

    private void Update()
    {
        if (mSpriteList.Count == 0)
        {
            return;
        }

        _time += Time.deltaTime;

        if (_time >= fps)
        {
            // Subtracting keeps the leftover time instead of zeroing it, but each Update advances
            // at most one frame even after a long stall.
            _time -= fps;
            if (mFrame + 1 >= mSpriteList.Count)
            {
                if (Loop)
                {
                    // (mFrame+1) equals Count here, so the modulo always restarts the loop at
                    // frame 0.
                    SetFrame((mFrame+1) % mSpriteList.Count);
                }else
                {
                    enabled = false;
                }
                
            }else
            {
                SetFrame(mFrame + 1);    
            }
        }
    }

    void SetFrame(int frame)
    {
        mFrame = frame;
        mSprite.sprite = mSpriteList[frame];
    }

    public void Play()
    {
        _time = 0;
        SetFrame(0);
        enabled = true;
    }
}
