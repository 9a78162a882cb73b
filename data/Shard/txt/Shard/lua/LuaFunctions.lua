-- Helpers C# calls by name (NetworkManager.GetHttpAuth, MallManager.Start, ...).
LuaFunctions = {}
function LuaFunctions.SetMD5String(msgid) local t = os.time() return msgid .. "#" .. t, t end
function LuaFunctions.GetMoneyType() return 1 end
function LuaFunctions.GC() collectgarbage() end
function LuaFunctions.FightPartnerCDTime() return 10 end   -- panelFight.initPartner: the partners' shared cool-down, seconds
