/*
 * Fight component for skill items that holds its SkillItemController link; init, Start and Update
 * have empty bodies.
 */
using UnityEngine;

public class SkillItemCompFight : CompFightRoot
{
    private SkillItemController _controller;
    public SkillItemController controller
    {
        get { return _controller; }
        set
        {
            _controller = value;
        }
    }
    public void init()
    {

    }

    void Start()
    {
    }
    void Update()
    {

    }




}
