/// <summary>
/// Callbacks with zero, one or two arguments and no result.
/// </summary>
public delegate void VoidCall();
public delegate void VoidCall<T>(T arg);
public delegate void VoidCall<T1, T2>(T1 arg1, T2 arg2);
