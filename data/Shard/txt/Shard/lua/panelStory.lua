-- The story panel's Lua side: the story group the guide hands it.
panelStory = {}
function panelStory.SetGroupData(group) panelStory.group = group end
