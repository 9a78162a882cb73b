-- Entry points LuaManager.Initial calls once every script has run.
LuaManager = {}
function LuaManager.LuaScriptPanel() end
function LuaManager.OnInitOK() print("Lua: OnInitOK") end
