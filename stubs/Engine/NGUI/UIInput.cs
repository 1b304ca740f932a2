// Stand-in for NGUI: UIInput, a text field. Setting value (the game, or the host's `type`)
// passes each character through onValidate (a '\0' answer drops it) and, when the result differs
// from the held value, stores it and runs onChange. A change made from inside an onChange
// callback does not run onChange again (as in NGUI). Doesn't: keyboard, caret, label display.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public delegate char OnValidate(string text, int charIndex, char addedChar);

    private static UIInput sCurrent;

    public List<EventDelegate> onChange = new List<EventDelegate>();
    public OnValidate onValidate;

    [SerializeField] protected string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == mValue)
            {
                return;
            }
            string text = Validate(value);
            if (mValue != text)
            {
                mValue = text;
                ExecuteOnChange();
            }
        }
    }

    private string Validate(string val)
    {
        if (string.IsNullOrEmpty(val))
        {
            return "";
        }
        StringBuilder sb = new StringBuilder(val.Length);
        for (int i = 0; i < val.Length; ++i)
        {
            char c = val[i];
            if (onValidate != null)
            {
                c = onValidate(sb.ToString(), sb.Length, c);
            }
            if (c != 0)
            {
                sb.Append(c);
            }
        }
        return sb.ToString();
    }

    private void ExecuteOnChange()
    {
        if (sCurrent == null && EventDelegate.IsValid(onChange))
        {
            sCurrent = this;
            try
            {
                EventDelegate.Execute(onChange);
            }
            finally
            {
                sCurrent = null;
            }
        }
    }
}
