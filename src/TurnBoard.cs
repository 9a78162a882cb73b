/*
 * Rotates a board back and forth between rotation1 and rotation2, pausing waitTime seconds after
 * each turn. Setting currState calls SetState, which chains the states. A finished rotation sets
 * WAIT, and WAIT schedules Wait, which sets ROTATE again. STOP starts neither step.
 */
using UnityEngine;

[AddComponentMenu("Organ/TurnBoard")]
public class TurnBoard : MyOrgan , IOrgan
{
    /// <summary>
    /// 状态
    /// </summary>
    public enum State
    {
        ROTATE,
        WAIT,
        STOP
    }
    
    /// <summary>
    /// 第一个旋转的角度
    /// </summary>
    public Vector3 rotation1;
    /// <summary>
    /// 第二个旋转的角度
    /// </summary>
    public Vector3 rotation2;
    /// <summary>
    /// 等待时间
    /// </summary>
    public float waitTime;
    /// <summary>
    /// 旋转速度
    /// </summary>
    private float rotateSpeend = 0.5f;     
    private State _currState;
    /// <summary>
    /// 当前状态
    /// </summary>
	public State currState
    {
        set
        {
            _currState = value;
            this.SetState(_currState);
        }
    }      
    /// <summary>
    /// 当前旋转的角度 真值
    /// </summary>
    private Vector3 currRot;
    private bool isFirst; //标记当第一次旋转和第二次旋转的取值
    private void SetState(State _currstate)
    {
        switch(_currstate)
        {
            case State.ROTATE:
                // Trace: Initial sets currRot to rotation1 while isFirst is false, so the first
                // turn goes to rotation1 and the callback then sets currRot to rotation2 and
                // isFirst to true. The next turn goes to rotation2 and sets currRot back to
                // rotation1.
                this.FixedRotationAngle(this.currRot, this.rotateSpeend, () => {
                    this.currRot = isFirst ? this.rotation1 : this.rotation2;
                    isFirst = !isFirst;
                    this.currState = State.WAIT;
                    
                });
                break;
            case State.STOP:
                break;
            case State.WAIT:
                // Invoke finds Wait by its name, so renaming that method stops the loop.
                Invoke("Wait", waitTime);
                break;
        }

    }

    private void Wait()
    {
        this.currState = State.ROTATE;
    }

    public override void Initial()
    {
        base.Initial();
        this.currRot = this.rotation1;
        this.currState = State.ROTATE;
    }

    public override void Restore()
    {
        this.enabled = false;
        base.Restore();
    }

    public  int m_ID { get ; set ; }
}
