/*
 * Scrolls a UITexture's uvRect offset every frame by x_speed and y_speed per second, using a
 * UITexture on the same object if none is assigned.
 */
using UnityEngine;

public class AnimUV : MonoBehaviour
{
    public UITexture mTexture;
    public float x_speed;
    public float y_speed;

    void Awake()
    {
        if (mTexture == null)
        {
            mTexture = GetComponent<UITexture>();
        }
    }

    void Update()
    {
        if (mTexture != null)
        {
            Rect rect = mTexture.uvRect;
            rect.x += x_speed * Time.deltaTime;
            rect.y += y_speed * Time.deltaTime;
            // uvRect returns a struct copy, so the edited rect has to be assigned back.
            mTexture.uvRect = rect;
        }
    }
}
