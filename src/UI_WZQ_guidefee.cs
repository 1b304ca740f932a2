/// <summary>
/// Lets the player pick a win/loss cap in gold and submit it to the server. Preset and increment
/// buttons, plus every edit of the input field, pass through SetGold, which caps the value at
/// WZQTableManager.MaxPayMoney. ConfirmGold checks the value against the minimum and maximum, then
/// sends a SUB_C_SET_TRANS_SCORE request. OnNetHandle is registered in OnNodeLoad and unregistered
/// in OnExit, and closes the layer when a SUB_C_ITEM_HERO reply carries RetCode 0.
/// </summary>
public class UI_WZQ_guidefee : UILayer
{
    /// <summary>
    /// Assigned in OnNodeAsset from the input_gold node, so every method that reads it needs that
    /// asset to be loaded first.
    /// </summary>
    public UIInput mInputGold;

    public void InitData()
    {
        this.SetGold((long)20000000);
    }

    /// <summary>
    /// Caps the value at the maximum but not at the minimum, and shows zero or a negative value as
    /// an empty field. Values are written with Tools.longToStr, and the readers strip commas before
    /// parsing.
    /// </summary>
    private void SetGold(long val)
    {
        if (val > WZQTableManager.MaxPayMoney)
        {
            val = WZQTableManager.MaxPayMoney;
        }
        if (val > 0L)
        {
            this.mInputGold.value = Tools.longToStr(val, 3);
            return;
        }
        this.mInputGold.value = string.Empty;
    }

    private void OnNetHandle(NetCmdType type, NetCmdPack pack)
    {
        // Any reply of this type hides the loading indicator, but only RetCode 0 closes the layer.
        // Other codes leave the popup open for another try.
        if (type == NetCmdType.SUB_C_ITEM_HERO)
        {
            CMD_C_SetTransScoreRet cmd_C_SetTransScoreRet = pack.ToObj<CMD_C_SetTransScoreRet>();
            Tools.HideLoad();
            if (cmd_C_SetTransScoreRet.RetCode == 0)
            {
                this.Close();
                return;
            }
        }
    }

    public override void OnNodeLoad()
    {
        NetEventManager.RegisterEvent(NetCmdType.SUB_C_ITEM_HERO, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
    }

    public override void OnEnter()
    {
    }

    public override void OnExit()
    {
        NetEventManager.UnRegisterEvent(NetCmdType.SUB_C_ITEM_HERO, new VoidCall<NetCmdType, NetCmdPack>(this.OnNetHandle));
    }

    private void ConfirmGold()
    {
        long num;
        // An empty field fails to parse, so it gets the input-error hint instead of being sent as
        // zero.
        if (!long.TryParse(this.mInputGold.value.Replace(",", string.Empty), out num))
        {
            Tools.MessageHint("金额输入错误");
            return;
        }
        if (num < WZQTableManager.MinPayMoney)
        {
            Tools.MessageHint(string.Format("输赢上限最低为{0}", Tools.ToStr(WZQTableManager.MinPayMoney)));
            return;
        }
        if (num > WZQTableManager.MaxPayMoney)
        {
            Tools.MessageHint(string.Format("输赢上限最高为{0}", Tools.ToStr(WZQTableManager.MaxPayMoney)));
            return;
        }
        // The indicator stays up until OnNetHandle hides it when a reply arrives.
        Tools.ShowLoad("设置中...", 6f);
        CMD_C_SetTransScoreReq data = new CMD_C_SetTransScoreReq();
        data.Score = num;
        NetClient.Send<CMD_C_SetTransScoreReq>(NetCmdType.SUB_C_SET_TRANS_SCORE, data);
    }

    private void AddGold(long add)
    {
        long gold;
        // Text that cannot be parsed, or a negative value, counts as 0. An empty field plus
        // btn_10w gives 100000, and SetGold then caps the sum at the maximum.
        if (!long.TryParse(this.mInputGold.value.Replace(",", string.Empty), out gold) || gold < 0L)
        {
            gold = 0L;
        }
        this.SetGold(gold + add);
    }

    /// <summary>
    /// Runs on every change to the input. A typed value above the maximum is replaced by the
    /// maximum, and a typed 0 clears the field.
    /// </summary>
    private void CheckGold()
    {
        string text = this.mInputGold.value.Replace(",", string.Empty);
        long num;
        if (!long.TryParse(text, out num) || num < 0L)
        {
            num = 0L;
        }
        this.SetGold(num);
    }

    public override void OnButtonClick(UnityEngine.GameObject obj)
    {
        switch (obj.name)
        {
            case "btn_reset":
                {
                    this.SetGold((long)0);
                    return;
                }
            case "btn_moren":
                {
                    this.SetGold((long)20000000);
                    return;
                }
            case "btn_10w":
                {
                    this.AddGold((long)100000);
                    return;
                }
            case "btn_100w":
                {
                    this.AddGold((long)1000000);
                    return;
                }
            case "btn_1000w":
                {
                    this.AddGold((long)10000000);
                    return;
                }
            case "btn_ok":
                {
                    this.ConfirmGold();
                    return;
                }
            default:
            {
            }
            return;
        }
    }

    private char OnValid(string text, int pos, char ch)
    {
        // Returning '\0' makes the input reject the character, so only digits and the commas
        // SetGold writes can be typed.
        if ((ch >= '0' && ch <= '9') || ch == ',')
        {
            return ch;
        }
        return '\0';
    }

    public override void OnNodeAsset(string name, UnityEngine.Transform tf)
    {
        if (name == "input_gold")
        {
            this.mInputGold = tf.GetComponent<UIInput>();
            this.mInputGold.onValidate = new UIInput.OnValidate(this.OnValid);
            // The validator and change handler are attached as soon as the field is found, so
            // typed text is filtered and capped from the start.
            EventDelegate.Add(this.mInputGold.onChange, new EventDelegate.Callback(this.CheckGold));
        }
    }
}
