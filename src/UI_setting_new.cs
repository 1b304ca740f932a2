/*
 * A settings window with music and sound toggles and an account switch button. Each toggle is a
 * pair of buttons: the on one shows while the volume is above zero and the off one otherwise.
 * Clicking the visible one sets the volume to 0 or 1 and redraws both pairs. The switch button is
 * hidden when opened from inside a game.
 */
using UnityEngine;

/// <summary>
/// 设置：音乐和音效开关；在大厅打开时还能切换账号
/// </summary>
public class UI_setting_new : UILayer
{
    public GameObject mBtnMusicOn;
    public GameObject mBtnMusicOff;
    public GameObject mBtnSoundOn;
    public GameObject mBtnSoundOff;
    public GameObject mBtnSwitch;

    /// <summary>
    /// is_game：在游戏里打开，不能切换账号
    /// </summary>
    public void InitData(bool is_game)
    {
        mBtnSwitch.SetActive(!is_game);
        RefershState();
    }

    void RefershState()
    {
        // Any volume above zero counts as on, so 0.3 shows the on button.
        mBtnMusicOn.SetActive(AudioManager.MusicVolume > 0);
        mBtnMusicOff.SetActive(AudioManager.MusicVolume <= 0);
        mBtnSoundOn.SetActive(AudioManager.SoundVolume > 0);
        mBtnSoundOff.SetActive(AudioManager.SoundVolume <= 0);
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_music_on":
                // Clicking the visible on button mutes; clicking off sets full volume 1, not any
                // earlier level.
                AudioManager.MusicVolume = 0;
                RefershState();
                break;
            case "btn_music_off":
                AudioManager.MusicVolume = 1;
                RefershState();
                break;
            case "btn_sound_on":
                AudioManager.SoundVolume = 0;
                RefershState();
                break;
            case "btn_sound_off":
                AudioManager.SoundVolume = 1;
                RefershState();
                break;
            case "btn_switch":
                // Goes to login without a confirmation.
                UserManager.GoLogin();
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            // The nodes are bound by the same names the click handler switches on.
            case "btn_music_on":
                mBtnMusicOn = tf.gameObject;
                break;
            case "btn_music_off":
                mBtnMusicOff = tf.gameObject;
                break;
            case "btn_sound_on":
                mBtnSoundOn = tf.gameObject;
                break;
            case "btn_sound_off":
                mBtnSoundOff = tf.gameObject;
                break;
            case "btn_switch":
                mBtnSwitch = tf.gameObject;
                break;
        }
    }
}
