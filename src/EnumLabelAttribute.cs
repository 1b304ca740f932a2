/*
 * Attribute that passes its header text unchanged to Unity's HeaderAttribute.
 */
using UnityEngine;


public class EnumLabelAttribute : HeaderAttribute
{
    public EnumLabelAttribute(string header) : base(header) { }
}
