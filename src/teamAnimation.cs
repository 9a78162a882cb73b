using UnityEngine;

public class teamAnimation : MonoBehaviour
{
    public bool cleverteam;
    public bool peopleteam;


    /// <summary>
    /// The first of the two animations to finish only sets its flag; the other's finish then
    /// closes panelTeam.
    /// </summary>
    public void cleverFinish()
    {
        if (peopleteam == false)
        {
            cleverteam = true;
            return;
        }
        LuaManager._instance.CallMethodLua("Close", "panelTeam");
    }

    public void peopleFinish()
    {
        if (cleverteam == false)
        {
            peopleteam = true;
            return;
        }
        LuaManager._instance.CallMethodLua("Close", "panelTeam");
    }
}
