using System;

/// <summary>
/// Marks a message field for the wire. Order is the field's position; MaxCount bounds a string
/// (UTF-16 units, zero-padded) or an array (65535: a ushort count before the elements, any other
/// value: exactly that many elements); ToEnd makes a string or array run to the end of the message.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class TypeInfoAttribute : Attribute
{
    public short Order;
    public ushort MaxCount;
    public bool ToEnd;

    public TypeInfoAttribute(short order)
    {
        Order = order;
    }

    public TypeInfoAttribute(short order, ushort maxCount)
    {
        Order = order;
        MaxCount = maxCount;
    }

    public TypeInfoAttribute(short order, bool toEnd)
    {
        Order = order;
        ToEnd = toEnd;
    }
}
