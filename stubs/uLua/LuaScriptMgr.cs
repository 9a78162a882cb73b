// Stand-in for uLua's LuaScriptMgr: registers the *Wrap classes in a KeraLua (Lua 5.4) state, moves values
// between C# and Lua, and runs chunks and global functions. NLua's translator on the same state is the one
// object translator (wraps and luanet see the same userdata); a class with a wrap gets its registered lib as
// metatable, falling back along the base libs; a base lib no wrap registers and a class with no wrap get
// their members from the C# type by NLua's reflection.
using System;
using System.Collections.Generic;
using KeraLua;
using LuaInterface;

public class LuaScriptMgr
{
    const string Boot = @"
local MARK, libs, reg = {}, {}, debug.getregistry()
local NMT = reg['cs.nmt']
local error, rawget, rawset, type, select, tostring, pairs, luanet = error, rawget, rawset, type, select, tostring, pairs, luanet
local function chk(...) if ... == MARK then error((select(2, ...)), 0) end return ... end
local function wrap(f) return function(...) return chk(f(...)) end end
local function lib(name)
  local m = libs[name]
  if m then return m end
  m = {__T = {}, __F = {}, cache = {}, __tostring = reg['cs.str']}
  for k, v in pairs(NMT) do if m[k] == nil then m[k] = v end end
  libs[name] = m
  m.__index = function(o, k)
    local i = m
    repeat
      local v = rawget(i.__T, k)
      if v ~= nil then return v end
      local f = i.__F[k]
      if f then return f[1](o) end
      if i.__class then
        if type(o) == 'userdata' then return NMT.__index(o, k) end
        return i.__class[k]
      end
      i = i.__base
    until not i
  end
  m.__newindex = function(o, k, v)
    local i = m
    repeat
      local f = i.__F[k]
      if f then
        if f[2] then return f[2](o, k, v) end
        error('field ' .. tostring(k) .. ' is read-only', 2)
      end
      i = i.__base
    until not i
    if type(o) ~= 'table' then return NMT.__newindex(o, k, v) end
    rawset(o, k, v)
  end
  return m
end
local function reglib(name, base, regs, fields, tname, asm, bname)
  local m = lib(name)
  m.__class, reg[tname] = false, m
  for k, v in pairs(regs) do if k:sub(1, 2) == '__' then m[k] = v else m.__T[k] = v end end
  for k, v in pairs(fields) do m.__F[k] = v end
  if base then m.__base = lib(base) end
  if base and m.__base.__class == nil then
    luanet.load_assembly(asm)
    m.__base.__class = luanet.import_type(bname)
  end
  local t, last = _G
  for p in name:gmatch('[^%.]+') do
    if last then
      if type(t[last]) ~= 'table' then rawset(t, last, {}) end
      t = t[last]
    end
    last = p
  end
  rawset(t, last, setmetatable(m.__T, m))
end
local function find(name)
  local v = _G
  for p in name:gmatch('[^%.]+') do
    if type(v) ~= 'table' then return nil end
    v = v[p]
  end
  return v
end
reg['cs.mark'], reg['cs.wrap'], reg['cs.lib'], reg['cs.reglib'], reg['cs.find'] = MARK, wrap, lib, reglib, find
";
    static readonly List<LuaCSFunction> funcs = new List<LuaCSFunction>();
    static readonly Dictionary<LuaCSFunction, int> funcIds = new Dictionary<LuaCSFunction, int>();
    static readonly LuaFunction dispatch = Dispatch;
    static readonly LuaCSFunction toStr = ObjToString;
    static NLua.Lua net;

    public readonly Lua lua;
    public readonly NLua.Lua nlua;
    public IntPtr L { get { return lua.Handle; } }

    public LuaScriptMgr()
    {
        lua = new Lua();
        lua.NewTable();
        lua.SetGlobal("luanet");
        nlua = net = new NLua.Lua(lua);
        net.Push(new object());          // NLua's metatable of a plain object: its tag, __gc and reflection
        lua.GetMetaTable(-1);
        lua.SetField((int)LuaRegistry.Index, "cs.nmt");
        lua.Pop(1);
        if (lua.LoadString(Boot, "=uLua") != LuaStatus.OK || lua.PCall(0, 0, 0) != LuaStatus.OK)
            throw new LuaScriptException(lua.ToString(-1, false));
        PushFunction(lua, toStr);
        lua.SetField((int)LuaRegistry.Index, "cs.str");
    }

    public object[] DoString(string chunk)
    {
        int top = lua.GetTop();
        if (lua.LoadString(chunk, "chunk") != LuaStatus.OK) Fail(top);
        return Run(top, 0);
    }

    public object[] CallLuaFunction(string name, params object[] args)
    {
        int top = lua.GetTop();
        lua.GetField(LuaRegistry.Index, "cs.find");
        lua.PushString(name);
        if (lua.PCall(1, 1, 0) != LuaStatus.OK) Fail(top);
        if (!lua.IsFunction(-1)) { lua.SetTop(top); return null; }
        if (args != null) foreach (object a in args) Push(L, a);
        return Run(top, args == null ? 0 : args.Length);
    }

