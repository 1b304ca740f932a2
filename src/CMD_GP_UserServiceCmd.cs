/// <summary>
/// Declares NetCmdBase subclasses whose public fields carry TypeInfo positions numbered from 0.
/// Several nest a whole tagResult or tagItem as one field instead of listing its parts.
/// CMD_GP_FirstChargeAward keeps items as two separate uint arrays.
/// </summary>
public class CMD_UserBagInfo : NetCmdBase
{
    [TypeInfo(0, 65535)]
    public tagItem[] ItemList;
}
public class CMD_GP_Item_Notify : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1)]
    public int ItemOperType;

    /// <summary>
    /// ItemCount is a ushort (0 to 65535), while ItemInfo after it is a single tagItem, not an
    /// array.
    /// </summary>
    [TypeInfo(2)]
    public ushort ItemCount;

    [TypeInfo(3)]
    public tagItem ItemInfo;

    [TypeInfo(4, 128)]
    public string DescribeString;
}
public class CMD_GP_AwardFirstCharge_Ret : NetCmdBase
{
    [TypeInfo(0)]
    public tagResult ResultInfo;
}
public class CMD_GP_CanFirstChargeRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;
}

public class CMD_GP_GameItemUseRet : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1)]
    public int OperType;

    [TypeInfo(2)]
    public uint ItemID;

    [TypeInfo(3)]
    public uint ItemNum;

    [TypeInfo(4, 128)]
    public string DescribeString;
}

public class CMD_GP_GetGoods_Ret : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1, 128)]
    public string DescribeString;
}

public class CMD_GP_GetGoodsList_Ret : NetCmdBase
{
    [TypeInfo(0)]
    public int InviteNum;

    [TypeInfo(1, 65535)]
    public tagGoodsGet[] GoodList;
}


public class CMD_GP_SignInfo : NetCmdBase
{
    [TypeInfo(0)]
    public byte CurWeekDay;

    /// <summary>
    /// SignInfo carries a bound of 7 rather than the 65535 used by the other arrays in this file,
    /// and CurWeekDay before it is a byte.
    /// </summary>
    [TypeInfo(1, 7)]
    public tagWeekSignInfo[] SignInfo;
};

public class CMD_GP_Sign_Ret : NetCmdBase
{
    [TypeInfo(0)]
    public tagResult ResultInfo;

    [TypeInfo(1)]
    public long UserScore;

    [TypeInfo(2)]
    public long AwardScore;

    [TypeInfo(3)]
    public byte SignDay;

    /// <summary>
    /// SignDay and fold are both single bytes, each limited to 0 to 255.
    /// </summary>
    [TypeInfo(4)]
    public byte fold;
};

public class CMD_GP_Share_Ret : NetCmdBase
{
    [TypeInfo(0)]
    public tagResult ResultInfo;

    [TypeInfo(1)]
    public long UserScore;

    [TypeInfo(2)]
    public long AwardScore;
};
public class CMD_GP_DeleteOrder : NetCmdBase
{
    /// <summary>
    /// TransactionID is bounded by 64, unlike the 128 and 256 used by the other strings in this
    /// file.
    /// </summary>
    [TypeInfo(0, 64)]
    public string TransactionID;
};

public class CMD_GP_OperateSuccess : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1, 128)]
    public string DescribeString;
}
public class CMD_GP_OperateFailure : NetCmdBase
{
    [TypeInfo(0)]
    public int ResultCode;

    [TypeInfo(1, 128)]
    public string DescribeString;
}
public class CMD_GP_PayExMessage : NetCmdBase
{
    /// <summary>
    /// isOpen and ExceptionPayMessage are given false and null explicitly, the same values the
    /// language would assign by default.
    /// </summary>
    [TypeInfo(0)]
    public bool isOpen = false;

    [TypeInfo(1, 256)]
    public string ExceptionPayMessage = null;
};
public class CMD_GP_FirstChargeAward : NetCmdBase
{
    [TypeInfo(0)]
    public byte MemberOrder;
    [TypeInfo(1)]
    public int MemberDays;
    /// <summary>
    /// vecItemID and vecItemNum are adjacent uint arrays with the same 65535 bound, but nothing in
    /// this class ties their lengths together.
    /// </summary>
    [TypeInfo(2, 65535)]
    public uint[] vecItemID;
    [TypeInfo(3, 65535)]
    public uint[] vecItemNum;
};
