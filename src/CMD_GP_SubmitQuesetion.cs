/// <summary>
/// Feedback text sent from the customer-service screen. Registered on SUB_GP_SUBMIT_QUESTION.
/// </summary>
public class CMD_GP_SubmitQuesetion : NetCmdBase
{
    [TypeInfo(0)]
    public uint UserID;

    [TypeInfo(1, 33)]
    public string szMachineID;

    [TypeInfo(2, 256)]
    public string Question;
}