    object[] Run(int top, int nargs)
    {
        if (lua.PCall(nargs, -1, 0) != LuaStatus.OK) Fail(top);
        object[] ret = new object[lua.GetTop() - top];
        for (int i = 0; i < ret.Length; i++) ret[i] = GetVarObject(L, top + 1 + i);
        lua.SetTop(top);
        return ret;
    }

    void Fail(int top)
    {
        string msg = lua.ToString(-1, false) ?? (GetLuaObject(L, -1) as Exception)?.Message ?? "error object is not a string";
        lua.SetTop(top);
        throw new LuaScriptException(msg);
    }

    // The one native entry point: upvalue 1 indexes funcs. An exception returns (MARK, message) and the
    // Lua closure made by cs.wrap raises it, so lua_error never runs over a C# frame.
    static int Dispatch(IntPtr L)
    {
        Lua lua = Lua.FromIntPtr(L);
        try
        {
            return funcs[(int)lua.ToInteger(Lua.UpValueIndex(1))](L);
        }
        catch (Exception e)
        {
            lua.SetTop(0);
            lua.GetField(LuaRegistry.Index, "cs.mark");
            lua.PushString(e is LuaScriptException ? e.Message : e.ToString());
            return 2;
        }
    }

    static int ObjToString(IntPtr L)
    {
        object o = GetLuaObject(L, 1);
        Push(L, o != null ? o.ToString() : "table");
        return 1;
    }

