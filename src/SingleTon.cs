/// <summary>
/// 普通单例：第一次访问时创建
/// </summary>
public static class SingleTon<T> where T : new()
{
    static T mInstance;

    public static T Instance
    {
        get
        {
            // Built on the first read with new T() and then reused; nothing locks around it.
            if (mInstance == null)
            {
                mInstance = new T();
            }
            return mInstance;
        }
    }
}
