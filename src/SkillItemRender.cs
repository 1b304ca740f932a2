/*
 * Holds inspector-assigned labels and sprites for one skill slot: cooldown, count, frame, icon,
 * mask, key and name.
 */
using UnityEngine;

public class SkillItemRender : MonoBehaviour
{
    public UILabel cdLabel;
    public UILabel countLabel;
    public UISprite frameSp;
    public GameObject goldIconObj;
    public UISprite iconSprite;
    public UISprite maskSprite;
    public UILabel mLbKey;
    public UILabel mLbName;
}