    static void PushFunction(Lua lua, LuaCSFunction f)
    {
        int id;
        if (!funcIds.TryGetValue(f, out id)) { id = funcs.Count; funcs.Add(f); funcIds[f] = id; }
        lua.GetField(LuaRegistry.Index, "cs.wrap");
        lua.PushInteger(id);
        lua.PushCClosure(dispatch, 1);
        lua.Call(1, 1);
    }

    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, string baseName)
    {
        RegisterLib(L, libName, t, Array.ConvertAll(regs, r => new LuaInterface.LuaMethod(r.name, r.func)),
            Array.ConvertAll(fields, f => new LuaInterface.LuaField(f.name, f.getter, f.setter)), baseName);
    }

    public static void RegisterLib(IntPtr L, string libName, Type t, LuaInterface.LuaMethod[] regs, LuaInterface.LuaField[] fields, string baseName)
    {
        Lua lua = Lua.FromIntPtr(L);
        lua.GetField(LuaRegistry.Index, "cs.reglib");
        lua.PushString(libName);
        if (baseName == null) lua.PushNil(); else lua.PushString(baseName);
        lua.NewTable();
        foreach (LuaInterface.LuaMethod r in regs) { PushFunction(lua, r.func); lua.SetField(-2, r.name); }
        lua.NewTable();
        foreach (LuaInterface.LuaField f in fields)
        {
            lua.NewTable();
            PushFunction(lua, f.getter); lua.RawSetInteger(-2, 1);
            if (f.setter != null) { PushFunction(lua, f.setter); lua.RawSetInteger(-2, 2); }
            lua.SetField(-2, f.name);
        }
        lua.PushString(t.AssemblyQualifiedName);
        lua.PushString(t.BaseType.Assembly.FullName);
        lua.PushString(t.BaseType.FullName);
        lua.Call(7, 0);
    }

    static Exception ArgError(Lua lua, int i, string expected)
    {
        return new LuaScriptException(string.Format("bad argument #{0} ({1} expected, got {2})", i, expected, lua.TypeName(lua.Type(i))));
    }

    public static void CheckArgsCount(IntPtr L, int count)
    {
        int n = LuaDLL.lua_gettop(L);
        if (n != count) throw new LuaScriptException(string.Format("no overload for method takes '{0}' arguments", n));
    }

    public static bool CheckTypes(IntPtr L, Type[] types, int begin)
    {
        Lua lua = Lua.FromIntPtr(L);
        for (int k = 0; k < types.Length; k++)
        {
            Type t = types[k];
            int i = begin + k;
            switch (lua.Type(i))
            {
                case LuaType.Number: if (!(t.IsPrimitive && t != typeof(bool) || t.IsEnum)) return false; break;
                case LuaType.String: if (t != typeof(string)) return false; break;
                case LuaType.Boolean: if (t != typeof(bool)) return false; break;
                case LuaType.Nil: if (t.IsValueType) return false; break;
                case LuaType.UserData: if (!t.IsInstanceOfType(GetLuaObject(L, i))) return false; break;
                default: return false;
            }
        }
        return true;
    }

    public static double GetNumber(IntPtr L, int i)
    {
        Lua lua = Lua.FromIntPtr(L);
        if (!lua.IsNumber(i)) throw ArgError(lua, i, "number");
        return lua.ToNumber(i);
    }

    public static bool GetBoolean(IntPtr L, int i)
    {
        Lua lua = Lua.FromIntPtr(L);
        if (!lua.IsBoolean(i)) throw ArgError(lua, i, "boolean");
        return lua.ToBoolean(i);
    }

    public static string GetLuaString(IntPtr L, int i)
    {
        Lua lua = Lua.FromIntPtr(L);
        LuaType t = lua.Type(i);
        if (t == LuaType.String || t == LuaType.Number) return lua.ToString(i, false);
        object o = GetLuaObject(L, i);
        return o == null ? null : o.ToString();
    }

    public static string GetString(IntPtr L, int i)
    {
        string s = GetLuaString(L, i);
        Lua lua = Lua.FromIntPtr(L);
        if (s == null && !lua.IsNil(i)) throw ArgError(lua, i, "string");
        return s;
    }

    public static object GetLuaObject(IntPtr L, int i)
    {
        Lua lua = Lua.FromIntPtr(L);
        if (lua.Type(i) != LuaType.UserData) return null;
        lua.PushCopy(i);
        lua.XMove(net.State, 1);
        object o = net.Pop();
        return o is NLua.LuaUserData ? null : o;
    }

    public static object GetVarObject(IntPtr L, int i)
    {
        Lua lua = Lua.FromIntPtr(L);
        switch (lua.Type(i))
        {
            case LuaType.Boolean: return lua.ToBoolean(i);
            case LuaType.Number: return lua.ToNumber(i);
            case LuaType.String: return lua.ToString(i, false);
            case LuaType.UserData: return GetLuaObject(L, i);
            default: return null;
        }
    }

    public static object[] GetParamsObject(IntPtr L, int start, int count)
    {
        object[] r = new object[Math.Max(count, 0)];
        for (int k = 0; k < r.Length; k++) r[k] = GetVarObject(L, start + k);
        return r;
    }

    public static T GetNetObject<T>(IntPtr L, int i)
    {
        object o = GetNetObject(L, i, typeof(T));
        return o == null ? default(T) : (T)o;
    }

    public static object GetNetObject(IntPtr L, int i, Type t)
    {
        Lua lua = Lua.FromIntPtr(L);
        object o = GetVarObject(L, i);
        if (o == null && lua.IsNoneOrNil(i) || t.IsInstanceOfType(o)) return o;
        if (o is double && (t.IsEnum || t.IsPrimitive)) return t.IsEnum ? Enum.ToObject(t, (long)(double)o) : Convert.ChangeType(o, t);
        throw ArgError(lua, i, t.Name);
    }

    public static void Push(IntPtr L, bool b) { Lua.FromIntPtr(L).PushBoolean(b); }
    public static void Push(IntPtr L, string s) { Lua.FromIntPtr(L).PushString(s); }
    /// <summary>
    /// A long is kept whole here, as a Lua 5.4 integer; uLua's LuaJIT (Lua 5.1) state stores every
    /// number as a double, so values beyond 2^53 lose precision there but not here.
    /// </summary>
    public static void Push(IntPtr L, long n) { Lua.FromIntPtr(L).PushInteger(n); }
    /// <summary>
    /// Values above long.MaxValue do not fit a Lua 5.4 integer and go as a float, so 2^63 arrives
    /// rounded; smaller ones stay integers, unlike uLua, where every number is a double.
    /// </summary>
    public static void Push(IntPtr L, ulong n) { if (n > long.MaxValue) Lua.FromIntPtr(L).PushNumber(n); else Lua.FromIntPtr(L).PushInteger((long)n); }

    public static void Push(IntPtr L, double d)
    {
        Lua lua = Lua.FromIntPtr(L);
        // A whole double below 9e15 in magnitude goes as a Lua 5.4 integer, so 3.0 reaches Lua as
        // 3 and tostring gives "3" rather than "3.0"; uLua's LuaJIT state has one number type, so
        // there this split does not arise.
        if (d == Math.Floor(d) && Math.Abs(d) < 9e15) lua.PushInteger((long)d); else lua.PushNumber(d);
    }

    // Numbers, strings, bools and enums by value; anything else as a C# object.
    public static void Push(IntPtr L, object o)
    {
        if (o == null || o is string) Push(L, (string)o);
        else if (o is bool) Push(L, (bool)o);
        else if (o is Enum) PushEnum(L, o);
        else if (o is ulong) Push(L, (ulong)o);
        else if (o is double || o is float || o is decimal) Push(L, Convert.ToDouble(o));
        else if (o.GetType().IsPrimitive && !(o is char) && !(o is IntPtr) && !(o is UIntPtr)) Push(L, Convert.ToInt64(o));
        else PushObject(L, o);
    }

    public static void Push(IntPtr L, UnityEngine.Object o) { PushObject(L, o); } // else C# picks Push(bool) via Object's bool conversion
    public static void PushEnum(IntPtr L, object o) { Lua.FromIntPtr(L).PushInteger(Convert.ToInt64(o)); }
    public static void PushValue(IntPtr L, object o) { PushObject(L, o); }
    public static void PushArray(IntPtr L, Array a) { PushObject(L, a); }

    public static void PushObject(IntPtr L, object o)
    {
        net.Push(o);                     // NLua's translator: its metatable for the type is the registered lib
        net.State.XMove(Lua.FromIntPtr(L), 1);
    }
}
