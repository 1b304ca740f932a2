/*
 * Fills one player's row of the two-player match result from a tagMatchResult, writing to the
 * three widgets that OnNodeAsset binds by child node name.
 */
using UnityEngine;

/// <summary>
/// 双人比赛结算里一个玩家的头像、昵称和得分
/// </summary>
public class Item_3D_MatchResultPK : UIItem
{
    public UITexture mTexturePlayer;
    public UILabel mLbName;
    public UILabel mLbScore;

    public void InitData(tagMatchResult result)
    {
        // Makes the row visible before filling it; the score label uses plain ToString, not the
        // Tools.ToStr shortening used for gold elsewhere.
        Show();
        UserManager.SetPlayerIcon(mTexturePlayer, result.FaceID);
        mLbName.text = result.NickName;
        mLbScore.text = result.Score.ToString();
    }

    /// <summary>
    /// Node names not listed here are ignored.
    /// </summary>
    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "item_texture_icon":
                mTexturePlayer = tf.GetComponent<UITexture>();
                break;
            case "item_lb_name":
                mLbName = tf.GetComponent<UILabel>();
                break;
            case "item_lb_score":
                mLbScore = tf.GetComponent<UILabel>();
                break;
        }
    }
}
