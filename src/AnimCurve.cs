///有关时间、值的曲线图
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keys stay ordered by time in KeyList, and Calc relies on that order when it scans for the first
/// key at or after the requested time.
/// </summary>
public class AnimCurve {
    public class KeyInfo {
        public float time;
        public float val;

        public KeyInfo(float time, float val) {
            this.time = time;
            this.val = val;
        }
    }

    public List<KeyInfo> KeyList = new List<KeyInfo>();

    public AnimCurve() {
    }

    //添加时间点
    public void AddKey(float time, float val) {
        AddKey(new KeyInfo(time, val));
    }

    /// <summary>
    /// A new key goes in front of the first key with a strictly later time, so a key whose time
    /// equals an existing key's lands after it. With keys at 0, 1 and 2, adding one more at 1
    /// inserts it at index 2.
    /// </summary>
    public void AddKey(KeyInfo info) {
        for (int i = 0; i < KeyList.Count; ++i) {
            if (KeyList[i].time > info.time) {
                KeyList.Insert(i, info);
                return;
            }
        }
        KeyList.Add(info);
    }

    //移除某个key
    public void Remove(int index) {
        // An index at or past Count is ignored.
        if (KeyList.Count > index) {
            KeyList.RemoveAt(index);
        }
    }

    /// <summary>
    /// Only the first key whose time matches exactly is removed.
    /// </summary>
    public void RemoveTime(float time) {
        for (int i = 0; i < KeyList.Count; ++i) {
            if (KeyList[i].time == time) {
                KeyList.RemoveAt(i);
                break;
            }
        }
    }

    //清除所有时间点
    public void Clear() {
        KeyList.Clear();
    }

    //计算
    public float Calc(float time) {
        KeyInfo info;
        for (int i = 0; i < KeyList.Count; ++i) {
            info = KeyList[i];
            if (info.time == time) {
                return info.val;
            } else if (info.time > time) {
                if (i > 0) {
                    KeyInfo pre = KeyList[i - 1];
                    return Mathf.Lerp(pre.val, info.val, (time - pre.time) / (info.time - pre.time));
                } else {
                    return 0;
                }
            }
        }
        return 0;
    }
}
