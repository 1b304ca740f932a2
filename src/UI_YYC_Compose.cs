/*
 * A five-slot fry compose screen. Clicking a slot opens the fry picker, limited to the type of fry
 * already in the other slots and excluding those fry, and the picked fry fills that slot. Compose
 * sends the five fry codes only when every slot is filled. Any fry change event from the server
 * empties all slots again, and the listener is removed when the window exits.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 鱼苗合成：放入 5 条同类同级的空闲鱼苗，合成一条更高级的
/// </summary>
public class UI_YYC_Compose : UILayer
{
    const int ComposeCount = 5;

    public UISprite[] mSprFry = new UISprite[ComposeCount];
    YYCFryInfo[] mFrys = new YYCFryInfo[ComposeCount];

    public void InitData()
    {
        for (int i = 0; i < ComposeCount; i++)
        {
            SetFry(i, null);
        }
    }

    void SetFry(int index, YYCFryInfo info)
    {
        // A null fry empties the slot and hides its sprite.
        mFrys[index] = info;
        mSprFry[index].gameObject.SetActive(info != null);
        if (info != null)
        {
            mSprFry[index].spriteName = info.vo_fry.IconID;
        }
    }

    /// <summary>
    /// 只能选和其他格子同类同级、且不在其他格子里的鱼苗
    /// </summary>
    void SelectFry(int index)
    {
        // Stays int.MaxValue when no other slot is filled; otherwise it takes the type of the last
        // filled slot found.
        int type_val = int.MaxValue;
        List<YYCFryInfo> exclude = new List<YYCFryInfo>();
        for (int i = 0; i < ComposeCount; i++)
        {
            if (i != index && mFrys[i] != null)
            {
                type_val = mFrys[i].TypeVal;
                exclude.Add(mFrys[i]);
            }
        }
        // The callback captures index, so the picked fry lands in the slot that was clicked.
        UI.EnterUI<UI_YYC_SelectFry>(GameEnum.YYC).InitData(info => SetFry(index, info), type_val, mFrys[index], exclude);
    }

    void Compose()
    {
        // One empty slot is enough to show the hint and send nothing.
        foreach (YYCFryInfo info in mFrys)
        {
            if (info == null)
            {
                Tools.MessageHint(string.Format("请放入{0}条同类鱼苗", ComposeCount));
                return;
            }
        }
        NetClient.Send(NetCmdType.SUB_C_COMPOSE_FRY, new CS_GR_ComposeFry()
        {
            Fry1 = mFrys[0].msg_fry.UniqueCode,
            Fry2 = mFrys[1].msg_fry.UniqueCode,
            Fry3 = mFrys[2].msg_fry.UniqueCode,
            Fry4 = mFrys[3].msg_fry.UniqueCode,
            Fry5 = mFrys[4].msg_fry.UniqueCode,
        });
    }

    /// <summary>
    /// 鱼苗变化（包括合成成功）后清空格子
    /// </summary>
    void OnEventHandle(GameEvent type, object obj)
    {
        InitData();
    }

    public override void OnNodeLoad()
    {
        if (!GameConfig.IsUI720)
        {
            mTf.localScale = Vector3.one * 1.5f;
        }
        EventManager.RegisterEvent(GameEvent.YYC_FryChange, OnEventHandle);
    }

    public override void OnExit()
    {
        EventManager.UnRegisterEvent(GameEvent.YYC_FryChange, OnEventHandle);
    }

    public override void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_close":
                Close();
                break;
            case "btn_compose":
                Compose();
                break;
            case "slot_1":
            case "slot_2":
            case "slot_3":
            case "slot_4":
            case "slot_5":
                // The sixth character is the slot digit: slot_3 gives '3' minus '1', which is
                // index 2.
                SelectFry(obj.name[5] - '1');
                break;
        }
    }

    public override void OnNodeAsset(string name, Transform tf)
    {
        switch (name)
        {
            case "spr_fry_1":
            case "spr_fry_2":
            case "spr_fry_3":
            case "spr_fry_4":
            case "spr_fry_5":
                // The ninth character is the digit: spr_fry_4 gives index 3.
                mSprFry[name[8] - '1'] = tf.GetComponent<UISprite>();
                break;
        }
    }
}
