using System;
using System.Reflection;

/// <summary>
/// Registers every *Wrap class of the game (their static Register(IntPtr L)) in a Lua state.
/// </summary>
public static class LuaBinder
{
    public static void Bind(IntPtr L)
    {
        foreach (Type t in typeof(LuaBinder).Assembly.GetTypes())
        {
            MethodInfo register = t.Name.EndsWith("Wrap") ? t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(IntPtr) }, null) : null;
            if (register != null)
            {
                register.Invoke(null, new object[] { L });
            }
        }
    }
}
