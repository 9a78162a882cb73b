/*
 * Fight component for a scene item that holds its SceneItemController link; init has an empty
 * body.
 */
using UnityEngine;

public class SceneItemCompFight : CompFightRoot
{
    private SceneItemController _controller;
    public SceneItemController controller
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
}
