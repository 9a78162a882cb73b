using UnityEngine;

public class teamAnimation : MonoBehaviour
{
    public bool cleverteam;
    public bool peopleteam;


    /// <summary>
    /// Each flag closes panelTeam only on its own second finish, because the first call only arms
    /// it.
    /// </summary>
    public void cleverFinish()
    {
        if (cleverteam == false)
        {
            cleverteam = true;
            return;
        }
        LuaManager._instance.CallMethodLua("Close", "panelTeam");
    }

    public void peopleFinish()
    {
        if (peopleteam == false)
        {
            peopleteam = true;
            return;
        }
        LuaManager._instance.CallMethodLua("Close", "panelTeam");
    }
}
