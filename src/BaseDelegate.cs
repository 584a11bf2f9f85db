/// <summary>
/// 无参数的通用委托
/// </summary>
public delegate void BaseDelegate();
