using System;

/// <summary>
/// Marks an int method parameter as a value of the given enum, so inspector events can pick it by
/// name.
/// </summary>
[AttributeUsage (AttributeTargets.Method)]
public class EnumActionAttribute : Attribute {
	public Type enumType;

	public EnumActionAttribute (Type enumType)
	{
		this.enumType = enumType;
	}
}
