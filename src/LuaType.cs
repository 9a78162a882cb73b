/// <summary>
/// 脚本类型
/// </summary>
public enum LuaType
{
      /// <summary>
      /// No values are given, so uLua is 0 and nLua is 1 by declaration order.
      /// </summary>
      uLua,
      nLua,
}
