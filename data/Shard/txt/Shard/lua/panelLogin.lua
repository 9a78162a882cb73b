-- The login panel's Lua side.
panelLogin = {}
function panelLogin.ShowLoginPanel() print("Lua: panelLogin.ShowLoginPanel") end
function panelLogin.ResetLoginPanel() end
