// Stand-in for PlayMaker (HutongGames.PlayMaker): the action base, variables and attributes the game's one
// action uses, plus the PlayMakerFSM and NGUI bridge components that appear as types. No FSM runs.
using System;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public enum ActionCategory { Animation }
    public enum UIHint { Animation, Variable }

    public sealed class ActionCategoryAttribute : Attribute { public ActionCategoryAttribute(ActionCategory category) { } }
    public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string text) { } }
    public sealed class RequiredFieldAttribute : Attribute { }
    public sealed class CheckForComponentAttribute : Attribute { public CheckForComponentAttribute(Type type) { } }
    public sealed class UIHintAttribute : Attribute { public UIHintAttribute(UIHint hint) { } }
    public sealed class ActionSectionAttribute : Attribute { public ActionSectionAttribute(string name) { } }

    public class FsmOwnerDefault { public GameObject GameObject; }
    public class FsmString { public string Value; }
    public class FsmVar
    {
        public object Value;
        public void SetValue(object value) { Value = value; }
    }

    public class Fsm
    {
        public GameObject GameObject;
        public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
        {
            return ownerDefault != null && ownerDefault.GameObject != null ? ownerDefault.GameObject : GameObject;
        }
    }

    public abstract class FsmStateAction
    {
        public Fsm Fsm { get; set; }
        public bool Finished { get; private set; }
        public virtual void Reset() { }
        public virtual void OnEnter() { }
        public virtual void OnUpdate() { }
        /// <summary>
        /// Only sets the flag, so nothing ends the state here, whereas in PlayMaker, once every
        /// action of a state has finished, the state sends its FINISHED event.
        /// </summary>
        public void Finish() { Finished = true; }
        public void LogWarning(string text) { Debug.LogWarning(text); }
    }
}

public class PlayMakerFSM : MonoBehaviour { }
public class UIEventsToPlaymakerFSM : MonoBehaviour { }
