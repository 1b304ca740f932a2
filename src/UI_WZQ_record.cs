/// <summary>
/// Builds a scrolling list of transfer records from a server reply by cloning two template labels.
/// A date line is added whenever the calendar day changes between consecutive records, and each
/// record gets one line showing its time, the opponent and a won or lost amount. The templates and
/// the scroll view come from OnNodeAsset, and InitData needs all three. The btn_close button closes
/// the layer.
/// </summary>
public class UI_WZQ_record : UILayer
{
    public UIScrollView mScrollView;

    public UILabel item_date;

    public UILabel item_info;


    public void InitData(CMD_S_TransRecordRet cmd)
    {
        // num is the running y position, moving down from 380. num2 holds the day key of the last
        // date line, and it starts at 0 so the first record always gets a date line.
        int num = 380;
        int num2 = 0;
        foreach (tagTransRecord tagTransRecord in cmd.TransList)
        {
            SystemTime recordTime = tagTransRecord.RecordTime;
            // Year*10000 + Month*100 + Day packs the date into one integer, so two records share a
            // key only when they fall on the same day.
            if (recordTime.Year * 10000 + recordTime.Month * 100 + recordTime.Day != num2)
            {
                num2 = recordTime.Year * 10000 + recordTime.Month * 100 + recordTime.Day;
                UILabel uilabel = UnityEngine.Object.Instantiate<UILabel>(this.item_date, this.mScrollView.transform);
                // The date line sits 20 above the current y, and y then drops 100 before the
                // record line. For a first record, the date is at 360 and the info line at 280,
                // and the next info line lands at 230.
                uilabel.transform.localPosition = new UnityEngine.Vector3(0f, (float)(num - 20));
                num -= 100;
                uilabel.text = string.Format("{0}/{1:00}/{2:00}", recordTime.Year, recordTime.Month, recordTime.Day);
            }
            UILabel uilabel2 = UnityEngine.Object.Instantiate<UILabel>(this.item_info, this.mScrollView.transform);
            uilabel2.transform.localPosition = new UnityEngine.Vector3(0f, (float)num);
            // Type 1 gets the win text with a green amount. Any other type gets the loss text with
            // a red amount.
            if (tagTransRecord.Type == 1)
            {
                uilabel2.text = string.Format("{0:00}:{1:00}:{2:00}  阁下与 [ffea00]{3} [ID:{4}][-] 切磋棋艺时大胜，赢得[00ff00]{5}[-]金币", new object[]
                {
                    recordTime.Hour,
                    recordTime.Minute,
                    recordTime.Second,
                    tagTransRecord.NickName,
                    tagTransRecord.GameID,
                    Tools.longToStr(tagTransRecord.Score, 3)
                });
            }
            else
            {
                uilabel2.text = string.Format("{0:00}:{1:00}:{2:00}  阁下与 [ffea00]{3} [ID:{4}][-] 切磋棋艺时惜败，损失[FF3333FF]{5}[-]金币", new object[]
                {
                    recordTime.Hour,
                    recordTime.Minute,
                    recordTime.Second,
                    tagTransRecord.NickName,
                    tagTransRecord.GameID,
                    Tools.longToStr(tagTransRecord.Score, 3)
                });
            }
            // Each record line takes 50 units, so records within the same day are packed at that
            // spacing.
            num -= 50;
        }
        // The templates are hidden after cloning so that only the clones are seen.
        this.item_date.gameObject.SetActive(false);
        this.item_info.gameObject.SetActive(false);
    }

    public override void OnNodeLoad()
    {
    }

    public override void OnEnter()
    {
    }

    public override void OnExit()
    {
    }

    public override void OnButtonClick(UnityEngine.GameObject obj)
    {
        if (obj.name == "btn_close")
        {
            this.Close();
        }
    }

    public override void OnNodeAsset(string name, UnityEngine.Transform tf)
    {
        if (name == "scrollview")
        {
            this.mScrollView = tf.GetComponent<UIScrollView>();
            return;
        }
        if (name == "item_date")
        {
            this.item_date = tf.GetComponent<UILabel>();
            return;
        }
        if (name == "item_info")
        {
            this.item_info = tf.GetComponent<UILabel>();
        }
    }
}
