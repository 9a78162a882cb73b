/*
 * PlayMaker action that writes how far a named clip on the owner's Animation component has played
 * into a variable, as elapsed time divided by clip length. OnEnter samples once and then finishes,
 * unless everyFrame is set, in which case OnUpdate keeps sampling every frame. Any failed lookup
 * finishes the action early, so a missing object or clip also stops the per-frame updates.
 */
using System;
using HutongGames.PlayMaker;
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.Animation)]
    [Tooltip("获得动画播放进程")]
    public class GetAnimationProgress : FsmStateAction
    {
        [RequiredField]
        [CheckForComponent(typeof(Animation))]
        [Tooltip("Game Object to play the animation on.")]
        public FsmOwnerDefault gameObject;

        [UIHint(UIHint.Animation)]
        [Tooltip("The name of the animation to play.")]
        public FsmString animName;

        [ActionSection("Store Result")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Store the result of the method call.")]
        public FsmVar storeResult;

        /// <summary>
        /// When false, OnEnter finishes after one sample and OnUpdate is never reached.
        /// </summary>
        [Tooltip("Repeat every frame.")]
        public bool everyFrame;

        /// <summary>
        /// Holds the last looked-up clip state; it is fetched again on every sample, so it caches
        /// only between calls.
        /// </summary>
        private AnimationState anim;

        public override void Reset()
        {
            gameObject = null;
            animName = null;
        }

        public override void OnEnter()
        {
            DoGetAnimationFinish();

            if (!everyFrame)
            {
                Finish();
            }
        }

        public override void OnUpdate()
        {
            DoGetAnimationFinish();
        }
        void DoGetAnimationFinish()
        {
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
            // A missing target or an empty name ends the action without a warning and leaves
            // storeResult untouched.
            if (go == null || string.IsNullOrEmpty(animName.Value))
            {
                Finish();
                return;
            }

            if (string.IsNullOrEmpty(animName.Value))
            {
                LogWarning("Missing animName!");
                Finish();
                return;
            }
            if (go.animation == null)
            {
                LogWarning("Missing animation component!");
                Finish();
                return;
            }
            anim = go.animation[animName.Value];//动画信息
            if (anim == null)
            {
                LogWarning("Missing animation: " + animName.Value);
                Finish();
                return;
            }
            //anim.time当前进度  anim.length总长度
            float resultFinish = anim.time / anim.length;
            // The ratio is not clamped: a 3 s clip at time 1.5 stores 0.5, and once time passes
            // the length the stored value exceeds 1.
            storeResult.SetValue(resultFinish);
        }
    }
}
